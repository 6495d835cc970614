/*
 * Shows a brief air-hit effect that ignores hits. On first start it registers a one-entry "r"
 * frame sequence. Each show then runs showAction, which pins the local z and arms a 0.1-second
 * life. Update counts that life down, then hides the object and returns it to the pool.
 */
using UnityEngine;

public class BulletAirEffect : ShootEffect
{
    float timeToLive;

	public override void BaseOnStart() {
        base.BaseOnStart();
        // The key check limits this setup to the first start, so "r" is never added twice.
        if (!frameTime.ContainsKey("r"))
        {
			int[] r = { 2 };
            frameTime.Add("r", r);
            BackUPTimeFrame();
            innerScale = 1f;
            ani.color = Color.white;
            showAction = delegate
            {
				Vector3 p = gameObject.transform.localPosition;
				p.z = -22.01282f;
				gameObject.transform.localPosition = p;
                timeToLive = 0.1f;
            };
        }
	}

    public void Update()
    {
        timeToLive -= Time.deltaTime;
        if(timeToLive<0)
        {
            SetVisible(false);
            Pool.INSTANCE.Free(gameObject);
        }
    }

    public override bool hit(float x, float y, int gunType, float damage)
    {
        return false;
    }

    public override bool IsHit(float x, float y)
    {
        return false;
    }
}
