/*
 * Base for per-enemy behaviour: each subclass is a state machine over the integer state and a
 * frame counter that ChangeState zeroes. setEnemy attaches the enemy; DoUpdate then runs once per
 * frame, skipping while paused or unattached, calls the subclass's MyUpdate between the fade-in
 * and hurt-colour steps, and ends with checkHpChangeToZero. That check moves an enemy whose hp has
 * reached zero into NORMAL_DYE, applies the type 5 explosion, clears the level's enemies on a boss
 * kill and books rewards. The damped speed helpers and fade-out routines serve subclasses'
 * movement and dying states.
 */
using UnityEngine;

public abstract class EnemyUpdater
{
    /// <summary>
    /// Arrival tolerance on each axis in the speed helpers, and the per-frame alpha step in the
    /// slow first phase of the dying fade.
    /// </summary>
    public const float E = 0.01f;
    public int state;
    /// <summary>
    /// Frames spent in the current state; ChangeState resets it, and subclasses also reuse it as a
    /// plain counter.
    /// </summary>
    public int counter;
    /// <summary>
    /// Enemy kind set by each subclass constructor; checkHpChangeToZero treats 5 as an exploding
    /// enemy.
    /// </summary>
    public int type;
    public AbsEnemy enemy;


    //常规运动
    public Vector3 tempVector = new Vector3();
    /// <summary>
    /// Offset from the enemy to destPosition, captured by DampTo; the speed helpers compare the
    /// live offset against it to detect passing the target.
    /// </summary>
    public Vector3 destPositionToBoss = new Vector3();
    public Vector3 destPosition = new Vector3();


    //加速度
    public float togatherSpeed = 0;
    /// <summary>
    /// Gain and damping for the speed accumulator: togatherSpeed = (togatherSpeed ±
    /// distance·k)·damp each frame.
    /// </summary>
    private float k = 1;
    private float damp = 0.1f;

    public float frameTime;

    public bool isPause = false;
    //死亡后停留时间
    public int dyeCounter = 25;

    /// <summary>
    /// Resets counter, then lets the subclass react; must run before DoUpdate or ResetValue, which
    /// dereference enemy.
    /// </summary>
    public void setEnemy(AbsEnemy enemy)
    {
        this.enemy = enemy;
        counter = 0;
        onSetEnemy(enemy);
    }

    public abstract void onSetEnemy(AbsEnemy enemy);

    public void DoUpdate()
    {
        if (enemy == null || isPause)
        {
            return;
        }
        enemy.ChangeComeinAlpha();
        MyUpdate();
        // The death check runs last so that hp changes made in MyUpdate this frame, as
        // BlewEnemyUpdater makes, are seen at once.
        RecoverColor();
        checkHpChangeToZero();
    }

    public abstract void MyUpdate();

    public abstract void ResetValue();

    public abstract void CutHp(float hpCut);

    public void DoPause()
    {
        isPause = true;
    }

    public void DoResume()
    {
        isPause = false;
    }

    /// <summary>
    /// After a hit, counts frames and restores the normal colour once hurtCount reaches hurtTime.
    /// </summary>
    public void RecoverColor()
    {
        if (enemy.isHurt)
        {
            enemy.hurtCount++;
            if (enemy.hurtCount >= enemy.hurtTime)
            {
                enemy.isHurt = false;
                enemy.hurtCount = 0;
                enemy.RestoreColor();
            }
        }
    }

    public void ChangeState(int newState)
    {
        state = newState;
        counter = 0;
    }

    public void HandleDeath()
    {
    }


    /// <summary>
    /// Dying target: same x, the given height, and z pushed back by 1.2 times the current height
    /// plus 0.6. From (1, 0.5, 4) with yPosition 0, the target is (1, 0, 5.2).
    /// </summary>
    public void SetDyePosition(float yPosition)
    {
        float x = enemy.leftBottomPoint.x;
        float y = yPosition;
        float z = enemy.leftBottomPoint.z + enemy.leftBottomPoint.y * 1.2f + 0.6f;
        DampTo(x, y, z);
    }

    /// <summary>
    /// Sets the target and snapshots the current offset to it, so the direction test in the speed
    /// helpers starts out positive.
    /// </summary>
    public void DampTo(float x, float y, float z)
    {
        destPosition.x = x;
        destPosition.y = y;
        destPosition.z = z;
        destPositionToBoss.x = this.destPosition.x - enemy.leftBottomPoint.x;
        destPositionToBoss.y = this.destPosition.y - enemy.leftBottomPoint.y;
        destPositionToBoss.z = this.destPosition.z - enemy.leftBottomPoint.z;
    }

