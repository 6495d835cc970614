/*
 * Enums shared across the game: info prompts, success/failure and level states, alert phases,
 * level line types and modes, story lines, fog levels, maps, movie sources, settings, and shop and
 * slot items. Members without explicit values count up from zero in declaration order. Inserting
 * or reordering a member therefore changes the integer value of every member after it.
 */
using UnityEngine;

public enum InfoType
{
    /// <summary>
    /// The -1 sentinel leaves 0 to BOSS_INFO, so a default-initialized InfoType reads as BOSS_INFO,
    /// not NO_INFO.
    /// </summary>
    NO_INFO=-1,
    BOSS_INFO=0,
    ZOMBIE_EXPLOSION_INFO=1,
    ZOMBIE_FAST_EXIST=2,
    ZOMBIE_SLOW_EXIST=3,
    ZOMBIE_HURT_ANGRY=4,
    NEW_ZOMBIE_INFO=5,
    ZOMBIE_GHOST=6,
    ZOMBIE_TRANSFER=7,

}
public enum SuccessFailState
{
	ShowRed,
	ReviveDialog,
    Revived,
    ShowMissionFailedWord,
    MissionFailedEnd,
    ShowSuccessWord,
    ShowSuccessWordEnd,
    End,
}

/// <summary>
/// Values run implicitly from 0 to 8, so STATE_UNLOAD is both 0 and the default.
/// </summary>
public enum LevelState
{
    STATE_UNLOAD,
    STATE_LOADING,
    STATE_LOADEND,
    STATE_NULL,
    STATE_DIE,
	STATE_SHOW_INFO,
	STATE_SUCCESS,
	STATE_SUCCESS_WORD,
	STATE_SUCCESS_VIDEO,
}
public enum LevelAlertState
{
    STATE_WAIT_ALL_ENEMY_DIE,
    STATE_NORMAL,
    STATE_SHORT_ALERT,
    STATE_SHORT_ALERT_WAVE,
    STATE_WAIT_ALERT_WAVE_DIE,
    STATE_AFTER_WAIT_ALERT_WAVE_DIE,
}
public enum LevelLineType
{
    LEVEL_NONE,
    LEVEL_MAIN_LINE,
    LEVEL_BRANCH_LINE,
    LEVEL_BONUS_LINE,
    LEVEL_RANDOM_LINE,
}

public enum LevelMode
{
    LEVEL_SURVIVE,
    LEVEL_RESCUE,
    LEVEL_BOSS,
    LEVEL_CALL_BOSS,
}

public enum VideoTalkState
{
    LoadingTalk,
    PreTalk,
    Game,
    EndBlackWord,
    EndTalk,
    EndBlackWord1,
    SceneTalk,
}
public enum MercenaryState{
    Idle,
    Reload,
    Shoot,
    Hurt,
    Die,
    Revive,
    
}

public enum SettingType
{
    MUSIC,
    SOUND,
    NOTIFICATION,
    HELP,
    MAIL,
    FACEBOOK,
}

public enum StoryLineNames
{
    line_1,
    line_2,
    line_3,
    line_3_1,
    line_4,
    line_4_1,
    line_4_2,
    line_5,
    line_5_1,
    line_5_2,
    line_6,
    line_6_1,
    line_6_2,
    line_7,
    line_7_1,
    line_7_2,
    line_8,
    line_8_1,
    line_8_2,
    line_9,
    line_9_1,
    line_9_2,
    line_10,
    line_10_1,
    line_10_2,
    line_10_3,
    line_11,
    line_11_1,
    line_11_2,
    line_11_3,
    line_11_4,
    line_12,
    line_12_1,
    line_12_2,
    line_12_3,
    line_13,
    line_13_1,
    line_13_2,
    line_13_3,
    line_14,
    line_15,
    line_15_1,
    line_15_2,
    line_15_3,
    line_16,
    line_16_1,
    line_16_2,
    line_16_3,
    line_17,
    line_17_1,
    line_17_2,
    line_17_3,
    line_18,
    line_18_1,
    line_18_2,
    line_18_3,
    line_19,
    line_mock,
}

public enum MistType
{
    MIST_NOT,
    MIST_LITTLE,
    MIST_MORE,
    MIST_LARGE,
    MIST_SUPER,
}
public enum MapType
{
	/// <summary>
	/// BG_NULL is -1, so BG_Omega is 0 and the rest count up to BG_Halo at 6.
	/// </summary>
	BG_NULL = -1,
    BG_Omega,
    BG_Host,
    BG_Ruins,
    BG_Road,
    BG_Mine,
    BG_Room,
    BG_Halo,
}

public enum MovieFrom
{
    MovieFromLoad,
    MovieFromGameEnd,
    MovieFromNull,
}

/// <summary>
/// ShopItemType and SlotItemType share several names but not values: CASH is 5 here and 0 in
/// SlotItemType, and ARMOR is 1 here but 4 there. Casting one to the other by integer therefore
/// lands on a different member.
/// </summary>
public enum ShopItemType
{
    NORELOAD,
    ARMOR,
    INFINITY,
    DMG,
    FRATE,
    CASH,
    EXP,
    CRIT,
    GRENADE1,
    BLOODBOX1,
    GRENADE2,
    BLOODBOX2,
    PACKAGE1,
    PACKAGE2,
    CASH1,
    CASH2,
    CASH3,
    CASH4,
    GOLD1,
    GOLD2,
    GOLD3,
    GOLD4,
}

public enum SlotItemType
{
    CASH,
    GOLD,
    GRENADE,
    BLOODBOX,
    ARMOR,
    INFINITY,
    NORELOAD,
    BIGWIN,
}
