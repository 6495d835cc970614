/*
 * Defines a boss-capable enemy on top of AbsEnemy. On first start-up it registers timings for
 * seven sequences and installs callbacks. Two attacks, "a" and "a1", fire a long hit at frame 4
 * and apply damage and a shake only when that hit's callback runs. The "c" sequence shakes the
 * screen, plays a sound and flags the current level at frame 2. "d" shakes the screen for a boss.
 * When a, a1 or c ends, it returns to the looping "s".
 */
using UnityEngine;

public class Meredith : AbsEnemy
{
    public Meredith()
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
        // The setup below runs only while "w" is unregistered.
        if (!frameTime.ContainsKey("w"))
        {

            speedValue = EnemySpeed.INSTANCE.GetSpeed(enemyType);

            headToFootOriX = 11;
            headToFootOriY = 310;

            // 11/343 ≈ 0.032 and 310/343 ≈ 0.904.
            headToFootX = (float)(11) / (343);
            headToFootY = (float)(310) / (343);
 
      

            bloodToFootOriX = -7;
            bloodToFootOriY = -386;
            int[] fT1 = new int[] {6,6,6,6,6,6,6,6 };
            int[] fT2 = new int[] {4,4,4,4,4,4,4 };
            int[] fT3 = new int[] {4,4,4,4,4,4};
            int[] fT4 = new int[] { 4, 4, 4, 4, 4, 4, 4 };
            int[] fT5 = new int[] {4,4,4,4,4,4,4,4,4 };
            int[] fT6 = new int[] { 10 };
            int[] fT7 = new int[] { 4,4,4,4,4 };

            frameTime.Add("w", fT1);
            frameTime.Add("a", fT2);
            frameTime.Add("a1", fT3);
            frameTime.Add("d", fT5);
            frameTime.Add("s", fT6);
            frameTime.Add("c", fT4);
            frameTime.Add("beat", fT7);
            BackUPTimeFrame();
            // Every sequence marked STAY except "d" is sent back to "s" when it ends.
            ani.dics["d"] = SeperateAnimation.CAnimation.STAY;
            ani.dics["a"] = SeperateAnimation.CAnimation.STAY;
            ani.dics["a1"] = SeperateAnimation.CAnimation.STAY;
            ani.dics["c"] = SeperateAnimation.CAnimation.STAY;
            ani.delegateSequenceEnd = delegate(string s)
              {
                  switch (s)
                  {
                      case "a":
                      case "a1":
                      case "c":
                          ani.Play("s", SpriteAnimation.PlayMode.LOOP);
                          break;
                     
                  }
              };

            ani.delegateSequenceSpecify = delegate(string s, int index)
              {
                  switch (s)
                  {
                      case "a":
                          // At index 4 the attack sound plays and a long hit is fired from
                          // leftBottomPoint with z reduced by 1. The damage and a shake of 10 come
                          // later, in the callback given to Shoot, not on this frame.
                          if (index == 4)
                          {


                              GameAudioAssist.PlayZombieAttack(this);
                              InGameRoot.instance.meredithLongHit.Shoot(leftBottomPoint.x, leftBottomPoint.y, leftBottomPoint.z - 1, delegate
                              {

                                  InGameRoot.instance.shaker.shake(10);
                                  RuntimeProfile.ZombieAttack((int)(-damage), this.transform.position, "a",this);
                              });

                          }
                          break;
                      // Same hit as "a" and also reported under the tag "a"; here the damage comes
                      // before the shake.
                      case "a1":
                          if (index == 4)
                          {



                              GameAudioAssist.PlayZombieAttack(this);
                              InGameRoot.instance.meredithLongHit.Shoot(leftBottomPoint.x, leftBottomPoint.y, leftBottomPoint.z - 1, delegate
                              {

                                  RuntimeProfile.ZombieAttack((int)(-damage), this.transform.position, "a",this);
                                  InGameRoot.instance.shaker.shake(10);
                              });

                          }
                          break;
                      case "c":
                          // At index 2 of "c" the screen shakes, the pillar sound plays and isCall
                          // is set on the current level.
                          if (index == 2)
                          {

                              InGameRoot.instance.shaker.shake(10);
                              AudioManager.INSTANCE.Play("boss_pillar_attack");
                              InGameRoot.instance.levelManager.currentLevel.isCall = true;
                          }
                          break;
                      case "d":
                          // Boss-only death shake at index 2 of "d".
                          if (index == 2 && isBoss)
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
        footPositionX = 444;
        footPositionY = 639;
        originalWidth = 1024;
        originalHeight = 768;
    }

    public override void setPreScales()
    {
        preScale = 0.42f;
        subPreScale = 1 / preScale;
    }

    public override void setInnerNormalScale()
    {
        // 3 × 0.42 = 1.26.
        innerScale = 3f;
        perMultiInnerScale = innerScale * preScale;
    }

}