    public bool IsPositive()
    {
        return (tempVector.x * destPositionToBoss.x +
              tempVector.z * destPositionToBoss.z + tempVector.y * destPositionToBoss.y) > 0;
    }

    /// <summary>
    /// 3D damped approach toward destPosition: it zeroes speed and returns 0 within E on every
    /// axis, and otherwise returns the distance. From rest at distance 2 with maxSpeed 0.5, the
    /// speed becomes (0 + 2)·0.1 = 0.2 along the unit direction; once the target is passed,
    /// distance is subtracted instead.
    /// </summary>
    public float CalculateSpeed(float maxSpeed)
    {
        float x = this.destPosition.x - enemy.leftBottomPoint.x;
        float y = this.destPosition.y - enemy.leftBottomPoint.y;
        float z = this.destPosition.z - enemy.leftBottomPoint.z;

        if (Mathf.Abs(x) < E && Mathf.Abs(z) < E && Mathf.Abs(y) < E)
        {

            enemy.speed.x = 0;
            enemy.speed.y = 0;
            enemy.speed.z = 0;
            return 0;
        }

        float powDistance = x * x + y * y + z * z;
        float distance = Mathf.Sqrt(powDistance);

        tempVector.x = destPosition.x - enemy.leftBottomPoint.x;
        tempVector.y = destPosition.y - enemy.leftBottomPoint.y;
        tempVector.z = destPosition.z - enemy.leftBottomPoint.z;
        bool isPos = isPositive();
        if (isPos)
        {
            togatherSpeed = (togatherSpeed + distance * k) * damp;
        }
        else
        {
            togatherSpeed = (togatherSpeed - distance * k) * damp;
        }

        if (Mathf.Abs(togatherSpeed) > maxSpeed)
        {
            if (togatherSpeed > 0)
            {
                togatherSpeed = maxSpeed;
            }
            else
            {
                togatherSpeed = -maxSpeed;
            }
        }

        float invertDistance = 1f / distance;
        enemy.speed.x = togatherSpeed * x * invertDistance;
        enemy.speed.z = togatherSpeed * z * invertDistance;
        enemy.speed.y = togatherSpeed * y * invertDistance;
        return distance;
    }

    /// <summary>
    /// Identical to handleNormalDye except that the rise is capped at 0.5 instead of 0.2.
    /// </summary>
    public void HandleNormalDye()
    {
        //move up
        if (enemy.action.action == 6)
        {
            CalculateSpeed(0.5f);
            enemy.Move();
            enemy.calculate();
            enemy.setScaleAndPosition();
        }
        //decrease alpha
        if (enemy.color.a > 0.84f)
        {
            enemy.color.a -= E;
        }
        else
        {
            enemy.color.a -= 0.04f;
            if (enemy.color.a <= 0)
            {
                enemy.color.a = 0;
                handleDeath();
            }
        }
        enemy.SetColor(1, 1, 1, enemy.color.a);
    }


    /// <summary>
    /// Deactivates the enemy object and returns each attached Blood object to the pool.
    /// </summary>
    public void handleDeath()
    {
        enemy.gameObject.SetActive(false);
        var blood = Helper.GetComponents(enemy.gameObject, typeof(Blood));
        for (int i = 0; i < blood.Length; i++)
        {
            var b = (Blood)blood[i];
            b.gameObject.SetActive(false);
            Pool.INSTANCE.Free(b.gameObject);
        }
    }

    /// <summary>
    /// Advances x by speed.x·0.04 and bounces off ±GetBorderX(z), reversing with speedLeftRight; z
    /// advances the same way but never goes below 1.
    /// </summary>
    public void LeftRightWalk()
    {
        float x = this.enemy.leftBottomPoint.x + enemy.speed.x * 0.04f;
        float newMaxX = GetBorderX(enemy.leftBottomPoint.z);

        if (x > newMaxX)
        {
            enemy.leftBottomPoint.x = newMaxX;
            enemy.speed.x = -enemy.speedLeftRight;
        }
        else if (x < -newMaxX)
        {
            enemy.leftBottomPoint.x = -newMaxX;
            enemy.speed.x = enemy.speedLeftRight;
        }
        else
        {
            enemy.leftBottomPoint.x = x;
        }

        float z = enemy.leftBottomPoint.z + enemy.speed.z * 0.04f;
        if (z <= 1)
        {
            enemy.leftBottomPoint.z = 1;
        }
        else
        {
            enemy.leftBottomPoint.z = z;
        }

        enemy.calculate();
        enemy.setScaleAndPosition();
    }

