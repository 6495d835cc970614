/*
 * A rescue-mode level that succeeds once the mission kill count reaches the stage's kill number.
 * It shows progress as "kills/target" in the top bar and rebuilds that text only when the count
 * changes.
 */
using LitJson;
using UnityEngine;

public class RescueLevel : BaseLevel
{
    /// <summary>
    /// -1 never equals a kill count, so the first update after SetFileData always calls setInfo.
    /// </summary>
    public int preKillNum=-1;
    public RescueLevel()
        : base()
    {
        type = LevelMode.LEVEL_RESCUE;
    }

    public override void onLoadEnd()
    {
        
    }

    public override void SetFileData(StageData data, StageFileData stageFileData)
    {
        base.SetFileData(data, stageFileData);
        preKillNum = -1;
    }

    public override void normalUpdate() 
    {
        updateWithAlert();
        if (preKillNum != RuntimeProfile.missionEnemyKill)
        {
            setInfo();
        }
        if (RuntimeProfile.missionEnemyKill >= stageData.killNumber)
        {
            Success();
        }
    }

    public override void setInfo()
    {
        string res = string.Empty;
        int killNum = RuntimeProfile.missionEnemyKill;
        // The shown count is capped, so 12 kills against a target of 10 shows "10/10".
        if (killNum > stageData.killNumber)
        {
            killNum = stageData.killNumber;
        }
        res += killNum;
        res += "/";
        res += stageData.killNumber;
        preKillNum = RuntimeProfile.missionEnemyKill;
        InGameRoot.instance.inGameUI.topbar.SetKill(res);
    }
}
