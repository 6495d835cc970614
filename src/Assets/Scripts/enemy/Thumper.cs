/*
 * Defines a melee enemy on top of AbsEnemy that also has a shield. On first start-up it registers
 * timings for w, a, d, beat and s. At frame 4 of "a" it deals negated damage through ZombieAttack,
 * and when "a" ends it loops "s". Its hit test checks the shield outline before the head and body,
 * so a shot inside the shield never shows blood.
 */
using UnityEngine;

public class Thumper : AbsEnemy
{
    public Thumper()
    {

    }

    public override void BaseOnStart()
    {
        base.BaseOnStart();
        // The setup runs only while "w" has no timing registered.
        if (!frameTime.ContainsKey("w"))
        {
            speedValue = EnemySpeed.INSTANCE.GetSpeed(enemyType);

                headToFootOriX = 14f;
                headToFootOriY = 240;


                // 14/343 ≈ 0.041 and 264/343 ≈ 0.770.
                headToFootX = (float)(14) / (343);
                headToFootY = (float)(264) / (343);
                bloodToFootOriX =3;
                bloodToFootOriY = -311;
         

                int[] fT1 = new int[] {8,8,8,8,8,8};
                int[] fT2 = new int[] { 6, 6, 6, 6, 6, 6 };
                int[] fT3 = new int[] {4,4,4,4,4,4};
                int[] fT5 = new int[] { 4, 4, 4 };
                int[] fT6 = new int[] {4 };

                frameTime.Add("w", fT1);
                frameTime.Add("a", fT2);
                frameTime.Add("d", fT3);
                frameTime.Add("beat", fT5);
                frameTime.Add("s", fT6);

                BackUPTimeFrame();
                dx = 90;
                dy = 160;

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
                            // Damage lands at frame index 4, one frame later than for most other
                            // enemies.
                            if (index == 4)
                            {
                                RuntimeProfile.ZombieAttack((int)(-damage), this.transform.position, "a",this);
                            }
                            break;
                    }
                };
        }
    }

    public override void attack()
    {
        attackCount = 0;
        setAction((int)EnemyAction.ATTACK);
    }

    public override void setThrowPositionAndOriginalWidth()
    {
        throwPositionX = 0;
        throwPositionY = 0;
        footPositionX = 223;
        footPositionY = 501;
        originalWidth = 473;
        originalHeight = 631;
    }


    public override void setPreScales()
    {
        preScale = 0.71f;
        subPreScale = 1 / preScale;
    }

    public override void setInnerNormalScale()
    {
        innerScale = 1.45f;
        // 1.45 × 0.71 ≈ 1.03.
        perMultiInnerScale = innerScale * preScale;
    }

    /// <summary>
    /// Tests the point (disToLeft, disToBottom) against this frame's shield, head and body outlines
    /// in that order, so the shield takes priority where they overlap. A shield hit sets isHit but
    /// never the blood flag. Head and body hits ask for blood only when gunType is 0. If no outline
    /// contains the point, shootWhere, isHit and showBloodEffect keep their previous values.
    /// </summary>
    public override void checkIsHitAndShowBlood(Borders b, int frameIndex, int gunType)
    {
        FPath body = b.getBody(frameIndex);
        FPath head = b.getHead(frameIndex);

        FPath shield=b.getShield(frameIndex);

        if (shield.contain(disToLeft, disToBottom))
        {
            shootWhere = ShootWhere.S_SHIELD;
            isHit = true;
        }
        else if (head.contain(disToLeft, disToBottom))
        {
            shootWhere = ShootWhere.S_HEAD;
            isHit = true;
            if (gunType == 0)
            {
                showBloodEffect = true;
            }
        }
        else if (body.contain(disToLeft, disToBottom))
        {
            shootWhere = ShootWhere.S_BODY;
            isHit = true;
            if (gunType == 0)
            {
                showBloodEffect = true;
            }
        }
    }
}