    /// <summary>
    /// Horizontal limit that blends from maxXEnd at z 0 to maxX at z 15; z·0.067 approximates z/15,
    /// so z = 7.5 gives a roughly even mix.
    /// </summary>
    public float GetBorderX(float z)
    {
        if (z <= 0)
        {
            return GameData.maxXEnd;
        }
        else if (z > 15)
        {
            return GameData.maxX;
        }
        else
        {
            float percent = z * 0.067f;
            return GameData.maxX * percent + GameData.maxXEnd * (1 - percent);
        }
    }

    public void checkHpChangeToZero()
    {
        // Runs once per death, because its first pass switches the state to NORMAL_DYE.
        if (state != EnemyState.NORMAL_DYE && enemy.hp <= 0)
        {
            bool isReached = state == 21; //a Burster that reached the player has hit him there (BlewEnemyUpdater)
            GameAudioAssist.PlayZombieDie(enemy);
            enemy.ani.restoreFrameDuration();
            enemy.SetColor(1, 1, 1, 1);
            enemy.isAutoIncreaseAlpha = false;

            ChangeState(EnemyState.NORMAL_DYE);
            // Sets the drift target for the dying state at ground height.
            enemy.enemyUpdater.SetDyePosition(0);

            // Exploding enemies (type 5) deal area damage at their own position; the player is
            // charged only when the enemy did not already reach them in state 21.
            if (type == 5)
            {
                SingletonMonoBehaviour<InGameRoot>.instance.shootingGun.calculateExplosion(enemy.leftBottomPoint.x, enemy.leftBottomPoint.y, enemy.leftBottomPoint.z, enemy.lastDamageFromUser, 4f, 16f, RuntimeProfile.bursterDMG);


                //current blood reduce.
                if (!isReached && enemy.leftBottomPoint.z <= 0)
                {
                    // Exploded at or past z 0: full damage.
                    RuntimeProfile.changeBlood(-enemy.damage);
                }
                else if (!isReached && enemy.leftBottomPoint.z <= 3)
                {
                    // Within 3 units the damage falls off linearly: at z 1.5 with damage 30 it is
                    // (1.5·30/3) = 15, and the same value is passed to the Mercenary when one
                    // exists.
                    var damage = (int)((3 - enemy.leftBottomPoint.z) * enemy.damage / 3f);
                    RuntimeProfile.changeBlood(-damage);
                    if (Mercenary.INSTANCE != null)
                    {
                        Mercenary.INSTANCE.CutHp(-damage);
                    }
                }

                //shake the camera
                SingletonMonoBehaviour<InGameRoot>.instance.shaker.shakeEnemyExplosion();

                enemy.SetActionDie();

            }
            else
            {
                enemy.SetActionDie();
            }

            //check if level is finished
            if (enemy.isBoss)
            {
                // A boss kill counts toward the mission and clears the level's remaining enemies.
                RuntimeProfile.missionBossKill++;
                SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel.killAllEnemy(false);
            }

            if (enemy.lastDamageFromUser)
            {

                if (!enemy.isBoss)
                {
                    RuntimeProfile.missionEnemyKill++;

                    // In the tutorial, kill milestones 1, 3, 5 and 10 are sent to
                    // CountlyController as analytics events.
                    if (Profile.isTutorial)
                    {
                        if (RuntimeProfile.missionEnemyKill == 1)
                        {
                            var param = new System.Collections.Generic.Dictionary<string, string>();
                            param.Add("step", "kill_1");
                            CountlyController.recordEvent("tutorial", param);
                        }
                        else if (RuntimeProfile.missionEnemyKill == 3)
                        {
                            var param = new System.Collections.Generic.Dictionary<string, string>();
                            param.Add("step", "kill_3");
                            CountlyController.recordEvent("tutorial", param);
                        }
                        else if (RuntimeProfile.missionEnemyKill == 5)
                        {
                            var param = new System.Collections.Generic.Dictionary<string, string>();
                            param.Add("step", "kill_5");
                            CountlyController.recordEvent("tutorial", param);
                        }
                        else if (RuntimeProfile.missionEnemyKill == 10)
                        {
                            var param = new System.Collections.Generic.Dictionary<string, string>();
                            param.Add("step", "kill_10");
                            CountlyController.recordEvent("tutorial", param);
                        }
                    }
                }

                if (!enemy.isBoss)
                {
                    // The coin reward is a twelfth of the original hp, or 70% of that on
                    // random-line levels: origanlHp 120 gives 10 coins, or 7.
                    if (StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_RANDOM_LINE)
                    {
                        //random line coin * 0.7
                        RuntimeProfile.coinReward += (int)(0.7f * (enemy.origanlHp) / 12.0f);
                    }
                    else
                    {
                        RuntimeProfile.coinReward += (int)(enemy.origanlHp) / 12;
                    }
                    RuntimeProfile.experience += 1;
                }
                // A kill within 8 seconds of the previous one extends the combo and shows the
                // effect; otherwise the chain restarts at 1.
                RuntimeProfile.comboNum++;
                if (RuntimeProfile.comboNum > 1 && Time.time - RuntimeProfile.comboTime <= 8f)
                {
                    RuntimeProfile.comboTime = Time.time;
                    SingletonMonoBehaviour<InGameRoot>.instance.comboEffect.ShowCombo(5);
                }
                else
                {
                    RuntimeProfile.comboTime = Time.time;
                    RuntimeProfile.comboNum = 1;
                }
            }
        }
    }

