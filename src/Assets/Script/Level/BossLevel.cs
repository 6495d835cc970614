/*
 * Runs a boss stage: normalUpdate picks the regular or the bonus path from the selected stage's
 * line type. On the regular path, ordinary waves come first and the boss is spawned through an
 * alert once createLevelCount waves have started; on the bonus path the boss is spawned at once
 * and a 90-second countdown ends the stage in failure. Both paths add one extra wave whenever
 * isCall is set, send the boss's remaining health fraction to the top bar only when it changes,
 * and call Success once the boss is no longer visible. ResetLevel stores the start time the
 * countdown counts from.
 */
using UnityEngine;
using System;

public class BossLevel : BaseLevel
{
    public AbsEnemy boss;
    /// <summary>
    /// Number of ordinary waves before the boss alert; each wave that starts lowers it by one.
    /// </summary>
    public int createLevelCount;
    /// <summary>
    /// Last boss hp sent to the health bar; -1 is below any real hp, so the first check after a
    /// reset always refreshes the bar.
    /// </summary>
    public float preHp = -1;
    /// <summary>
    /// Time.time of the last countdown refresh, used to update the timer about once per second.
    /// </summary>
    private float preTime;
    /// <summary>
    /// Set by ResetLevel; the bonus countdown measures elapsed time from this value.
    /// </summary>
    private float startTime;

    public BossLevel()
        : base()
    {
        type = LevelMode.LEVEL_BOSS;
        // The integer overload of Random.Range excludes its upper bound, so this is 2 or 3.
        createLevelCount = UnityEngine.Random.Range(2, 4);
    }

    public override void normalUpdate()
    {
        if (StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_BONUS_LINE)
        {
            updateOnBonusBoss();
        }
        else
        {
            updateOnBossNormal();
        }    
    }

    public override void onLoadEnd()
    {
    }

    public override void SetFileData(StageData data, StageFileData stageFileData)
    {
        base.SetFileData(data, stageFileData);
        // Forces the next update to push the boss hp to the bar again, even if it equals the last
        // stored value.
        preHp = -1;
    }

    /// <summary>
    /// Takes a pooled enemy of the stage's boss type, configures it as the boss and registers it
    /// with the current level. isBossCreate makes repeated calls do nothing, which the bonus path
    /// depends on because it calls this on every update.
    /// </summary>
    private void CreateBoss()
    {
        if (!isBossCreate)
        {
            GameObject gameObject = Pool.INSTANCE.GetItem(Constant.getEnemyUniKey(stageData.bossType));
            gameObject.SetActive(true);

            AbsEnemy enemy = gameObject.GetComponent(typeof(AbsEnemy)) as AbsEnemy;
            enemy.getInitInfoOnce();

            if (enemy.enemyType == EnemyType.Meredith)
            {
                enemy.setBehaviour(20); 
            }
            else
            {
                enemy.setBehaviour(19);
            }
                
            enemy.isBoss = true;
            // Keeps the forward speed so it can be restored later from speedOriginal.
            enemy.speedOriginal = enemy.speedForward;

            float deltaX = GameData.getXPosition(true);
            enemy.setWorldPosition(deltaX, 0, 20f);
            // setDatas, calculate and setScaleAndPosition run before origanlHp is read, so the
            // health bar's 100% is whatever hp these calls produce.
            enemy.setDatas(1);
            enemy.bar.SetPosition(enemy);
            enemy.calculate();
            enemy.setScaleAndPosition();
            enemy.origanlHp = enemy.hp;
            // On the bonus line, damage and hp come from RuntimeProfile, and origanlHp is set
            // again so the bar starts at a full 1.0.
            if (StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_BONUS_LINE)
            {
                enemy.damage = RuntimeProfile.bossDMG;
                enemy.hp = RuntimeProfile.bossHp;
                enemy.origanlHp = enemy.hp;
            }
            
            // Once boss is set, the boss != null checks in both update paths begin to run.
            boss = enemy; 
            isBossCreate = true;
            InGameRoot.instance.levelManager.currentLevel.addObject(enemy);
            GameAudioAssist.PlayZombieAccur(enemy);
            InGameRoot.instance.inGameUI.topbar.ShowBossHPTween();   
        }
    }



