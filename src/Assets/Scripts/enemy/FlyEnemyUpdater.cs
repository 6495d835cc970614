/*
 * Flying enemy that advances until z ≤ 1, then loops an attack. After enemy.attackInterval frames
 * it dives along the unit vector toward the camera, holds in place for 20 frames while charging
 * the player its damage at frame 15, and climbs back to its attack depth. assistVector keeps the
 * dive direction between the dive and climb states, and counter doubles as an arrival flag: 0
 * while moving, 1 once the target z has been passed. Dying fades spriteAlpha rather than using the
 * base fade.
 */
using UnityEngine;

public class FlyEnemyUpdater : EnemyUpdater
{
    public Vector3 direction = new Vector3();
    /// <summary>
    /// Depth where the attack loop began; the climb ends once the enemy passes back beyond it.
    /// </summary>
    public float attackPositionZ;
    public float spriteAlpha;

    /// <summary>
    /// Scale factors for the dive and climb speed and for the gravity vector given to the enemy.
    /// </summary>
    public float attackSpeed = 0.2f;
    public float attackGravity = 0.2f;

    public FlyEnemyUpdater()
    {
        type = 4;
    }

    public override void onSetEnemy(AbsEnemy enemy)
    {

    }

    public override void MyUpdate()
    {
        switch (state)
        {
            case EnemyState.NORMAL:
                enemy.Move();
                enemy.calculate();
                enemy.setScaleAndPosition();
                if (enemy.leftBottomPoint.z <= 1)
                {
                    attackPositionZ = enemy.leftBottomPoint.z;
                    ChangeState(EnemyState.NORMAL_ATTACK);
                }
                break;
            //attack
            case EnemyState.NORMAL_ATTACK:
                // counter was zeroed on entering this state, so this waits about attackInterval
                // frames before launching a dive.
                if (counter >= enemy.attackInterval)
                {
                    counter = 0;
                    enemy.attack();
                    //record his position
                    enemy.assistVector.x = enemy.leftBottomPoint.x;
                    enemy.assistVector.y = enemy.leftBottomPoint.y;
                    enemy.assistVector.z = enemy.leftBottomPoint.z;
                    //find direction the target
                    enemy.speed = (ViewCamera.instance.camaraPosition - enemy.assistVector);
                    enemy.speed.Normalize();
                    enemy.assistVector = enemy.speed;
                    //record Gravity
                    enemy.gravity = enemy.speed;
                    enemy.speed *= attackSpeed;
                    enemy.gravity *= attackGravity;


                    ChangeState(EnemyState.NORMAL_ATTACK_FLY_DOWN);
                    //record Speed origianl
                    enemy.speedOriginal = enemy.speed.z;
                }
                else
                {
                    counter++;
                }
                break;
            case EnemyState.NORMAL_ATTACK_FLY_DOWN:
                if (counter <= 0)
                {
                    //option 1
                    enemy.Move();
                    // Once the dive passes z 0, speed is scaled by the overshoot divided by
                    // speed.z (or by 0.2 when speed.z is 0) and Move runs once more; setting
                    // counter to 1 switches to the hold branch.
                    if (enemy.leftBottomPoint.z < 0)
                    {
                        //... I don't want to cache any number
                        float disToCamera = (0 - enemy.leftBottomPoint.z);
                        //option 2 
                        float rate = 0.2f;
                        if (enemy.speed.z != 0)
                        {
                            rate = disToCamera / enemy.speed.z;
                        }
                        enemy.speed *= rate;
                        enemy.Move();

                        counter = 1;
                    }
                    enemy.calculate();
                    enemy.setScaleAndPosition();
                }
                else
                {
                    counter++;
                    // Hold: the player is hit on the 15th frame, and the climb starts after the
                    // 20th.
                    if (counter == 15)
                    {
                        enemy.ShowCornerEffect();
                        enemy.ShowMarkEffect("a");
                        RuntimeProfile.changeBlood((int)-enemy.damage);
                    }
                    if (counter > 20)
                    {
                        ChangeState(EnemyState.NORMAL_ATTACK_FLY_UP);
                        enemy.speed = (enemy.assistVector);

                        enemy.speed.Normalize();

                        enemy.gravity = enemy.assistVector;
                        enemy.gravity.Normalize();

                        // Flips the saved dive direction when its z is negative, so the climb
                        // heads toward larger z.
                        if (enemy.speed.z < 0)
                        {
                            enemy.speed *= -attackSpeed;
                            enemy.gravity *= -attackGravity;
                        }
                        else
                        {
                            enemy.speed *= attackSpeed;
                            enemy.gravity *= attackGravity;
                        }


                        enemy.setAction(Constant.IAWalk);

                        enemy.speedOriginal = enemy.speed.z;
                    }
                }
                break;
            case EnemyState.NORMAL_ATTACK_FLY_UP:
                if (counter <= 0)
                {
                    //option 1
                    enemy.Move();
                    enemy.addSpeed();
                    // Same overshoot correction as the dive, measured against attackPositionZ; the
                    // next frame returns to NORMAL_ATTACK.
                    if (enemy.leftBottomPoint.z > attackPositionZ)
                    {
                        //... I don't want to cache any number
                        //compare attackPositionZ - enemy.leftBottomPoint.z
                        //option 2 
                        float disToAttackPosition = (attackPositionZ - enemy.leftBottomPoint.z);
                        float rate = 0.2f;
                        if (enemy.speed.z != 0)
                        {
                            rate = disToAttackPosition / enemy.speed.z;
                        }
                        enemy.speed *= rate;
                        enemy.Move();

                        counter = 1;
                    }
                    enemy.calculate();
                    enemy.setScaleAndPosition();
                }
                else
                {
                    ChangeState(EnemyState.NORMAL_ATTACK);
                }
                break;
            case EnemyState.NORMAL_DYE:
                changeAlpha();
                break;
        }
    }

    /// <summary>
    /// Fades by 0.03 per frame, about 34 frames from full opacity, then removes the enemy.
    /// </summary>
    public void changeAlpha()
    {
        spriteAlpha -= 0.03f;
        if (spriteAlpha < 0)
        {
            spriteAlpha = 0;
            handleDeath();
        }
        else
        {
            enemy.SetColor(1, 1, 1, spriteAlpha);
        }
    }

    public override void ResetValue()
    {
        // Full opacity as the starting point for the fade used in NORMAL_DYE.
        spriteAlpha = 1;
        counter = 0;
        ChangeState(EnemyState.NORMAL);

        enemy.setAction(Constant.IAWalk);
    }


    public override void CutHp(float hpCut)
    {

    }


}