    public bool isPositive()
    {
        return (tempVector.x * destPositionToBoss.x +
              tempVector.z * destPositionToBoss.z + tempVector.y * destPositionToBoss.y) > 0;
    }

    public void handleNormalDye()
    {
        //move up
        if (enemy.action.action == 6)
        {
            calculateSpeed(0.2f);
            enemy.Move();
            enemy.calculate();
            enemy.setScaleAndPosition();
        }
        //decrease alpha
        if (enemy.color.a > 0.84f)
        {
            enemy.color.a -= E;
        }
        else
        {
            enemy.color.a -= 0.04f;
            if (enemy.color.a <= 0)
            {
                enemy.color.a = 0;
                handleDeath();
            }
        }
        enemy.SetColor(1, 1, 1, enemy.color.a);
    }



    /// <summary>
    /// Same computation as CalculateSpeed; handleNormalDye uses this one with a cap of 0.2.
    /// </summary>
    public float calculateSpeed(float maxSpeed)
    {
        float x = this.destPosition.x - enemy.leftBottomPoint.x;
        float y = this.destPosition.y - enemy.leftBottomPoint.y;
        float z = this.destPosition.z - enemy.leftBottomPoint.z;

        if (Mathf.Abs(x) < E && Mathf.Abs(z) < E && Mathf.Abs(y) < E)
        {

            enemy.speed.x = 0;
            enemy.speed.y = 0;
            enemy.speed.z = 0;
            return 0;
        }

        float powDistance = x * x + y * y + z * z;
        float distance = Mathf.Sqrt(powDistance);

        tempVector.x = destPosition.x - enemy.leftBottomPoint.x;
        tempVector.y = destPosition.y - enemy.leftBottomPoint.y;
        tempVector.z = destPosition.z - enemy.leftBottomPoint.z;
        bool isPos = isPositive();
        if (isPos)
        {
            togatherSpeed = (togatherSpeed + distance * k) * damp;
        }
        else
        {
            togatherSpeed = (togatherSpeed - distance * k) * damp;
        }

        if (Mathf.Abs(togatherSpeed) > maxSpeed)
        {
            if (togatherSpeed > 0)
            {
                togatherSpeed = maxSpeed;
            }
            else
            {
                togatherSpeed = -maxSpeed;
            }
        }

        float invertDistance = 1f / distance;
        enemy.speed.x = togatherSpeed * x * invertDistance;
        enemy.speed.z = togatherSpeed * z * invertDistance;
        enemy.speed.y = togatherSpeed * y * invertDistance;
        return distance;
    }

    /// <summary>
    /// For the first dyeCounter frames (25) of the state the enemy moves back. Then alpha drops by
    /// 0.05 per frame, about 20 frames from full, and once it goes below 0 the enemy is removed
    /// and, for a boss, the level is marked successful.
    /// </summary>
    public void handleBossDye()
    {
        counter++;
        if (counter < dyeCounter)
        {
            enemy.dieMoveBack();
            enemy.calculate();
            enemy.setScaleAndPosition();
        }
        else
        {
            enemy.color.a -= 0.05f;
            if (enemy.color.a < 0)
            {
                enemy.color.a = 0;
                handleDeath();

                if (enemy.isBoss)
                {
                    SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel.Success();
                }
            }
            enemy.SetColor(1, 1, 1, enemy.color.a);
        }
    }

}