    public void updateOnBossNormal()
    {
        DateTime now = System.DateTime.Now;
        int millisecond = now.Millisecond;
        waveIntervalCounter++;
        // The decrement runs on every wave, but the alert fires only when the count is exactly
        // zero. With a count of 3, the third wave triggers it, and later waves take the count
        // negative so the alert does not repeat.
        if (waveIntervalCounter > currentWaveInterval && stageFileData.enemyTypes.Count > 0)
        {
            createLevelCount--;
            createWaveDirectly();
            if (createLevelCount == 0 )
            {
                // CreateBoss is passed as a callback, so the boss appears when the alert invokes
                // it, not on this update.
                InGameRoot.instance.alert.DoAlert(CreateBoss, true);
            }
        }

        // Adds one extra wave per request. Its size is (int)(r*level+4), with r in [0.8,1] and
        // level capped at 10: level 3 with r=0.9 gives 6, and level 10 gives 12 to 14. Clearing
        // isCall keeps it to one wave per request.
        if (isCall)
        {
            int[] info = Constants.GetLevelInfomation();

            int maxWaveLimit = info[0] * 2 + 4;
            if (maxWaveLimit > 15)
            {
                maxWaveLimit = 15;
            }

            Wave wave = GameInstance.INSTANCE.wavePool.GetFreeElement();
            int level = Constants.GetLevelInfomation()[0];
            if (level > 10)
            {
                level = 10;
            }

            wave.init(
                stageFileData.enemyTypes,
                (int)((UnityEngine.Random.Range(0.8f, 1)) * level + 4),
                1,
                currentWaveNum
            );

            add(wave);
            isCall = false;
        }



        if (boss != null)
        {
            if (preHp != boss.hp)
            {
                // Multiplying by 1f forces float division, so 150 of 300 hp gives 0.5.
                InGameRoot.instance.inGameUI.topbar.SetBossHp(boss.hp / (1f * boss.origanlHp));
                preHp = boss.hp;    
            }

            // The stage counts as won once the boss stops being visible.
            if (!boss.IsVisible())
            {
                Success();
            }
        }
    }

    public void updateOnBonusBoss()
    {
        CreateBoss();
        if (isCall)
        {
            int[] info = Constants.GetLevelInfomation();

            int maxWaveLimit = info[0] * 2 + 4;
            if (maxWaveLimit > 15)
            {
                maxWaveLimit = 15;
            }

            Wave wave = GameInstance.INSTANCE.wavePool.GetFreeElement();
            int level = Constants.GetLevelInfomation()[0];
            if (level > 10)
            {
                level = 10;
            }

            wave.init(
                stageFileData.enemyTypes,
                (int)((UnityEngine.Random.Range(0.8f, 1)) * level + 4),
                1,
                currentWaveNum
            );

            add(wave);
            isCall = false;
        }
    
        if (boss != null)
        {
            if (preHp != boss.hp)
            {
                InGameRoot.instance.inGameUI.topbar.SetBossHp(boss.hp / (1f * boss.origanlHp));
                preHp = boss.hp;
            }

            // Once per second, the remaining time is 90 minus the whole seconds since startTime,
            // clamped at 0. For example, 83 s elapsed shows 7, which is under 10, so the color and
            // scale tweens on both labels restart on every tick.
            if (StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_BONUS_LINE && Time.time - preTime > 1)
            {
                liveTime = (int)(Time.time - startTime);
                preTime = Time.time;
                int showTime = 90 - liveTime;
                if (showTime < 0)
                {
                    showTime = 0;
                }
                string result = convertSeconds2Minutes(showTime);
                if (showTime < 10)
                {
                    InGameRoot.instance.inGameUI.topbar.bonusBossTimeColor[0].ResetFactor();
                    InGameRoot.instance.inGameUI.topbar.bonusBossTimeColor[0].ResetStart();
                    InGameRoot.instance.inGameUI.topbar.bonusBossTimeColor[0].Play(true);
                    InGameRoot.instance.inGameUI.topbar.bonusBossTimeScale[0].ResetFactor();
                    InGameRoot.instance.inGameUI.topbar.bonusBossTimeScale[0].ResetStart();
                    InGameRoot.instance.inGameUI.topbar.bonusBossTimeScale[0].Play(true);

                    InGameRoot.instance.inGameUI.topbar.bonusBossTimeColor[1].ResetFactor();
                    InGameRoot.instance.inGameUI.topbar.bonusBossTimeColor[1].ResetStart();
                    InGameRoot.instance.inGameUI.topbar.bonusBossTimeColor[1].Play(true);
                    InGameRoot.instance.inGameUI.topbar.bonusBossTimeScale[1].ResetFactor();
                    InGameRoot.instance.inGameUI.topbar.bonusBossTimeScale[1].ResetStart();
                    InGameRoot.instance.inGameUI.topbar.bonusBossTimeScale[1].Play(true);
                    InGameRoot.instance.inGameUI.topbar.bossTime[0].text = result;
                    InGameRoot.instance.inGameUI.topbar.bossTime[1].text = result;
                }
                else
                {
                    InGameRoot.instance.inGameUI.topbar.bossTime[0].text = result;
                    InGameRoot.instance.inGameUI.topbar.bossTime[1].text = result;   
                }
                

                // When the timer reaches zero, the stage fails with the failed dialog flag
                // cleared.
                if (showTime <= 0)
                {
                    isShowFailedDialog = false;
                    Failed();
                }
            }

            if (!boss.IsVisible())
            {
                Success();
            }   
        }
    }

    public override void ResetLevel()
    {
        base.ResetLevel();
        // Runs after the base reset so the bonus countdown restarts from this moment.
        startTime = Time.time;
    }

    public override void setInfo() { }
}
