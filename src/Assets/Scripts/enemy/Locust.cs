/*
 * Defines a melee enemy on top of AbsEnemy. On first start-up it registers timings for w, a, d and
 * s, and sets head and blood offsets. At frame 3 of "a" it deals negated damage through
 * ZombieAttack and at once switches to the looping "s". The end callback also switches "a" to "s".
 * The scale setters give 1.0 × 0.8 = 0.8.
 */
using UnityEngine;

public class Locust : AbsEnemy
{
    public Locust()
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
        // Setup is skipped once "w" is in frameTime.
        if (!frameTime.ContainsKey("w"))
        {

            speedValue = EnemySpeed.INSTANCE.GetSpeed(enemyType);

            headToFootOriX = 11;
            headToFootOriY = 422;

            // 11/343 ≈ 0.032 and 518/343 ≈ 1.510.
            headToFootX = (float)(11) / (343);
            headToFootY = (float)(518) / (343);
            bloodToFootOriX = 13f;
            bloodToFootOriY = -464;
            int[] fT1 = new int[] {8,8,8,8,8 };
            int[] fT2 = new int[] {4,4,4,4,4};
            int[] fT3 = new int[] {8,8,8,8};
            int[] fT6 = new int[] { 6 };

            frameTime.Add("w", fT1);
            frameTime.Add("a", fT2);
            frameTime.Add("d", fT3);
            frameTime.Add("s", fT6);

            BackUPTimeFrame();
            dx = -200;

            dy = 250;
            ani.dics["a"] = SeperateAnimation.CAnimation.STAY;
            ani.dics["d"] = SeperateAnimation.CAnimation.STAY;
            ani.dics["dieback"] = SeperateAnimation.CAnimation.STAY;
            // Here "s" is STAY as well, alongside a, d and dieback.
            ani.dics["s"] = SeperateAnimation.CAnimation.STAY;
            ani.delegateSequenceEnd = delegate(string s)
              {
                  switch (s)
                  {
                      case "a":
                          ani.Play("s", SpriteAnimation.PlayMode.LOOP);
                          break;
                   }
              };

            ani.delegateSequenceSpecify = delegate(string s, int index)
              {
                  switch (s)
                  {
                      case "a":
                          // Switching to "s" right after the hit does not wait for "a" to finish.
                          if (index == 3)
                          {
                              RuntimeProfile.ZombieAttack((int)(-damage), this.transform.position, "a",this);
                              ani.Play("s", SpriteAnimation.PlayMode.LOOP);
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
        footPositionX = 135;
        footPositionY = 664;
        originalWidth = 309;
        originalHeight = 686;
    }

    public override void setPreScales()
    {
        preScale = 0.8f;
        subPreScale = 1 / preScale;
    }

    public override void setInnerNormalScale()
    {
        innerScale = 1.0f;
        perMultiInnerScale = innerScale * preScale;
    }
}
