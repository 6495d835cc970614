/*
 * Keeps the player's map stages in static state. There are eight map slots, with one StageData
 * object per slot in allPosition, occupied flags in positionInfo, and the stages in play in datas.
 * OnApplicationLoaded has to run first to build allPosition. AddStage reuses those objects,
 * RemoveStage frees a slot, and SaveStageData writes every slot back. After a win,
 * AddStageAfterWin decides which main, random and bonus stages to add, picking free slots at
 * random.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
public class StageDataManager
{
    public static List<StageData> datas = new List<StageData>();
    public static bool isLoaded = false;
    /// <summary>
    /// Indexed by mapLocation; true while a stage occupies that slot.
    /// </summary>
    public static bool[] positionInfo = new bool[8];
    public static List<int>  positionAvalable=new List<int>();
	public static StageData selectData;
	public static StageData[] allPosition;

	/// <summary>
	/// Searches datas in order by mapLocation and takes the first match. If nothing matches, an
	/// error is logged and selectData keeps its old value.
	/// </summary>
	public static void SelectStageData(int index)
	{
		int length = datas.Count;
		for (int i = 0; i < length; i++) {
			if(datas[i].mapLocation == index)
			{
				selectData = datas[i];
				return ;
			}
		}
		Debug.LogError("Failed "+index +" "+datas.Count);
	}

	public static bool IsStageDataIn(int index)
	{
		int length = datas.Count;
		for (int i = 0; i < length; i++) {
			if(datas[i].mapLocation == index)
			{
				return true;
			}
		}
		return false;
	}

	public static StageData GetStageData(int index)
	{
		int length = datas.Count;
		for (int i = 0; i < length; i++) {
			if(datas[i].mapLocation == index)
			{
				return datas[i];
			}
		}
		// Null when no stage uses that slot.
		return null;
		
	}



	/// <summary>
	/// Changes only memory; nothing is written until SaveStageData runs.
	/// </summary>
	public static void RemoveStage(StageData stage) {
        positionInfo[stage.mapLocation] = false;
        stage.isInUse = false;
        datas.Remove(stage);
    }

    public static void OnApplicationLoaded() {
        // The isLoaded guard builds allPosition once. Later calls only make sure at least one
        // stage exists.
        if (!isLoaded) {
            isLoaded = true;
            allPosition = new StageData[positionInfo.Length];
            for (int i = 0; i < positionInfo.Length; i++) {
                allPosition[i] = new StageData(i);
                if (allPosition[i].isInUse) {
                    datas.Add(allPosition[i]);
                    positionInfo[i] = true;
                }
            }

            int length = datas.Count;
            // Walks from the end so the loop stays valid if Check removes entries from datas. For
            // the same reason, the count is read again afterwards.
            for (int i = length-1; i>=0; i--) {
                datas[i].Check(null, null);
            }

            length = datas.Count;
            for (int i = 0; i < length; i++) {
                // Random-line stages are rebuilt from two named word items, matching the two items
                // AddStage passes to Set. Other lines use one item.
                if (datas[i].levelLineType == LevelLineType.LEVEL_RANDOM_LINE) {
                    datas[i].Set(GameWordManger.INSTANCE.getItemByName(datas[i].missionIndexString),
                    GameWordManger.INSTANCE.getItemByName(datas[i].missionIndexString1));
                }
                else {
                    datas[i].Set(GameWordManger.INSTANCE.getItemByName(datas[i].missionIndexString));
                }
            }
        }
        if (datas.Count <= 0) {
            AddTheFirstStage();
        }
    }

    /// <summary>
    /// Needs allPosition from OnApplicationLoaded. Every slot is written, used or not, so freed
    /// slots are saved as well.
    /// </summary>
    public static void SaveStageData() {
        for (int i = 0; i < positionInfo.Length; i++) {
            allPosition[i].ToDB();
        }
    }

    public static bool isPositionTaken(int index) {
        int length = datas.Count;
        for (int i = 0; i < length; i++) {
            if (datas[i].mapLocation == index) {
                return true;
            }
        }
        return false;
    }
    static int getIndex() {
        positionAvalable.Clear();
        int count = positionInfo.Length;
        for (int i = 0; i < count; i++) {
            if (!positionInfo[i]) {
                positionAvalable.Add(i);
            }
        }
        int availableCount = positionAvalable.Count;
        if (availableCount > 0) {
            // Picks evenly among free slots. With slots 2, 5 and 7 free, the int Random.Range(0,
            // 3) returns 0, 1 or 2, which selects one of them.
            int index = (int)Mathf.Floor(UnityEngine.Random.Range(0, availableCount));
            return positionAvalable[index];
        }
        // -1 when all slots are taken.
        return -1;
    }
    static void UseIndex(int index) {
        positionInfo[index] = true;
    }
    public static void ClearDatas() {
        int length = datas.Count;
        for (int i = 0; i < length; i++) {
            datas[i].isInUse = false;
        }
        datas.Clear();
        SaveStageData();
    }
    public static StageData AddStage(LevelMode mode, int positionIndex, string fileIndex, LevelLineType type) {
        // Reuses the slot's existing StageData object after setBaseData, so datas and allPosition
        // hold the same instances.
        StageData stage = allPosition[positionIndex];
        stage.setBaseData();
        stage.mode = mode;
        stage.fileIndex = fileIndex;
        stage.mapLocation = positionIndex;
        stage.goldReward = 2;
        if (type == LevelLineType.LEVEL_BRANCH_LINE ||
            type == LevelLineType.LEVEL_MAIN_LINE) {
            stage.levelLineType = type;
            GameWordItem tw = GameWordManger.INSTANCE.GetItemByIndex(LanrinixProfile.currentMainStageIndex);
            stage.Set(tw);
            // Each main or branch stage uses the next main-line word, so the profile index goes up
            // once per stage added.
            LanrinixProfile.currentMainStageIndex++;
        }
        else if (type == LevelLineType.LEVEL_RANDOM_LINE) {//pre words
            stage.levelLineType = type;
            GameWordItem preWord = GameWordManger.INSTANCE.RandomPreWord();
            GameWordItem modeDescription = GameWordManger.INSTANCE.GetWordDescription((LevelMode)preWord.levelMode);
            stage.Set(modeDescription,preWord);
        }
        else {//boss	
            GameWordItem play = GameWordManger.INSTANCE.GetWordDescription(LevelMode.LEVEL_BOSS);
            stage.levelLineType = type;
            stage.Set(play);
            // Ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole seconds.
            stage.bonusCreateSecond = DateTime.Now.Ticks / 10000000;
            stage.bonusCreateSecondString = "" + stage.bonusCreateSecond;
            stage.levelLineType = type;
            stage.bossType = LanrinixProfile.BossAvaiType;
            var growth = BaseGameData.INSTANCE().boss;
            var bossHp = RuntimeProfile.getAutoAdd(
                growth.initHp - growth.initHpAdd,
                growth.initHpAdd,
                growth.hpAddAdd,
                growth.hpAddInterval,
                growth.hpAddMax,
                LanrinixProfile.BossNumber,
                growth.hpStopLevel);

            // The int cast applies before the division, so any fraction is dropped first. A boss
            // hp of 1000 gives 200 cash.
            stage.cashReward =  (int) bossHp / 5;
            stage.goldReward = 5;
        }

        positionInfo[positionIndex] = true;
        datas.Add(stage);
        return stage;
    }

    public static void AddTheFirstStage() {
        AddStage(LevelMode.LEVEL_RESCUE,
        0,
        "line_1", LevelLineType.LEVEL_MAIN_LINE);
        SaveStageData();
    }

	public static void AddStageAfterWin(LevelLineType lineType) {
        int length = datas.Count;
        int main_line = 0;
        int bonus_line = 0;
        int preword_line = 0;
        for (int i = 0; i < length; i++) {
            if (datas[i].levelLineType == LevelLineType.LEVEL_MAIN_LINE ||
            datas[i].levelLineType == LevelLineType.LEVEL_BRANCH_LINE) {
                main_line++;
            }
            else if (datas[i].levelLineType == LevelLineType.LEVEL_BONUS_LINE) {
                bonus_line++;
            }
            else if (datas[i].levelLineType == LevelLineType.LEVEL_RANDOM_LINE) {
                preword_line++;
            }
        }
        // With no main or branch stage left, up to two are added. Each AddStage raises
        // currentMainStageIndex, so starting at index 0 with create = 2 fills slot 0 and then slot
        // 1. From index 2 on, slots are picked at random.
        if (main_line <= 0) {//main line
            int create = GameWordManger.INSTANCE.QueryNextCreate();
            if (create > 2)
                create = 2;
            for (int i = 0; i < create; i++) {
                if (LanrinixProfile.currentMainStageIndex== 0) {
                    UseIndex(0);
                    AddStage(LevelMode.LEVEL_SURVIVE, 0, "", LevelLineType.LEVEL_MAIN_LINE);
                }
                else if (LanrinixProfile.currentMainStageIndex == 1) {
                    UseIndex(1);
                    AddStage(LevelMode.LEVEL_SURVIVE, 1, "", LevelLineType.LEVEL_MAIN_LINE);
                }
                else {
                    AddStage(LevelMode.LEVEL_SURVIVE, getIndex(), "", LevelLineType.LEVEL_MAIN_LINE);
                }
            }
        }
        // Adds one random-line stage when none exists and mission 4 is finished.
        if (preword_line <= 0 && LanrinixProfile.IsMission4Finshed) { //pre word line
            AddStage(LevelMode.LEVEL_RESCUE, getIndex(), "line_1", LevelLineType.LEVEL_RANDOM_LINE);
        }

        if (lineType == LevelLineType.LEVEL_MAIN_LINE || lineType == LevelLineType.LEVEL_BRANCH_LINE) {//boss only create when not in boss
            if (bonus_line <= 0 && LanrinixProfile.IsMission5Finshed) {
                // When no bonus stage exists and mission 5 is done, each main or branch win adds
                // one with a 25% chance. Misses build up in bossLevelEmpty, and the fifth miss
                // forces a bonus stage and resets the counter.
                if (UnityEngine.Random.Range(0f, 1f) < 0.25) {
                    AddStage(LevelMode.LEVEL_RESCUE,
                    getIndex(),
                    "1", LevelLineType.LEVEL_BONUS_LINE);
                }
                else {
                    LanrinixProfile.bossLevelEmpty ++;
                    if (LanrinixProfile.bossLevelEmpty >= 5) {
                        AddStage(LevelMode.LEVEL_RESCUE,
                   getIndex(),
                   "1", LevelLineType.LEVEL_BONUS_LINE);
                        LanrinixProfile.bossLevelEmpty = 0;
                    }
                }
            }
        }
        SaveStageData();
    }
}
