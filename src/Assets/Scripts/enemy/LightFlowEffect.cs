/*
 * Runs a pooled particle effect on real time. Show activates it, sets a duration and stretches its
 * x scale to xSize × scale. Update counts the duration down with unscaled time and stops the
 * particle system at zero, then counts back up and frees the object to Pool once the count passes
 * 1.
 */
using UnityEngine;

public class LightFlowEffect : IgnoreTimeScale
{
    public ParticleSystem system;
    float existTime;
    bool isShow;
    
    void Start()
    {

    }

    void Update()
    {
        if (isShow)
        {
            UpdateRealTimeDelta();
            existTime -= realTimeDelta;
            if (existTime <= 0)
            {
                existTime = 0;
                isShow = false;
                particleSystem.Stop();
            }
        }
        else
        {
            UpdateRealTimeDelta();
            existTime += realTimeDelta;
            if (existTime > 1)
            {
                Pool.INSTANCE.Free(gameObject);
            }
        }
    }
    public void Show(float time,float xSize,float scale)
    {
        gameObject.SetActive(true);
        this.existTime = time;
        this.isShow = true;
        float offsetZ = xSize*scale;
        Vector3 localScale = new Vector3(offsetZ, 1, 1);
        transform.localScale = localScale;
    }

}
