/*
 * Defines a throwing enemy on top of AbsEnemy. Its first start-up registers frame timings for
 * several sequences, sets head and blood offsets, and installs two callbacks. At frame 3, "a"
 * applies negated damage and "throw" launches a pooled rock. When either sequence ends, it
 * switches to the looping "s", and "throw" also plays a sound. The rock's launch point comes from
 * the coordinates that setThrowPositionAndOriginalWidth assigns.
 */
using UnityEngine;

public class Husk1 : AbsEnemy
{
    public Husk1()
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
        // The registration and callback setup below run only while "w" is absent from frameTime.
        if (!frameTime.ContainsKey("w"))
        {

            speedValue = EnemySpeed.INSTANCE.GetSpeed(enemyType);
            headToFootOriX = -22;
            headToFootOriY = 425;

            // Offsets divided by 343: -22/343 ≈ -0.064 and 425/343 ≈ 1.239.
            headToFootX = (float)(-22) / (343);
            headToFootY = (float)(425) / (343);
            bloodToFootOriX = -24;
            bloodToFootOriY = -540;
            int[] fT1 = new int[] {
						6,
						6,
						6,
						6,
						6,
						6,
						6};

            int[] fT2 = new int[]{
                        8,
				        6,
				        6,
		                2,
				        1
			        };

            int[] fT3 = new int[]{
                        4,
				        4,
				        4,
				        4,
				        4,
				        4
			        };
         
            int[] fT4 = new int[] {
				        4,
				        8,
				        8,
				        4,
				        4
			        };
		
            int[] fT5 = new int[] {
				        2
			        };
            int[] fT6 = new int[] {
				        2,
		           		2,
		           		2,
		           		2,
		           		2,
				        2,
				        } ;
            frameTime.Add("w", fT1);
            frameTime.Add("d", fT2);
            frameTime.Add("throw", fT6);
            frameTime.Add("s", fT5);
            frameTime.Add("a", fT3);
            BackUPTimeFrame();
            dx = -20;

            dy = 120;
            // a, d and throw are marked STAY; the end callback below sends a and throw on to "s".
            ani.dics["a"] = SeperateAnimation.CAnimation.STAY;
            ani.dics["d"] = SeperateAnimation.CAnimation.STAY;
            ani.dics["throw"] = SeperateAnimation.CAnimation.STAY;
            ani.delegateSequenceEnd = delegate(string s)
              {
                  switch (s)
                  {
                      case "a":
                          ani.Play("s", SpriteAnimation.PlayMode.LOOP);
                          break;
                      case "w":
                          break;
                      case "throw":
                          GameAudioAssist.PlayZombieThrow(enemyType);
                          ani.Play("s", SpriteAnimation.PlayMode.LOOP);
                          break;

                  }
              };

            ani.delegateSequenceSpecify = delegate(string s, int index)
              {
                  switch (s)
                  {
                      case "throw":
                          // At frame index 3 a pooled rock is reset to 1 hp and launched. With
                          // this class's values, x = (204 - 344) / 343 ≈ -0.41 and y = (600 - 276)
                          // / 343 ≈ 0.94 are added to leftBottomPoint, and z stays the same.
                          if (index == 3)
                          {
                              GameObject go = Pool.INSTANCE.GetItem("rock");
                              Rock r = go.GetComponent<Rock>();
                              r.hp = 1;
                              r.getInitInfoOnce();
                              float x = (throwPositionX - footPositionX) / 343f + leftBottomPoint.x;
                              float y = (footPositionY - throwPositionY) / 343f + leftBottomPoint.y;


                              float z = leftBottomPoint.z;
                              r.throwMe(x, y, z, 6);
                              InGameRoot.instance.levelManager.currentLevel.addObject(r);
                          }
                          break;
                      case "a":
                          // Frame 3 is the melee hit: a corner effect plays, then ZombieAttack is
                          // called with the damage negated.
                          if (index == 3)
                          {
                              ShowCornerEffect();
                              RuntimeProfile.ZombieAttack((int)(-damage), this.transform.position, "a",this);
                          }
                          break;
                  }
              };
        }
    }

    /// <summary>
    /// The throw callback reads these: the foot-to-throw differences divided by 343 give the launch
    /// offset.
    /// </summary>
    public override void setThrowPositionAndOriginalWidth()
    {
        throwPositionX = 204;
        throwPositionY = 276;
        footPositionX = 344;
        footPositionY = 600;
        originalWidth = 685;
        originalHeight = 654;
    }

    public override void setPreScales()
    {
        preScale = 0.48f;
        subPreScale = 1 / preScale;
    }

    /// <summary>
    /// Reads the current preScale: 1.2 × 0.48 = 0.576.
    /// </summary>
    public override void setInnerNormalScale()
    {
        innerScale = 1.2f;
        perMultiInnerScale = innerScale * preScale;
    }
}
