/// <summary>
/// Integer state codes for ordinary and boss enemies; the two groups share numbers, so a value
/// means something only within its own group.
/// </summary>
public static class EnemyState {
	public const int NORMAL = 0;
	public const int NORMAL_ATTACK = 1;
	public const int NORMAL_DYE = 2;
	public const int NORMAL_ATTACK_WAIT = 3;
	public const int NORMAL_ATTACK_FASTER = 5;
	public const int NORMAL_ATTACK_FLY_DOWN = 15;
	public const int NORMAL_ATTACK_FLY_UP = 16;
	public const int GHOST_ENEMY_WALK = 18;
	public const int GHOST_ENEMY_STOP = 19;
	public const int TRANS_INVISIABLE = 121;
	public const int TRANS_VISIABLE = 122;
	public const int TRANS_VISIABLE_FINISH = 123;
	//boss states, the numbers BigCallBossUpdater uses
	public const int BOSS_CALL_ATTACK = 0;
	/// <summary>
	/// BOSS_ENTER_WAIT equals NORMAL_ATTACK, as BOSS_DYE equals NORMAL_DYE and BOSS_CALL_ATTACK
	/// equals NORMAL.
	/// </summary>
	public const int BOSS_ENTER_WAIT = 1;
	public const int BOSS_DYE = 2;
	public const int BOSS_RANDOM_WAIT = 4;
	public const int BOSS_FLY_DOWN = 6;
	public const int BOSS_ENTER = 12;
	public const int BOSS_ENTER_WAIT_DISAPPEAR = 14;
	/// <summary>
	/// The codes from here on run 1101 to 1106, above every other value here.
	/// </summary>
	public const int BOSS_CALL_ATTACK_START = 1101;
	public const int BOSS_ENTER_WAIT_ENTER = 1102;
	public const int BOSS_CALL_ATTACK_WAIT = 1103;
	public const int BOSS_CALL_ATTACK_WAIT_WAIT = 1104;
	public const int BOSS_CLOCK_ATTACK = 1105;
	public const int BOSS_CALL_ATTACK_END = 1106;
}
