/*
 * Defines a melee enemy on top of AbsEnemy. On first start-up it registers timings for w, a, d,
 * dieback, beat and s, and sets head and blood offsets. At frame 3 of "a" it deals negated damage
 * through ZombieAttack, and when "a" ends it loops "s". It has no throw sequence, so its throw
 * coordinates are zero.
 */
using UnityEngine;

public class Husk3 : AbsEnemy
{
    public Husk3()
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
        // Guarded on "w" so the registration and callback setup happen once.
        if (!frameTime.ContainsKey("w"))
        {

            speedValue = EnemySpeed.INSTANCE.GetSpeed(enemyType);
            headToFootOriX = 210f;
            headToFootOriY = 329;
            // 210/343 ≈ 0.612 and 38/343 ≈ 0.111.
            headToFootX = (float)(210) / (343);
            headToFootY = (float)(38) / (343);
   

            bloodToFootOriX = 12f;
            bloodToFootOriY = -388;

            int[] fT1 = new int[] {6,6,6,6,6,6,6,6};
            int[] fT2 = new int[] {8,8,8,8,4};
            int[] fT3 = new int[] {8,8,8,8,8,8};
            int[] fT4 = new int[] {8,8,8,8,8,8};
            int[] fT5 = new int[] {8,8,8};
            int[] fT6 = new int[] {10};

            frameTime.Add("w", fT1);
            frameTime.Add("a", fT2);
            frameTime.Add("d", fT3);
            frameTime.Add("dieback", fT4);
            frameTime.Add("beat", fT5);
            frameTime.Add("s", fT6);

            BackUPTimeFrame();
            // Only a and d are STAY; the default branch below leaves the end of every other
            // sequence unhandled.
            ani.dics["a"] = SeperateAnimation.CAnimation.STAY;
            ani.dics["d"] = SeperateAnimation.CAnimation.STAY;
             ani.delegateSequenceEnd = delegate(string s)
              {
                  switch (s)
                  {
                      case "a":
                          ani.Play("s", SpriteAnimation.PlayMode.LOOP);
                          break;
                      default:
                          break;
                  }
              };

            ani.delegateSequenceSpecify = delegate(string s, int index)
              {
                  switch (s)
                  {
                      case "a":
                          if (index == 3)
                          {
                              RuntimeProfile.ZombieAttack((int)(-damage), this.transform.position, "a",this);
                          }
                          break;

                  }
              };
        }
    }

    public override void setThrowPositionAndOriginalWidth()
    {
        throwPositionX = 0;
        throwPositionY = 0;
        footPositionX = 163;
        footPositionY = 411;
        originalWidth = 333;
        originalHeight = 433;
    }

    public override void setPreScales()
    {
        preScale = 0.9f;
        subPreScale = 1 / preScale;
    }

    public override void setInnerNormalScale()
    {
        innerScale = 1.1f;
        // 1.1 × 0.9 = 0.99.
        perMultiInnerScale = innerScale * preScale;
    }

}
