/*
 * Describes stages and their spawn data, and runs a survival level and a wandering sprite.
 * StageData takes its gameplay fields from word items through Set, or from Constant through
 * setBaseData. It saves them to PlayerPrefs under per-slot keys and, for bonus stages, counts down
 * a fixed lifetime. StageFileData is filled from StageFileJsonData; its EnemyItems and their
 * behaviour DivisionLines turn wave progress into cumulative weights. Wave recomputes those
 * weights before every spawn and hands them to two shared RandomArrayGen instances. SurvivalLevel
 * ends a stage once enough whole seconds pass, and WormController tweens its object between random
 * nearby points.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One stage slot, identified by mapLocation. ToDB does not write wordItem, so after a FromDB round
/// trip it stays null and every Contain check returns false until Set runs again.
/// </summary>
public class StageData
{
    public StageData()
    {
    }

    /// <summary>
    /// mapLocation must be set before FromDB, because FromDB builds its PlayerPrefs keys from it.
    /// If the slot is not stored as in use, every other field keeps its default.
    /// </summary>
    public StageData(int i)
    {
        this.mapLocation = i;
        this.FromDB();
    }
   
    public LevelMode mode;

    public MapType mapType;

    public string fileIndex;

    public int comboHard;

    public int mapLocation;

    public int cashReward;

    public int goldReward;

    public int xpReward;

    public int maxEnemyNumPerWave;

    public EnemyType bossType;

    public int killNumber;

    public int surviveTime;

    public int mistLevel;

    public bool isClicked;

    public bool isInUse;

    public bool isWhiteStage;

    /// <summary>
    /// The one-item Set writes only this field; the two-item Set writes the shown item's index here
    /// and the used item's index into missionIndexString1.
    /// </summary>
    public string missionIndexString = string.Empty;

    public string missionIndexString1 = string.Empty;

    public LevelLineType levelLineType;

    /// <summary>
    /// Real-time stamp of the last Check pass, which limits the countdown work to once per second.
    /// </summary>
    public float lastTime;

    /// <summary>
    /// Creation time in whole seconds of DateTime ticks (Ticks / 10,000,000), the same unit Check
    /// uses. Only bonusCreateSecondString is persisted, and FromDB parses it back into this field.
    /// </summary>
    public long bonusCreateSecond;

    public string bonusCreateSecondString = string.Empty;

    public string bonusTimeString;

    public bool isBonusFinished;

    public GameWordItem wordItem;

    public int index;

    /// <summary>
    /// Lifetime of a bonus stage in seconds: 900 is 15 minutes.
    /// </summary>
    private static long bonusExistTime = 900L;
 
    /// <summary>
    /// Unlike the other Contain checks, this one does not trim, so loading text made only of spaces
    /// still counts as present.
    /// </summary>
    public bool ContainLoadingWord()
    {
        if (this.wordItem != null && this.wordItem.loadingWord != string.Empty)
        {
            return true;
        }
        return false;
    } 

    /// <summary>
    /// This and the following Contain checks trim the text first, so text made only of whitespace
    /// counts as absent.
    /// </summary>
    public bool ContainPreword()
    {
        if (this.wordItem != null && !this.wordItem.preWord.Trim().Equals(string.Empty))
        {
            return true;
        }
        return false;
    } 

    public bool ContainEndDescripWord()
    {
        if (this.wordItem != null && !this.wordItem.endDescripWord.Trim().Equals(string.Empty))
        {
            return true;
        }
        return false;
    }

    public bool ContainEndword()
    {
        if (this.wordItem != null && !this.wordItem.endWord.Trim().Equals(string.Empty))
        {
            return true;
        }
        return false;
    }

    public bool ContainEndDescripWord1()
    {
        if (this.wordItem != null && !this.wordItem.endDescripWord1.Trim().Equals(string.Empty))
        {
            return true;
        }
        return false;
    } 
    
    public bool ContainCinematicsWord()
    {
        if (this.wordItem != null && !this.wordItem.cinematicsWord.Trim().Equals(string.Empty))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds a fresh word item rather than sharing either argument. The description comes from
    /// itemShow and the gameplay values from itemUse. Cash is cut to 80% and truncated (333 gives
    /// 266), xp is fixed at 180, gold is 0, and there are no end words or cinema. levelLineType is
    /// not changed.
    /// </summary>
    public void Set(GameWordItem itemShow, GameWordItem itemUse)
    {
        this.missionIndexString = itemShow.missionIndex;
        this.missionIndexString1 = itemUse.missionIndex;
        GameWordItem gameWordItem = new GameWordItem();
        gameWordItem.missionName = itemUse.missionName;
        gameWordItem.bossType = itemUse.bossType;
        gameWordItem.cashReward = (int)(itemUse.cashReward * 0.8f);
        gameWordItem.cinemaExistType = CinemaExistType.NoCinema;
        gameWordItem.description = itemShow.description;
        gameWordItem.endDescripWord = string.Empty;
        gameWordItem.endDescripWord1 = string.Empty;
        gameWordItem.endWord = string.Empty;
        gameWordItem.goldReward = 0;
        gameWordItem.killEnemy = itemUse.killEnemy;
        gameWordItem.levelMode = itemUse.levelMode;
        gameWordItem.loadingWord = itemUse.loadingWord; 
        gameWordItem.mapType = itemUse.mapType;
        gameWordItem.surviveTime = itemUse.surviveTime;
        gameWordItem.xpReward = 180;
        this.wordItem = gameWordItem;
        // The level file name comes from the used item's index, so "2-5" becomes "line_2_5".
        string levelFile = this.missionIndexString1.Replace('-', '_');
        levelFile = "line_" + levelFile;
        this.fileIndex = levelFile;
        this.mode = (LevelMode)this.wordItem.levelMode;
        this.killNumber = this.wordItem.killEnemy;
        this.surviveTime = this.wordItem.surviveTime;
        this.bossType = (EnemyType)this.wordItem.bossType;
        this.mapType = this.wordItem.mapType;
        this.cashReward = this.wordItem.cashReward;
        this.xpReward = this.wordItem.xpReward;
        this.goldReward = this.wordItem.goldReward;
    }

    /// <summary>
    /// The outcome depends on levelLineType as set before the call, so a bonus slot must be marked
    /// before Set is called.
    /// </summary>
    public void Set(GameWordItem item)
    {
        this.missionIndexString = item.missionIndex;
        this.wordItem = item;
        // Bonus stages always load "line_1" in boss mode. Their rewards, kill count and map stay
        // as they were.
        if (this.levelLineType == LevelLineType.LEVEL_BONUS_LINE)
        {
            this.mode = LevelMode.LEVEL_BOSS;
            this.fileIndex = "line_1";
        }
        else if (item.storyType == LevelLineType.LEVEL_MAIN_LINE || item.storyType == LevelLineType.LEVEL_BRANCH_LINE)
        {
            // Only main and branch line items copy their gameplay fields. For any other story type
            // only the mission index and wordItem change.
            this.levelLineType = item.storyType;
            string levelFile = item.missionIndex.Replace('-', '_');
            levelFile = "line_" + levelFile;
            this.fileIndex = levelFile;
            this.mode = (LevelMode)item.levelMode;
            this.killNumber = item.killEnemy;
            this.surviveTime = item.surviveTime;
            this.bossType = (EnemyType)item.bossType;
            this.mapType = item.mapType;
            this.cashReward = item.cashReward;
            this.xpReward = item.xpReward;
            this.goldReward = item.goldReward;
        }
    }

    /// <summary>
    /// Keys are "stage" plus mapLocation plus the field name, so slot 3 stores its mode under
    /// "stage3mode".
    /// </summary>
    public void ToDB()
    {
        string key = "stage" + this.mapLocation;
        if (this.isInUse)
        {
            PlayerPrefs.SetInt(key + "mode", (int)this.mode);
            PlayerPrefs.SetInt(key + "mapType", (int)this.mapType);
            PlayerPrefs.SetString(key + "fileIndex", this.fileIndex);
            PlayerPrefs.SetInt(key + "comboHard", this.comboHard);
            PlayerPrefs.SetInt(key + "mapLocation", this.mapLocation);
            PlayerPrefs.SetInt(key + "cashReward", this.cashReward); 
            PlayerPrefs.SetInt(key + "goldReward", this.goldReward);
            PlayerPrefs.SetInt(key + "xpReward", this.xpReward);
            PlayerPrefs.SetInt(key + "maxEnemyNumPerWave", this.maxEnemyNumPerWave);
            PlayerPrefs.SetInt(key + "bossType", (int)this.bossType);
            PlayerPrefs.SetInt(key + "killNumber", this.killNumber);
            PlayerPrefs.SetInt(key + "surviveTime", this.surviveTime);
            PlayerPrefs.SetInt(key + "mistLevel", this.mistLevel);
            PlayerPrefs.SetInt(key + "isClicked", (!this.isClicked) ? 0 : 1);
            PlayerPrefs.SetInt(key + "isInUse", (!this.isInUse) ? 0 : 1);
            // This key holds levelLineType, and FromDB reads it back under the same name.
            PlayerPrefs.SetInt(key + "levelEvtabexType", (int)this.levelLineType);
            PlayerPrefs.SetString(key + "MissionIndex", this.missionIndexString);
            PlayerPrefs.SetString(key + "MissionIndex1", this.missionIndexString1);
            PlayerPrefs.SetString(key + "bonusCreateSecondString", this.bonusCreateSecondString);
            PlayerPrefs.SetInt(key + "isWhiteStage", (!this.isWhiteStage) ? 0 : 1);
        }
        else
        {
            // A slot that is not in use rewrites only its flag. Its older keys remain in
            // PlayerPrefs, but FromDB stops reading as soon as it sees the flag off.
            PlayerPrefs.SetInt(key + "isInUse", (!this.isInUse) ? 0 : 1);
        }
    }

    /// <summary>
    /// Fields missing from PlayerPrefs fall back to the defaults passed here, such as mode 1 and
    /// bossType 9.
    /// </summary>
    public void FromDB()
    {
        string key = "stage" + this.mapLocation;
        this.isInUse = (PlayerPrefs.GetInt(key + "isInUse", 0) != 0);
        if (!this.isInUse)
        {
            return;
        }
        this.mode = (LevelMode)PlayerPrefs.GetInt(key + "mode", 1);
        this.mapType = (MapType)PlayerPrefs.GetInt(key + "mapType", 0);
        this.fileIndex = PlayerPrefs.GetString(key + "fileIndex", "1");
        this.comboHard = PlayerPrefs.GetInt(key + "comboHard", 0);
        this.cashReward = PlayerPrefs.GetInt(key + "cashReward", 0);
        this.goldReward = PlayerPrefs.GetInt(key + "goldReward", 0);
        this.xpReward = PlayerPrefs.GetInt(key + "xpReward", 0);
        this.maxEnemyNumPerWave = PlayerPrefs.GetInt(key + "maxEnemyNumPerWave", 0);
        this.bossType = (EnemyType)PlayerPrefs.GetInt(key + "bossType", 9);
        this.killNumber = PlayerPrefs.GetInt(key + "killNumber", 0);
        this.surviveTime = PlayerPrefs.GetInt(key + "surviveTime", 0);
        this.mistLevel = PlayerPrefs.GetInt(key + "mistLevel", 0);
        this.isClicked = (PlayerPrefs.GetInt(key + "isClicked", 0) != 0);
        this.isWhiteStage = (PlayerPrefs.GetInt(key + "isWhiteStage", 0) != 0);
        this.levelLineType = (LevelLineType)PlayerPrefs.GetInt(key + "levelEvtabexType", 0);
        this.missionIndexString = PlayerPrefs.GetString(key + "MissionIndex", "1");
        this.missionIndexString1 = PlayerPrefs.GetString(key + "MissionIndex1", "1");
        this.bonusCreateSecondString = PlayerPrefs.GetString(key + "bonusCreateSecondString", "0");
        // The stored default "0" yields a creation second of 0. An empty string skips parsing and
        // leaves bonusCreateSecond as it was.
        if (!this.bonusCreateSecondString.Equals(string.Empty))
        {
            this.bonusCreateSecond = long.Parse(this.bonusCreateSecondString);
        }
    }

    /// <summary>
    /// Fills the gameplay fields from Constant and marks the slot in use, so a later ToDB writes
    /// every field. Mode, fileIndex, goldReward and comboHard are left untouched.
    /// </summary>
    public void setBaseData()
    {
        this.maxEnemyNumPerWave = Constant.GetWaveMaxEnemyNumber();
        this.bossType = Constant.GetBossType();
        this.mapType = Constant.GetMapType();
        this.cashReward = Constant.GetStageCashReward();
        this.xpReward = Constant.GetStageXpReward();
        this.killNumber = Constant.GetStageKillNumber();
        this.surviveTime = Constant.GetStageSurviveTime();
        this.mistLevel = (int)Constant.GetMistLevel();
        this.isInUse = true;
    }

    /// <summary>
    /// Meant to be called repeatedly, for example every frame. Only bonus-line stages do any work,
    /// and at most once per real second. finishedAction runs when the stage expires; updateAction
    /// receives the new mm:ss text otherwise.
    /// </summary>
    public void Check(Action finishedAction, Action<string> updateAction)
    {
        if (this.levelLineType == LevelLineType.LEVEL_BONUS_LINE && Time.realtimeSinceStartup - this.lastTime > 1f)
        {
            this.lastTime = Time.realtimeSinceStartup;
            this.isBonusFinished = false;
            DateTime now = DateTime.Now;
            // Converts ticks (100 ns each) to whole seconds so the value matches
            // bonusCreateSecond.
            long nowSecond = now.Ticks / 10000000L;
            // For example, a stage created 125 seconds ago has 900 - 125 = 775 seconds left.
            long leftTime = StageData.bonusExistTime - (nowSecond - this.bonusCreateSecond);
            if (leftTime <= 0L)
            {
                // On expiry the stage removes itself through StageDataManager and saves the
                // remaining stages before notifying the caller.
                this.isBonusFinished = true;
                this.bonusTimeString = string.Empty;
                StageDataManager.RemoveStage(this);
                StageDataManager.SaveStageData();
                if (finishedAction != null)
                {
                    finishedAction();
                }
            }
            else if (leftTime < 0L)
            {
                this.isBonusFinished = true;
                this.bonusTimeString = string.Empty;
            }
            else
            {
                this.bonusTimeString = string.Empty;
                // 775 seconds gives minute 12 and second 55, so the text is "12:55". Minutes are
                // not capped, and a fresh stage shows "15:00".
                int leftSeconds = (int)leftTime;
                int second = leftSeconds % 60;
                int minute = leftSeconds / 60;
                this.bonusTimeString = this.NumToString(minute) + ":" + this.NumToString(second);
                if (updateAction != null)
                {
                    updateAction(this.bonusTimeString);
                }
            }
        }
    }

    /// <summary>
    /// Pads values below 10 with one leading zero, so 5 becomes "05" and 12 stays "12".
    /// </summary>
    private string NumToString(int num)
    {
        if (num < 10)
        {
            return "0" + num;
        }
        return string.Empty + num;
    }

    /// <summary>
    /// Builds a one-line description of the stage, used for logging.
    /// </summary>
    public string toTheString()
    {
        return string.Concat(new object[] { "mapLocation ", this.mapLocation, "mode: ", this.mode, ",fileIndex ", this.fileIndex, ",killNum:", this.killNumber, ",surviveTime:", this.surviveTime, ",boss:", this.bossType, ",mapType:", this.mapType });
    }
} 

/// <summary>
/// Spawn settings for one stage file: the wave cycle length, the enemy count curve, a per-wave cap
/// and the weighted enemy entries.
/// </summary>
public class StageFileData
{
    public StageFileData()
    {
        this.enemyTypes = new List<EnemyItem>();
        this.enemyNumLine = new DivisionLine();
    }

    /// <summary>
    /// Appends to enemyTypes, so calling it twice on one object duplicates the enemy list.
    /// </summary>
    public void fromJsonData(StageFileJsonData sfjd)
    {
        this.baseWaveNum = sfjd.BWN;
        this.enemyNumLine.fromJsonData(sfjd.WENL);
        this.maxWaveEnemyNum = sfjd.MAWEN;
        int ea = sfjd.EA.Length;
        for (int i = 0; i < ea; i++)
        {
            EnemyItem enemyItem = new EnemyItem();
            enemyItem.fromJsonData(sfjd.EA[i]);
            this.enemyTypes.Add(enemyItem);
        }
    }

    /// <summary>
    /// Wave.calculateProper uses this as the cycle length when it turns a wave index into progress.
    /// </summary>
    public int baseWaveNum;

    public List<EnemyItem> enemyTypes;

    public DivisionLine enemyNumLine;

    public int maxWaveEnemyNum;
}

/// <summary>
/// JSON shape of a stage file: BWN maps to baseWaveNum, EA to the enemy entries, WENL to
/// enemyNumLine and MAWEN to maxWaveEnemyNum.
/// </summary>
public class StageFileJsonData
{
    public int BWN;

    public EnemyItemJson[] EA;

    public DivisionLineJson WENL;

    public int MAWEN;
}
  
/// <summary>
/// One spawnable enemy kind. Its random-pick weight bounds are delegated to enemyProperLine, and
/// behaviours holds one DivisionLine per behaviour option.
/// </summary>
public class EnemyItem : RandomGenInterface
{
    public EnemyItem()
    {
        this.behaviours = new List<DivisionLine>();
        this.enemyProperLine = new DivisionLine();
    }

    public float getHigherSum(float progress)
    {
        return this.enemyProperLine.getHigherSum(progress);
    }

    public int getType()
    {
        return (int)this.type;
    }

    public void setLowerSum(float percent)
    {
        this.enemyProperLine.setLowerSum(percent);
    }

    public float getLowerSum()
    {
        return this.enemyProperLine.getLowerSum();
    }

    public float getHigherSum()
    {
        return this.enemyProperLine.getHigherSum();
    }

    /// <summary>
    /// EN becomes name, each BS entry becomes a behaviour line, EPL becomes the weight line, and
    /// the integer ET becomes the enemy type.
    /// </summary>
    public void fromJsonData(EnemyItemJson enemyItemJson)
    {
        this.name = enemyItemJson.EN;
        int bs = enemyItemJson.BS.Length;
        for (int i = 0; i < bs; i++)
        {
            DivisionLine divisionLine = new DivisionLine();
            divisionLine.fromJsonData(enemyItemJson.BS[i]);
            this.behaviours.Add(divisionLine);
        }
        this.enemyProperLine.fromJsonData(enemyItemJson.EPL);
        this.type = (EnemyType)enemyItemJson.ET;
    }
 
    public string name;

    public List<DivisionLine> behaviours;

    public EnemyType type;

    public DivisionLine enemyProperLine;
}

public class EnemyItemJson
{
    public string EN;

    public DivisionLineJson[] BS;

    public int ET;

    public DivisionLineJson EPL;
}

/// <summary>
/// A piecewise-linear curve over progress. It also holds the lower and upper bounds that a weighted
/// random pick reads through RandomGenInterface.
/// </summary>
public class DivisionLine : RandomGenInterface
{
    public DivisionLine()
    {
        this.points = new List<CPoint>();
    }

    /// <summary>
    /// Evaluates the curve at this progress and caches the result, which the no-argument overload
    /// later returns.
    /// </summary>
    public float getHigherSum(float progress)
    {
        this.higherSum = (float)this.getY(progress);
        return this.higherSum;
    }

    public int getType()
    {
        return this.lineType;
    }

    public void setLowerSum(float percent)
    {
        this.lowerSum = percent;
    }

    public float getLowerSum()
    {
        return this.lowerSum;
    }

    /// <summary>
    /// Returns the last cached value, which is 0 until the progress overload has run.
    /// </summary>
    public float getHigherSum()
    {
        return this.higherSum;
    }

    public void fromJsonData(DivisionLineJson data)
    {
        this.lineType = data.LT;
        this.lineName = data.LN;
        int lps = data.LPS.Length;
        for (int i = 0; i < lps; i++)
        {
            // The CPoint objects are added by reference, so the line shares them with the JSON
            // data.
            this.points.Add(data.LPS[i]);
        }
    }

    /// <summary>
    /// Expects points sorted by ascending PX. It finds the first point with PX &gt;= percentX and
    /// interpolates from the point before it; if the first point already matches, its PY is
    /// returned unchanged.
    /// </summary>
    public double getY(float percentX)
    {
        int index = 0;
        for (int i = 0; i < this.points.Count; i++)
        {
            if (this.points[i].PX >= percentX)
            {
                index = i;
                break;
            }
        }
        if (index == 0)
        {
            return this.points[0].PY;
        }
        CPoint cpoint = this.points[index - 1];
        CPoint cpoint2 = this.points[index];
        double py = cpoint.PY;
        double px = cpoint.PX;
        double py2 = cpoint2.PY;
        double px2 = cpoint2.PX;
        // With points (0,10) and (0.5,30), percentX 0.25 gives 10 + 20 * 0.25 / 0.5 = 20.
        return py + (py2 - py) * (percentX - px) / (px2 - px);
    }

    public int lineType;

    public List<CPoint> points;

    public string lineName;
     
    public float lowerSum;  

    public float higherSum;  
}

public class DivisionLineJson
{
    public int LT;

    public CPoint[] LPS;

    public string LN;
}

public class CPoint
{
    public double PX;

    public double PY;
}
     
/// <summary>
/// A level that is won by staying alive for stageData.surviveTime seconds.
/// </summary>
public class SurvivalLevel : BaseLevel
{
    public SurvivalLevel()
    {
        this.type = LevelMode.LEVEL_SURVIVE;
    }

    /// <summary>
    /// The alert update runs every frame, but the timer logic runs only when at least one second of
    /// game time has passed since preTime.
    /// </summary>
    public override void normalUpdate()
    {
        this.updateWithAlert();
        if (Time.time - this.preTime >= 1f)
        {
            // Whole seconds since ResetLevel set startTime. Success is called on each one-second
            // tick once this reaches surviveTime.
            this.liveTime = (int)(Time.time - this.startTime);
            this.preTime = Time.time;
            if (this.liveTime >= this.stageData.surviveTime)
            {
                this.Success();
            }
            this.setInfo();
        }
    }

    public override void onLoadEnd()
    {
    }

    /// <summary>
    /// Shows the remaining time, clamped at 0. In the last 10 seconds both time labels restart
    /// their scale and colour tweens on every tick, so they pulse once per second.
    /// </summary>
    public override void setInfo()
    {
        int leftTime = this.stageData.surviveTime - this.liveTime;
        if (leftTime <= 0)
        {
            leftTime = 0;
        }
        string surviveTime = this.convertSeconds2Minutes(leftTime);
        if (leftTime <= 10)
        {
            InGameRoot.instance.inGameUI.topbar.tweenTimeScale[0].ResetFactor();
            InGameRoot.instance.inGameUI.topbar.tweenTimeScale[0].ResetStart();
            InGameRoot.instance.inGameUI.topbar.tweenTimeScale[0].Play(true);
            InGameRoot.instance.inGameUI.topbar.tweenTimeColor[0].ResetFactor();
            InGameRoot.instance.inGameUI.topbar.tweenTimeColor[0].ResetStart();
            InGameRoot.instance.inGameUI.topbar.tweenTimeColor[0].Play(true);
            InGameRoot.instance.inGameUI.topbar.tweenTimeScale[1].ResetFactor();
            InGameRoot.instance.inGameUI.topbar.tweenTimeScale[1].ResetStart();
            InGameRoot.instance.inGameUI.topbar.tweenTimeScale[1].Play(true);
            InGameRoot.instance.inGameUI.topbar.tweenTimeColor[1].ResetFactor();
            InGameRoot.instance.inGameUI.topbar.tweenTimeColor[1].ResetStart();
            InGameRoot.instance.inGameUI.topbar.tweenTimeColor[1].Play(true);
            InGameRoot.instance.inGameUI.topbar.SetTime(surviveTime);
        }
        else
        {
            InGameRoot.instance.inGameUI.topbar.SetTime(surviveTime);
            InGameRoot.instance.inGameUI.topbar.SetTime(surviveTime);
        }
    }

    /// <summary>
    /// startTime is set after the base reset, so the clock starts from this call.
    /// </summary>
    public override void ResetLevel()
    {
        base.ResetLevel();
        this.startTime = Time.time;
    }

    public float startTime;

    private float preTime;
}

/// <summary>
/// Spawns one wave's enemies one at a time, a fixed number of updates apart, picking each enemy and
/// behaviour by weights that depend on the wave's position in the cycle.
/// </summary>
public class Wave
{
    /// <summary>
    /// The two pickers are static, so they are created once and shared by every Wave.
    /// behaviourIndexGen is only created together with enemyIndexGen.
    /// </summary>
    public Wave()
    {
        if (Wave.enemyIndexGen == null)
        {
            Wave.enemyIndexGen = new RandomArrayGen<EnemyItem>();
            Wave.behaviourIndexGen = new RandomArrayGen<DivisionLine>();
        }
    }

    public void init(List<EnemyItem> list, int waveEnemyNum, int enemyInterval, int waveIndex)
    {
        this.waveEnemyNum = waveEnemyNum;
        this.waveEnemyInterval = enemyInterval;
        this.enemyTypes = list;
        this.createdEnemyNum = 0;
        this.createCounter = 0;
        this.isFinished = false;
        // Presetting the counter to the interval makes the first WaveUpdate spawn at once.
        this.createCounter = this.waveEnemyInterval;
        this.waveIndex = waveIndex;
    }

    /// <summary>
    /// With interval 3, calls 1, 4, 7 and so on spawn an enemy. The update after the last spawn
    /// marks the wave finished, and with waveEnemyNum 0 the first call finishes it.
    /// </summary>
    public void WaveUpdate()
    {
        if (!this.isFinished)
        {
            if (this.createdEnemyNum < this.waveEnemyNum)
            {
                this.createCounter++;
                if (this.createCounter >= this.waveEnemyInterval)
                {
                    this.CreateEnemy();
                    this.createCounter = 0;
                }
            }
            else
            {
                this.finishWave();
            }
        }
    }

    public void finishWave()
    {
        this.isFinished = true;
    }

    /// <summary>
    /// Takes a pooled instance keyed by the enemy type. It is returned inactive until the caller
    /// activates it.
    /// </summary>
    public GameObject CreateEnemy(EnemyType type)
    {
        string uniKey = Constant.getEnemyUniKey(type);
        return Pool.INSTANCE.GetItem(uniKey);
    }

    public GameObject CreateEnemy()
    {
        GameObject gameObject = null;
        // Weights must be refreshed for the current wave before reset, because the shared picker
        // reads the bounds stored on each item.
        this.calculateProper(this.enemyTypes);
        Wave.enemyIndexGen.reset(this.enemyTypes);
        EnemyType enemyType = (EnemyType)Wave.enemyIndexGen.generate();
        int behaviourType = 1;
        // createPosition selects the entry whose behaviour list is used, so the behaviour always
        // belongs to the chosen enemy entry.
        int createPosition = Wave.enemyIndexGen.createPosition;
        EnemyItem enemyItem = this.enemyTypes[createPosition];
        this.calculateProper(enemyItem.behaviours);
        Wave.behaviourIndexGen.reset(enemyItem.behaviours);
        behaviourType = Wave.behaviourIndexGen.generate();
        gameObject = this.CreateEnemy(enemyType);
        // The pooled object must carry an AbsEnemy component. Its behaviour is set before
        // activation, and it is then registered with the current level.
        AbsEnemy absEnemy = (AbsEnemy)gameObject.GetComponent(typeof(AbsEnemy));
        absEnemy.behaviourType = behaviourType;
        absEnemy.getInitInfoOnce();
        absEnemy.setBehaviour(behaviourType);
        absEnemy.isFlip = true;
        // Enemies are flipped to face the other way, and the health bar is turned with them.
        absEnemy.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        absEnemy.bar.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        this.createdEnemyNum++;
        gameObject.SetActive(true);
        InGameRoot.instance.levelManager.currentLevel.addObject(absEnemy);
        // About 80% of spawns play a sound.
        if (UnityEngine.Random.Range(0f, 1f) < 0.8f)
        {
            GameAudioAssist.PlayZombieAccur(absEnemy);
        }
        return gameObject;
    }

    /// <summary>
    /// With baseWaveNum 5, wave 7 gives 7 % 5 = 2, so progress is 2 / 5 = 0.4. Each entry's lower
    /// bound is the previous entry's curve value at that progress, and the first entry starts at 0.
    /// </summary>
    public void calculateProper(List<EnemyItem> list)
    {
        float progress = this.waveIndex % InGameRoot.instance.levelManager.currentLevel.stageFileData.baseWaveNum / ((float)InGameRoot.instance.levelManager.currentLevel.stageFileData.baseWaveNum * 1f);
        if (progress > 1f)
        {
            progress = 1f;
        }
        int count = list.Count;
        float lowerSum = 0f;
        for (int i = 0; i < count; i++)
        {
            list[i].setLowerSum(lowerSum);
            lowerSum = list[i].getHigherSum(progress);
        }
    }

    /// <summary>
    /// The same weighting as the enemy overload, applied to behaviour lines.
    /// </summary>
    public void calculateProper(List<DivisionLine> list)
    {
        float progress = this.waveIndex % InGameRoot.instance.levelManager.currentLevel.stageFileData.baseWaveNum / ((float)InGameRoot.instance.levelManager.currentLevel.stageFileData.baseWaveNum * 1f);
        if (progress > 1f)
        {
            progress = 1f;
        }
        int count = list.Count;
        float lowerSum = 0f;
        for (int i = 0; i < count; i++)
        {
            list[i].setLowerSum(lowerSum);
            lowerSum = list[i].getHigherSum(progress);
        }
    }

    public string toString()
    {
        return string.Concat(new object[] { "\nWave->enemyNum>", this.waveEnemyNum, "  currentNumber>", this.createdEnemyNum, "\nisFinished", this.isFinished, "\n***********end**********" });
    }

    public const int ENEMY_BEHAVIOUR_SMALL_WALK = 12;

    public const int ENEMY_BEHAVIOUR_SMALL_LEFT_RIGHT_WALK = 13;

    public const int ENEMY_BEHAVIOUR_SMALL_HURT_ANGRY_WALK = 14;

    public const int ENEMY_BEHAVIOUR_SMALL_FLY = 15;

    public const int ENEMY_BEHAVIOUR_SMALL_LEFT_RIGHT_FLY = 16;
    
    public int waveEnemyNum;
     
    public int waveEnemyInterval;
     
    public int waveIndex;
     
    public List<EnemyItem> enemyTypes;
     
    public int createdEnemyNum;
     
    public int createCounter;
     
    public bool isFinished;

    public static RandomArrayGen<DivisionLine> behaviourIndexGen;
     
    public int enemyCounter;
     
    public static bool isEnemyCreated;

    public static RandomArrayGen<EnemyItem> enemyIndexGen = null;
}
 
/// <summary>
/// Moves a UI object to a random nearby point within a fixed box, rests for 6 to 8 seconds of idle
/// time, then moves again.
/// </summary>
public class WormController : MonoBehaviour
{
    public WormController()
    {
    }

    /// <summary>
    /// Remembers the start position; z never changes, and x and y become the origin of the first
    /// move.
    /// </summary>
    private void Awake()
    {
        this.originalPosition = base.transform.localPosition;
        this.tweenp = base.GetComponent<TweenPosition>();
        this.currentX = this.originalPosition.x;
        this.currentY = this.originalPosition.y;
    }

    private void Start()
    {
    }

    /// <summary>
    /// The rest timer runs only while no tween is active. Because tweenTime starts at 0, the first
    /// move begins on the first Update.
    /// </summary>
    private void Update()
    {
        if (!this.isTween)
        {
            this.tweenTime -= Time.deltaTime;
            if (this.tweenTime < 0f)
            {
                this.isTween = true;
                // The integer overload of Random.Range excludes its upper bound, so this yields 6,
                // 7 or 8.
                this.tweenTime = UnityEngine.Random.Range(6, 9);
                float x = 0f;
                float y = 0f;
                // Tries up to ten random offsets from -100 to 99 to land inside the box. If all
                // ten miss, the last value tried is used.
                int tries = 10;
                while (tries > 0)
                {
                    tries--;
                    x = this.currentX + UnityEngine.Random.Range(-100, 100);
                    if (x >= this.left && x <= this.right)
                    {
                        break;
                    }
                }
                tries = 10;
                while (tries > 0)
                {
                    tries--;
                    y = this.currentY + UnityEngine.Random.Range(-100, 100);
                    if (y >= this.bottom && y <= this.top)
                    {
                        break;
                    }
                }
                this.tweenp.from = base.transform.localPosition;
                this.tweenp.to = new Vector3(x, y, this.originalPosition.z);
                // The duration is the distance divided by 50, so a 100-unit move takes 2 seconds.
                this.tweenp.duration = Vector3.Distance(this.tweenp.from, this.tweenp.to) / 50f;
                this.tweenp.ResetFactor();
                this.tweenp.ResetPlay();
                this.tweenp.Play(true);
                // moveEnd is invoked by name on this object when the tween finishes.
                this.tweenp.eventReceiver = base.gameObject;
                this.tweenp.callWhenFinished = "moveEnd";
            }
        }
    }
     
    /// <summary>
    /// Stores the reached position as the origin for the next move and lets the rest timer run
    /// again.
    /// </summary>
    private void moveEnd()
    {
        this.currentX = base.transform.localPosition.x;
        this.currentY = base.transform.localPosition.y;
        this.isTween = false;
    }

    private Vector3 originalPosition;
     
    private float tweenTime;
     
    private float currentX;
     
    private float currentY;
     
    private TweenPosition tweenp;
     
    private bool isTween;
     
    /// <summary>
    /// The box bounds in local units: x from -700 to 700, y from 350 to 450.
    /// </summary>
    private float left = -700f;
     
    private float right = 700f;
     
    private float top = 450f;
     
    private float bottom = 350f;
}
