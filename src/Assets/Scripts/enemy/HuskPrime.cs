/*
 * Defines an enemy with two melee attacks on top of AbsEnemy, optionally as a boss. On first
 * start-up it registers timings for w, a, a1, d and s, then installs callbacks. Each attack deals
 * negated damage on its own frame and, when it finishes, returns to the looping "s". Frame 4 of
 * "d" shakes the screen only for a boss. The boss flag also doubles the inner scale.
 */
using UnityEngine;

public class HuskPrime : AbsEnemy
{
    public HuskPrime()
    {

    }
    public override void attack()
    {
        attackCount = 0;
        setAction((int)EnemyAction.ATTACK);
    }

    public override void BaseOnStart()
    {
        base.BaseOnStart();
        // The setup runs only while "w" has no timing yet.
        if (!frameTime.ContainsKey("w"))
        {

            speedValue = EnemySpeed.INSTANCE.GetSpeed(enemyType);

            headToFootOriX = 16f;
            headToFootOriY = 336;

            // 16/343 ≈ 0.047 and 336/343 ≈ 0.980.
            headToFootX = (float)(16f) / (343);
            headToFootY = (float)(336) / (343);
            bloodToFootOriX = 11;
            bloodToFootOriY = -418;

            int[] fT1 = new int[] {6,6,6,6,6,6,6,6};
            int[] fT2 = new int[] {6,6,6,6,6};
            int[] fT3 = new int[] {8,6,6,4,4,4,4,4};
            int[] fT5 = new int[] {2};
            int[] fT6 = new int[] { 4, 4, 4, 4, 4,4};

            frameTime.Add("w", fT1);
            frameTime.Add("a", fT2);
            frameTime.Add("d", fT3);
            frameTime.Add("s", fT5);
            frameTime.Add("a1", fT6);

            BackUPTimeFrame();
            ani.dics["d"] = SeperateAnimation.CAnimation.STAY;
            ani.dics["a"] = SeperateAnimation.CAnimation.STAY;
            ani.dics["c"] = SeperateAnimation.CAnimation.STAY;
            ani.delegateSequenceEnd = delegate(string s)
              {
                  switch (s)
                  {
                      case "a":
                      case "a1":
                         
                          ani.Play("s", SpriteAnimation.PlayMode.LOOP);
                          break;
                  }
              };

            ani.delegateSequenceSpecify = delegate(string s, int index)
              {
                  switch (s)
                  {
                      // The two attacks hit on different frames: "a" at index 3 and "a1" at index
                      // 4, each reported with its own tag.
                      case "a":
                          if (index == 3)
                          {
                              RuntimeProfile.ZombieAttack((int)(-damage), this.transform.position, "a",this);
                          }
                          break;
                      case "a1":
                          if (index == 4)
                          {
                              RuntimeProfile.ZombieAttack((int)(-damage), this.transform.position, "a1",this);
                          }
                          break;
             
                      case "d":
                          // Death shake for a boss only, at index 4 of "d".
                          if (index == 4 && isBoss)
                          {
                              InGameRoot.instance.shaker.shakeEnemyExplosion();
                          }
                          break;
                  }
              };
        }
    }

    public override void setThrowPositionAndOriginalWidth()
    {
        // Only foot and size values are set; the throw coordinates are not touched.
        footPositionX = 260;
        footPositionY = 538;
        originalWidth = 525;
        originalHeight = 574;
    }

    public override void setPreScales()
    {
        preScale = 0.7f;
        subPreScale = 1 / preScale;
    }

    public override void setInnerNormalScale()
    {
        // Reads isBoss at call time: a boss gets 2.4 × 0.7 = 1.68, and others get 1.2 × 0.7 =
        // 0.84.
        if (isBoss)
            innerScale = 2.4f;
        else
            innerScale = 1.2f;
        perMultiInnerScale = innerScale * preScale;
    }



}
