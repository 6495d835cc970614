/*
 * Runs one level of a wave-based shooter as a per-tick state machine: it spawns pooled enemy
 * waves, keeps the scene objects and cleans them up, and handles the win and loss flows. StartGame
 * arms the level, and then LevelUpdate is called every tick; in the running state it advances each
 * wave and calls the subclass's normalUpdate. updateWithAlert decides when waves spawn and how
 * large they are, using a progress curve and a cycle of alert states. The state, counters and
 * object/wave lists are shared by all the methods. Subclasses must call SetFileData before the
 * wave methods, because those read stageData and stageFileData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class BaseLevel
{
    public const int TAG_BOT = 112;
    private const int MINUTE = 60;

    /// <summary>
    /// Only ChangeState writes this field; Success and Failed read it so that each ending runs at
    /// most once.
    /// </summary>
    private LevelState state = LevelState.STATE_NULL; //关卡状态设定。

    public float alertCounter = 0.0f;

    public LevelAlertState alertState = LevelAlertState.STATE_NORMAL;

    public int alertInterval = 3; //切换状态后间隔的波次数;

    public LevelMode type;

    public bool isCall;

    public List<Wave> waves;

    public List<Wave> wavesCopy;

    /// <summary>
    /// Ticks since the last normal wave; it is compared against currentWaveInterval in
    /// updateWithAlert.
    /// </summary>
    public int waveIntervalCounter; //几个波次间隔，只要到达这个值就再生成波次,开始为零意味着开局就有波次;

    /// <summary>
    /// Scene objects, with the newest inserted at the front; periodically sorted by depth and
    /// pruned of inactive entries.
    /// </summary>
    public List<AbsGameObject> objectList;

    /// <summary>
    /// Tick counter for the periodic housekeeping block in LevelUpdate; it is reset to 0 each time
    /// that block runs.
    /// </summary>
    public int timeCounter1;
    /// <summary>
    /// Shared by the alert-wave wait states and the success path, so those uses reset and reuse the
    /// same tick count.
    /// </summary>
    public int counter;
    public StageData stageData;
    public StageFileData stageFileData;
    public int timeCounter;
    public int currentWaveInterval; //每个波次的生成时间间隔;

    public int currentWaveEnemyNum;

    public int currentWaveNum; //记录现在所处的波次，用来确定怪物数量和特殊种类;

    public int waveCounter; //记录所生成的波次数量，给波次编号区分用;

    public int currentEnemyCreateInterval; //敌人生成的时间间隔;

    public bool isBossCreate;
    public int liveTime;
    public bool isCritic;
    public DieFromWhat dieFromWhat;
    public bool isShowFailedDialog = false;
    private bool isEnemy6Exist = false;
    private bool lastCheckResult;
    /// <summary>
    /// Starts at 0, so the first isZombieExistEffective call scans only once Time.time passes 0.5.
    /// </summary>
    private float lastCheckExistTime = 0;

    public bool isToClear = false;

    //------------------------方法------------------------

    public BaseLevel()
    {
        waves = new List<Wave>();
        wavesCopy = new List<Wave>();

        objectList = new List<AbsGameObject>();
    }

    /// <summary>
    /// Static, so the value is shared by every level instance.
    /// </summary>
    public static bool isAuto = false;

    public abstract void normalUpdate();

    public abstract void setInfo();

    public abstract void onLoadEnd();

    /// <summary>
    /// ResetLevel runs before the new data is stored, so an override of ResetLevel still sees the
    /// previous stageData and stageFileData.
    /// </summary>
    public virtual void SetFileData(StageData data, StageFileData stageFileData)
    {
        ResetLevel();

        this.stageData = data;
        this.stageFileData = stageFileData;
    }

    /// <summary>
    /// Only arms the level; LevelUpdate moves STATE_UNLOAD to STATE_LOADEND on the next tick, and
    /// the running logic starts the tick after that.
    /// </summary>
    public void StartGame()
    {
        ChangeState(LevelState.STATE_UNLOAD);
    }

    public void LevelUpdate()
    {

        switch (state)
        {
            case LevelState.STATE_UNLOAD:

                ChangeState(LevelState.STATE_LOADEND);

                break;
            case LevelState.STATE_LOADING:

                handleLoadFinish();

                break;
            case LevelState.STATE_LOADEND:

                // Advanced here on every running tick, in addition to any increment made in
                // updateWithAlert.
                waveIntervalCounter++;

                int waveNum = waves.Count;
                for (int i = 0; i < waveNum; i++)
                {
                    waves[i].WaveUpdate();
                }

                normalUpdate();

                timeCounter1++;

                // The block runs when timeCounter1 reaches 25, so it runs once every 25 running
                // ticks rather than every frame.
                if (timeCounter1 > 24)
                {
                    SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.CheckTutorialWithAction(CTutorialHint.PressFire, SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.FireStartAction);
                    SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.CheckTutorialWithActionAndDely(CTutorialHint.PressPause, SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.InGameTutorialStartAction, 2);
                    SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.CheckTutorialWithActionAndDely(CTutorialHint.BuyBullet, SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.InGameTutorialStartAction, 3);
                    SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.CheckTutorialWithActionAndDely(CTutorialHint.PressReload, SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.InGameTutorialStartAction, 2);

                    if (RuntimeProfile.playerBlood < 60)
                    {
                        SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.CheckTutorialWithDelay(CTutorialHint.UseBlood, 2);
                    }

                    if (Profile.primitive_weapon >= 0 && Profile.secondary_weapon >= 0)
                    {
                        SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.CheckTutorialWithActionAndDely(CTutorialHint.ChangeGun, SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.InGameTutorialStartAction, 2);
                    }

                    // Counts enemies that are not in updater state 2; the grenade hint needs three
                    // or more of them.
                    int aliveZombieNumber = getAliveZombieNumber();

                    if (aliveZombieNumber >= 3)
                    {
                        SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.CheckTutorialWithActionAndDely(CTutorialHint.UseGrenade, SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.InGameTutorialStartAction, 0);
                    }


                    // The comparator returns 1 when obj1 is nearer (smaller z), so the list ends
                    // up in descending z order: the farthest object first and the nearest last.
                    objectList.Sort((obj1, obj2) =>
                    {

                        float z1 = obj1.transform.localPosition.z;
                        float z2 = obj2.transform.localPosition.z;
                        if (z1 < z2)
                        {
                            return 1;
                        }
                        else
                        if (z1 > z2)
                        {
                            return -1;
                        }
                        return 0;
                    });
                    // Pruning happens after the sort, so the removals keep the depth order of the
                    // remaining objects.
                    this.removeObject();
                    timeCounter1 = 0;
                    clearFinishedWave();

                }

                break;
            case LevelState.STATE_DIE:

                break;
            case LevelState.STATE_SUCCESS:

                ChangeState(LevelState.STATE_SUCCESS_WORD);
                counter++;
                break;
            case LevelState.STATE_SHOW_INFO:

                break;
            case LevelState.STATE_NULL:

                break;
            case LevelState.STATE_SUCCESS_WORD:

                break;
            case LevelState.STATE_SUCCESS_VIDEO:

                break;

        }

    }

    /// <summary>
    /// True for behaviour types 8 through 12.
    /// </summary>
    public bool isFastBehaviour(int type)
    {

        return (type == 8
            || type == 9
            || type == 10
            || type == 11
            || type == 12);

    }

    /// <summary>
    /// True for behaviour types 13 through 17.
    /// </summary>
    public bool isSlowBehaviour(int type)
    {
        return (type == 13
            || type == 14
            || type == 15
            || type == 16
            || type == 17);
    }

    /// <summary>
    /// True for types 3, 6, 10 and 15; 10 is also a fast type and 15 a slow type, so the two checks
    /// can both be true.
    /// </summary>
    public bool isHurtAngryBehaviour(int type)
    {

        return (type == 10
            || type == 6
            || type == 3
            || type == 15);

    }

    //------------------------内部方法------------------------

    /**
	 * 处理游戏loading完成的方法
	 * 
	 */

    public void handleLoadFinish()
    {

    }


    public void addShootEffect(float x, float y, float z, int materialType, int gunType)
    {

    }


    /**
	 * 游戏对象
	 * 
	 * */
    public void addObject(AbsGameObject ob)
    {
        // Inserting at index 0 puts new objects first until the next depth sort reorders them.
        objectList.Insert(0, ob);
    }


    /**
	 * 清除
	 * */
    public void removeObject()
    {

        int max = objectList.Count;

        // Walks backwards so that RemoveAt(i) does not shift entries that have not been visited
        // yet.
        for (int i = max - 1; i >= 0; i--)
        {

            AbsGameObject newObj = objectList[i];

            GameObject go = newObj.gameObject;

            // Objects that have been deactivated count as finished: their behaviour goes back to
            // GameInstance, and then the GameObject goes back to the pool.
            if (!go.activeInHierarchy)
            {
                if (newObj.enemyUpdater != null)
                {
                    GameInstance.INSTANCE.FreeBehaviour(newObj.enemyUpdater);
                    // Cleared so a pooled object reused later does not still hold the freed
                    // behaviour.
                    newObj.enemyUpdater = null;
                }

                objectList.RemoveAt(i);

                Pool.INSTANCE.Free(go);
            }
        }
    }

    public void initInterval()
    {
        alertInterval = 4; //切换状态后间隔的波次数;
    }

    /// <summary>
    /// Wave timer and alert cycle. Nothing happens until more than currentWaveInterval ticks have
    /// passed and the stage has at least one enemy type. Only the NORMAL branch resets
    /// waveIntervalCounter, so in every other alert state the switch runs on each call once the
    /// threshold is passed.
    /// </summary>
    public void updateWithAlert()
    {
        waveIntervalCounter++;

        timeCounter++;

        if (waveIntervalCounter > currentWaveInterval && stageFileData.enemyTypes.Count > 0)
        {

            switch (this.alertState)
            {

                case LevelAlertState.STATE_NORMAL:

                    // Wave size comes from the progress curve; setInterval then derives both spawn
                    // gaps from that size before createWave uses them.
                    float progress = getGameProgress();
                    float numberPercent = getNumberPercent(progress);
                    currentWaveEnemyNum = getCurrentEnemyNum(numberPercent);
                    setInterval(currentWaveEnemyNum);

                    createWave();


                    waveIntervalCounter = 0;

                    clearFinishedWave();
                    alertCounter++;

                    break;

                case LevelAlertState.STATE_SHORT_ALERT:

                    // Waits in short-alert until the alert UI has counted three alerts, then
                    // spawns the alert wave on the next qualifying tick.
                    if (SingletonMonoBehaviour<InGameRoot>.instance.alert.alertCount >= 3)
                    {
                        alertState = LevelAlertState.STATE_SHORT_ALERT_WAVE;
                    }

                    break;

                // Enters the short alert only once no active category-0 object remains in
                // objectList.
                case LevelAlertState.STATE_WAIT_ALL_ENEMY_DIE:
                    bool isExist = isZombieExist();
                    if (!isExist)
                    {
                        changeStateToShortAlertOrBot();
                    }

                    break;

                case LevelAlertState.STATE_SHORT_ALERT_WAVE:



                    progress = getGameProgress();
                    numberPercent = getNumberPercent(progress);
                    // Alert waves are never weaker than 70% of the curve; lower values are
                    // replaced by a random value in [0.7, 1.0].
                    if (numberPercent < 0.7f)
                    {
                        numberPercent = UnityEngine.Random.Range(0.7f, 1.0f);
                    }
                    currentWaveEnemyNum = getCurrentEnemyNum(numberPercent);
                    setInterval(currentWaveEnemyNum);

                    // The alert wave is 2.4 times the normal count, truncated, with a fixed
                    // 15-tick spawn gap; for example, 10 enemies gives (int)24.0 = 24.
                    createWaveDetail((int)(currentWaveEnemyNum * 2.4f), 15);

                    alertCounter = 0;
                    // After an alert wave, alertInterval becomes 4 and alertCounter restarts at 0.
                    initInterval();
                    clearFinishedWave();
                    alertState = LevelAlertState.STATE_WAIT_ALERT_WAVE_DIE;

                    break;

                case LevelAlertState.STATE_WAIT_ALERT_WAVE_DIE:

                    counter++;
                    // Checks wave and enemy state only once every 21 ticks to avoid scanning each
                    // frame; the counter restarts after every check, whether or not it succeeded.
                    if (counter > 20)
                    {
                        if (isAllWaveFinished() && !isZombieExist())
                        {//让这波怪死了后再刷新;
                            alertState = LevelAlertState.STATE_AFTER_WAIT_ALERT_WAVE_DIE;
                        }
                        counter = 0;
                    }
                    break;

                case LevelAlertState.STATE_AFTER_WAIT_ALERT_WAVE_DIE:
                    counter++;
                    if (counter >= 30)
                    {
                        // Setting the counter to exactly currentWaveInterval means the next call's
                        // increment makes it currentWaveInterval+1, which passes the threshold, so
                        // a NORMAL wave spawns right away.
                        waveIntervalCounter = currentWaveInterval;
                        alertState = LevelAlertState.STATE_NORMAL;
                        counter = 0;
                    }

                    break;

                default:
                    break;
            }

        }


    }

    public void changeStateToShortAlertOrBot()
    {
        alertState = LevelAlertState.STATE_SHORT_ALERT;
        // Shows the alert through the in-game alert UI; SHORT_ALERT then waits for its alertCount
        // to reach 3.
        SingletonMonoBehaviour<InGameRoot>.instance.alert.DoAlert(null, false);
    }

    /// <summary>
    /// Throttled form of isZombieExist: it rescans at most once every 0.5 s of game time and
    /// otherwise returns the cached result.
    /// </summary>
    public bool isZombieExistEffective()
    {
        if (Time.time - lastCheckExistTime > 0.5f)
        {
            lastCheckExistTime = Time.time;
            lastCheckResult = isZombieExist();
        }

        return lastCheckResult;
    }

    public bool isZombieExist()
    {
        bool isExist = false;
        int max = objectList.Count;
        for (int i = 0; i < max; i++)
        {
            if (objectList[i] != null)
            {
                // Only category-0 objects that are active in the hierarchy count; null entries and
                // deactivated objects are skipped.
                if (objectList[i].category == 0 && objectList[i].gameObject.activeInHierarchy)
                {
                    isExist = true;
                    break;
                }
            }
        }

        return isExist;
    }

    /// <summary>
    /// True when the wave list is empty, since there is nothing unfinished to find.
    /// </summary>
    public bool isAllWaveFinished()
    {
        int num = waves.Count;
        for (int i = 0; i < num; i++)
        {
            if (!waves[i].isFinished)
            {
                return false;
            }
        }
        return true;
    }


    public float getGameProgress()
    {

        // Progress repeats every baseWaveNum waves: with baseWaveNum 10 and currentWaveNum 13,
        // this gives 3/10 = 0.3. Integer modulo by a baseWaveNum of 0 throws
        // DivideByZeroException.
        float result = (currentWaveNum % stageFileData.baseWaveNum) / (stageFileData.baseWaveNum * 1.0f);

        if (result > 1f)
        {

            result = 1f;
        }

        return result;
    }

    public float getNumberPercent(float gamePercent)
    {
        // Sets the curve's lower sum to 0 before reading the higher sum for the given progress, so
        // the result depends only on gamePercent.
        stageFileData.enemyNumLine.setLowerSum(0);

        float res = stageFileData.enemyNumLine.getHigherSum(gamePercent);

        return res;

    }

    public int getCurrentEnemyNum(float numberPercent)
    {
        int currentWaveEnemyMaxNum = stageData.maxEnemyNumPerWave;
        if (StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_RANDOM_LINE)
        {
            // Random-line levels ignore the stage's per-wave maximum and use the first
            // level-information value plus 3 instead.
            currentWaveEnemyMaxNum = Constants.GetLevelInfomation()[0] + 3;
        }

        // The base maximum is capped at 15, but the percentage is applied after the cap, so values
        // above 1.0 (as in createWaveInCall) can still give more than 15.
        if (currentWaveEnemyMaxNum > 15)
        {
            currentWaveEnemyMaxNum = 15;
        }
        // Rounds half up: with a maximum of 12 and 0.7, 8.4 + 0.5 floors to 8. The result is at
        // least 1.
        int tmp = (int)Mathf.Floor(currentWaveEnemyMaxNum * numberPercent + 0.5f);
        if (tmp <= 0)
        {
            tmp = 1;
        }

        return tmp;
    }

    public void clearMultiImage()
    {

    }

    /// <summary>
    /// The clear is deferred: stopGlitter only sets isToClear, and the next call here runs
    /// clearMultiImage once and then lowers the flag.
    /// </summary>
    public void updateToStopGlitter()
    {
        if (isToClear)
        {
            clearMultiImage();
            isToClear = false;
        }
    }

    public void stopGlitter()
    {
        isToClear = true;
    }

    public void setInterval(int enemyNumber)
    {
        // The per-enemy gap is independent of wave size, while the gap between waves depends on
        // the enemy count just computed.
        this.currentEnemyCreateInterval = Constant.GetEnemyInterval();
        this.currentWaveInterval = Constant.GetWaveInterval(enemyNumber);
    }


    /// <summary>
    /// Spawns a normal curve-sized wave at once, without checking the wave timer or the alert
    /// state, and restarts the wave timer.
    /// </summary>
    public void createWaveDirectly()
    {
        float progress = 0;

        //获得关卡的进度
        progress = getGameProgress();

        /**
		 * 1 获得关卡进度，根据关卡进度从波次难度曲线中取得
		 * 
		 * **/

        float numberPercent = getNumberPercent(progress);

        /**
		 * 通过进度取得一波的人数
		 * 然后，根据进度和最大波人数计算真实出现的人数，直接决定是否生成新波次，根据进度取得难度结果
		 * */
        currentWaveEnemyNum = getCurrentEnemyNum(numberPercent);

        setInterval(currentWaveEnemyNum);

        createWave();
        waveIntervalCounter = 0;
        clearFinishedWave();

    }


    public void createWaveInCall()
    {

        // Call waves use a random percentage from 0.8 to 1.5: with a maximum of 15 and 1.5, 22.5 +
        // 0.5 floors to 23 enemies.
        currentWaveEnemyNum = getCurrentEnemyNum(UnityEngine.Random.Range(0.8f, 1.5f));

        setInterval(currentWaveEnemyNum);


        createWave();
        waveIntervalCounter = 0;
        clearFinishedWave();
    }

    /// <summary>
    /// Unlike createWave, it uses the given count and spawn gap as they are and skips the boss-mode
    /// reduction.
    /// </summary>
    public void createWaveDetail(int enemyNum, int enemyCreateInterval)
    {


        waveCounter++;
        Wave wave = GameInstance.INSTANCE.wavePool.GetFreeElement();

        // The wave is given the current wave number before the increment below, so a wave's number
        // is zero-based.
        wave.init(stageFileData.enemyTypes, enemyNum, enemyCreateInterval, currentWaveNum);

        add(wave);

        currentWaveNum++;
    }


    /**
	 * 刷新一波
	 * 
	 * */

    public void createWave()
    {


        waveCounter++;
        Wave wave = GameInstance.INSTANCE.wavePool.GetFreeElement();

        // Boss stages spawn 80% of the count, truncated, with a minimum of 1; for example, 7 gives
        // (int)5.6 = 5.
        if (stageData.mode == LevelMode.LEVEL_BOSS)
        {
            int tmpint = (int)(currentWaveEnemyNum * 0.8f);
            if (tmpint <= 0)
            {
                tmpint = 1;
            }
            wave.init(stageFileData.enemyTypes, tmpint, currentEnemyCreateInterval, currentWaveNum);
        }
        else
        {
            wave.init(stageFileData.enemyTypes, currentWaveEnemyNum, currentEnemyCreateInterval, currentWaveNum);
        }

        add(wave);

        currentWaveNum++;
    }


    /**
	 * 清除已完成的波次
	 * */

    public void clearFinishedWave()
    {
        wavesCopy.Clear();
        int num = waves.Count;
        for (int i = 0; i < num; i++)
        {
            Wave wave = waves[i];
            if (wave.isFinished == true)
            {
                GameInstance.INSTANCE.wavePool.FreeElement(wave);
            }
            else
            {
                wavesCopy.Add(wave);

            }
        }

        // waves is rebuilt from the buffer rather than edited in place, so no removal happens
        // while the first loop walks the list.
        waves.Clear();

        num = wavesCopy.Count;
        for (int i = 0; i < num; i++)
        {
            waves.Add(wavesCopy[i]);
        }

    }


    /**
	 * 波次刷新添加
	 * 
	 * */

    public void add(Wave wave)
    {

        waves.Add(wave);
    }


    public void Success()
    {
        // Unequipping and setting ExitGame happen even if the level has already ended; only the
        // rest below is guarded.
        SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.UnEquipAll();
        InGameRoot.state = InGameState.ExitGame;
        // Protects against a second ending: once the level is in STATE_DIE or STATE_SUCCESS,
        // neither Success nor Failed reruns its flow.
        if (state != LevelState.STATE_DIE && state != LevelState.STATE_SUCCESS)
        {

            if (stageData != null && stageData.mode == LevelMode.LEVEL_BOSS)
            {
                // The first-boss flag is saved only the first time, so later boss wins do not
                // write it again.
                if (!GameData.isFirstBossKilled)
                {
                    GameData.isFirstBossKilled = true;
                    GameData.saveBossKilled();
                }
            }

            GunData.UnloadBullet();
            Profile.UpdateWeapon();
            Profile.UpdateArmor();

            RuntimeProfile.isMissionComplete = true;

            ChangeState(LevelState.STATE_SUCCESS);

            SingletonMonoBehaviour<InGameRoot>.instance.levelManager.PauseSuceessOrEnd();
            // This callback runs when the success tween finishes: it tears down the pool root,
            // queues the next load task, and shows the loading talk.
            SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.successFail.ShowSuccess(delegate (UITweener tween)
            {
                // 获取
                GameObject poolNodeGo = GameObject.Find("PoolNode");

                UnityEngine.Object.Destroy(poolNodeGo);

                // Raises the semaphore on the first background entry before the current resources
                // are released.
                SingletonMonoBehaviour<InGameRoot>.instance.levelResourceLoader.bgList[0].semaphore++;

                SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.StartNextLoadTaskAddItem();
                SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.ReleaseCurrentResources();
                SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.StartNextLoadTask();


                //胜利过关对话
                SingletonMonoBehaviour<InGameRoot>.instance.loadingTalkManager.Show(CLoadingType.ShowCircle, StageDataManager.selectData.wordItem.endDescripWord,
                 null, delegate ()
                 {
                     // The loading talk stays up until the next controller task reports isLoad;
                     // then ActiveCurrent switches to it.
                     return SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.nextControllTask.isLoad;
                 }, delegate ()
                 {
                     SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.ActiveCurrent();
                 }, false);

                counter = 0;
                SingletonMonoBehaviour<InGameRoot>.instance.levelManager.DoPause();
                SingletonMonoBehaviour<InGameRoot>.instance.levelManager.gameObject.SetActive(false);
                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.gameObject.SetActive(false);
            });
        }
    }

    public void showSuccessText()
    {
    }

    public void Failed()
    {
        InGameRoot.state = InGameState.ExitGame;
        // Uses the same one-ending guard as Success; ExitGame is set above it unconditionally.
        if (state != LevelState.STATE_DIE && state != LevelState.STATE_SUCCESS)
        {
            dieFromWhat = DieFromWhat.DIE_FROM_FAILED;
            ChangeState(LevelState.STATE_DIE);

            RuntimeProfile.isMissionComplete = false;

            SingletonMonoBehaviour<InGameRoot>.instance.levelManager.PauseSuceessOrEnd();
            // Teardown waits for the failure tween; the pause right after this call takes effect
            // immediately, before the tween finishes.
            SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.successFail.ShowFailed(delegate (UITweener tween)
            {

                GunData.UnloadBullet();
                Profile.UpdateWeapon();
                Profile.UpdateArmor();

                SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.gameObject.SetActive(false);
                SingletonMonoBehaviour<InGameRoot>.instance.gunCamera.gameObject.SetActive(false);
                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.gameObject.SetActive(false);
                SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.gameObject.SetActive(false);

                GameObject poolNodeGo = GameObject.Find("PoolNode");

                UnityEngine.Object.Destroy(poolNodeGo);

                LanrinixResourceManager.DoReleaseAll();
                SingletonMonoBehaviour<InGameRoot>.instance.levelManager.gameObject.SetActive(false);
                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.gameObject.SetActive(false);
                SingletonMonoBehaviour<InGameRoot>.instance.levelManager.DoPause();
                SingletonMonoBehaviour<InGameRoot>.instance.levelManager.gameObject.SetActive(false);
                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.gameObject.SetActive(false);

                // The end-talk and mercenary-unlock controllers are removed before the next load
                // task starts, so a failed run does not go through them.
                SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.RemoveController(typeof(EndTalkControllItem));
                SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.RemoveController(typeof(UnLockMercenaryControllItem));

                SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.StartNextLoadTaskAddItem();
                SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.ReleaseCurrentResources();
                SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.StartNextLoadTask();


                SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.ActiveCurrent();
            });

            SingletonMonoBehaviour<InGameRoot>.instance.levelManager.DoPause();
        }
    }

    public void showFailText()
    {
    }

    /// <summary>
    /// Counts category-0 objects not in updater state 2, whether active or not. Each category-0
    /// entry must be an AbsEnemy with a non-null enemyUpdater, or the cast or the access fails.
    /// </summary>
    public int getAliveZombieNumber()
    {
        int objectNum = objectList.Count;
        int zombieNum = 0;
        for (int i = 0; i < objectNum; i++)
        {
            AbsGameObject item = objectList[i];
            if (item.category == 0)
            {
                AbsEnemy enemy = item as AbsEnemy;

                if (enemy.enemyUpdater.state != 2)
                {
                    zombieNum++;
                }
            }
        }

        return zombieNum;
    }

    /// <summary>
    /// Clears the lists without returning their objects or waves to the pools, and resets the wave
    /// counters, the alert state and the mission statistics.
    /// </summary>
    public virtual void ResetLevel()
    {
        isShowFailedDialog = true;
        objectList.Clear();
        waves.Clear();
        wavesCopy.Clear();
        currentWaveNum = 0;
        RuntimeProfile.isMissionComplete = false;
        timeCounter = 0;
        RuntimeProfile.missionBossKill = 0;
        RuntimeProfile.missionEnemyKill = 0;
        RuntimeProfile.missionHeadShot = 0;
        RuntimeProfile.missionCrits = 0;
        alertState = LevelAlertState.STATE_NORMAL;
        waveIntervalCounter = 0;
        currentWaveInterval = 0;
    }

    /// <summary>
    /// Regular enemies drop to 0 hp; bosses lose a tenth of their original hp per call. Enemies in
    /// updater state 2 are skipped.
    /// </summary>
    public void killAllEnemy(bool isPlayerCause)
    {
        int max = objectList.Count;
        for (int i = 0; i < max; i++)
        {
            AbsGameObject item = objectList[i];
            if (item.category == 0)
            {
                AbsEnemy enemy = item as AbsEnemy;

                if (enemy.enemyUpdater.state != 2)
                {
                    if (!enemy.isBoss)
                    {
                        enemy.hp = 0;
                        enemy.lastDamageFromUser = isPlayerCause;
                    }
                    else
                    {
                        enemy.hp -= enemy.origanlHp / 10f; // BOSS 减少10%血量
                        enemy.lastDamageFromUser = isPlayerCause;
                    }
                }
            }
            else if (item.category == 1)
            {
                ThrowObject obj = item as ThrowObject;
                // Throw objects take a fixed 100 damage, whatever isPlayerCause is.
                obj.cutHp(100, true, DamageType.BulletShoot);
            }
        }
    }

    /// <summary>
    /// The filter returns a multiplier for each object; only objects with a positive value are hit.
    /// For example, hp 50 with factor 0.5 cuts 25 from an enemy.
    /// </summary>
    public void CutSpecifyEnemyHp(float hp, AbsGameObjectFilter fiter, DamageType damageType)
    {
        int max = objectList.Count;
        for (int i = 0; i < max; i++)
        {
            AbsGameObject item = objectList[i];

            float factory = fiter(item);

            if (factory > 0)
            {

                if (item.category == 0)
                {
                    AbsEnemy enemy = item as AbsEnemy;

                    // Enemies whose updater is in state 122, or in state 2 below, take no damage.
                    if (enemy.enemyUpdater.state == 122)
                    {
                        continue;
                    }

                    if (enemy.enemyUpdater.state != 2)
                    {
                        if (!enemy.isBoss)
                        {
                            enemy.cutHp(hp * factory, true, damageType);
                            enemy.lastDamageFromUser = true;
                        }
                        else
                        {
                            enemy.cutHp(hp * factory, true, damageType);
                            enemy.lastDamageFromUser = true;
                        }
                    }
                }
                else if (item.category == 1)
                {
                    ThrowObject obj = item as ThrowObject;
                    // Throw objects take the unscaled hp, not hp times the filter factor.
                    obj.cutHp(hp, true, damageType);
                }
            }
        }
    }

    /// <summary>
    /// Only stores the new state; the effects of each state happen on later LevelUpdate ticks.
    /// </summary>
    public void ChangeState(LevelState newState)
    {
        state = newState;

    }

    /// <summary>
    /// Formats seconds as minutes:seconds, with each part padded to at least two digits: 125 gives
    /// "02:05", and 6000 gives "100:00".
    /// </summary>
    public string convertSeconds2Minutes(int seconds)
    {
        string time = string.Empty;
        int minutes = seconds / MINUTE;
        int surplusSencod = seconds % MINUTE;

        if (minutes < 10)
        {
            time += '0';
        }
        time += string.Empty + minutes;

        time += ":";
        if (surplusSencod < 10)
        {
            time += "0";
        }
        time += string.Empty + surplusSencod;

        return time;
    }


}
