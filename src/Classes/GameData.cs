/*
 * Holds the game's global state in static fields and saves it across sessions through Unity
 * PlayerPrefs. At app start, init reads every saved value into these fields. Each save method then
 * writes one related group back under its own string key. Booleans are stored as the ints 1 and 0
 * through SetBool and GetBool. random, randomArrayGen and textsWith stay null until init runs, so
 * init must come before any code reads them. The class also picks random spawn X positions and
 * works out how many enemies a wave has from the current level.
 */
using System;

using Random = UnityEngine.Random;
using UnityEngine;
using System.Collections.Generic;

public class GameData {
	public const float attackZPosition = 1.0f;
	/// <summary>
	/// X range used by getXPosition for start positions, so a start X falls between -1.1 and 1.1.
	/// </summary>
	public  static float minX = -1.1f, maxX = 1.1f;
	/// <summary>
	/// Narrower X band used by getXPosition for end positions, about ±0.4.
	/// </summary>
	public static float minXEnd = -0.4f, maxXEnd = 0.4f;
	public static float blewZPosition = 10;

	/// <summary>
	/// These three initial values match the defaults that init passes to PlayerPrefs, so a fresh
	/// install gets the same numbers whether or not init has run. saveNumbers writes them back.
	/// </summary>
	public static int stageTotalNum = 3;
	public static int stageMinNum = 2;
	public static int diffcultMaxNum = 1;



	/// <summary>
	/// init also sets isFinishAllStage to true once this saved value reaches 10.
	/// </summary>
	public static int currentFileIndex = 0;  // 代表玩到第几关
	public static bool isFinishAllStage;


	/// <summary>
	/// The strings from here on are PlayerPrefs keys. Changing a key's text makes values saved
	/// under the old text unreachable, and init then falls back to its default.
	/// </summary>
	public static string CURRENT_FILE_INDEX = "CURRENT_FILE_INDEX";
	public static string EXPERIENCE = "EXPERIENCE";

	public static string WIN_NUMBER = "WIN_NUMBER";

	public static string STAGE_TOTAL_NUM = "STAGE_TOTAL_NUM";
	public static string STAGE_MIN_NUM = "STAGE_MIN_NUM";
	public static string DIFFCULT_MAX_NUM = "DIFFCULT_MAX_NUM";
	public static string EQUIP_HINT_NUM = "EQUIP_HINT_NUM";
	public static int equipHintNum = 0;

	public static string CURRENT_EQUIP_GUN = "CURRENT_EQUIP_GUN";

	public static string IS_ADD_HP = "IS_ADD_HP";
	public static string IS_CHANGE_GUN = "IS_CHANGE_GUN";
	public static string IS_CLOSE_AUTO_AIM = "IS_CLOSE_AUTO_AIM";

	public static string SEPERATE_TUTORIAL_STEP = "seperate_tutorial_step";
	public static int seperateStep = 0;

	public static string iS_ZOMBIE2_EMERGE = "iS_ZOMBIE2_EMERGE";
	public static string iS_ZOMBIE3_EMERGE = "iS_ZOMBIE3_EMERGE";
	public static string iS_ZOMBIE6_EMERGE = "iS_ZOMBIE6_EMERGE";
	public static string iS_ZOMBIE_BAT_EMERGE = "iS_ZOMBIE_BAT_EMERGE";
	public static string iS_ZOMBIE7_EMERGE = "iS_ZOMBIE7_EMERGE";
	public static string iS_ZOMBIE9_EMERGE = "iS_ZOMBIE9_EMERGE";
	public static string iS_ZOMBIE10_EMERGE = "iS_ZOMBIE10_EMERGE";
	public static string iS_ZOMBIE11_EMERGE = "iS_ZOMBIE11_EMERGE";
	public static string iS_ZOMBIE12_EMERGE = "iS_ZOMBIE12_EMERGE";
	/// <summary>
	/// Each flag pairs with the key declared above it. getZombieEmerge loads all nine and
	/// setZombieEmerge writes all nine, so a flag added here must be added to both methods.
	/// </summary>
	public static bool isZombie2Emerge = false, isZombie3Emerge = false,isZombie6Emerge = false,
	isZombieBatEmerge = false, isZombie7Emerge = false,isZombie9Emerge = false,isZombie10Emerge = false,
	isZombie11Emerge = false,isZombie12Emerge = false;

	public static string iS_FIRST_BOSS_KILLED = "iS_FIRST_BOSS_KILLED";
	/// <summary>
	/// Loaded in init and written only by saveBossKilled.
	/// </summary>
	public static bool isFirstBossKilled;

	public static int currentEquipGun;
	public static bool isAddHp;
	public static bool isChangeGun;
	public static bool isCloseAutoAim;

	/// <summary>
	/// The two values backBtnState can hold.
	/// </summary>
	public static int BACK_STATE_START_MENU = 0, BACK_STATE_MAIN_MENU = 1;
	public static int backBtnState = BACK_STATE_MAIN_MENU;

	/// <summary>
	/// Created in init. getXPosition uses the static Random.Range rather than this instance.
	/// </summary>
	public static Random random;

	public static int winNumber;
	public static bool isEnglish = false;
	public static bool isChinaLanguang = false;

	public static bool isAutoAimOn = true;

	/// <summary>
	/// The values menuState can hold. It starts at STATE_MENU.
	/// </summary>
	public static int STATE_MENU = 0, STATE_IN_GAME = 1, STATE_GAME_PAUSE = 2,
	STATE_GAME_OVER = 3, STATE_GAME_OVER_ADDING_POINT = 4, STATE_IN_SLOT = 5;

	public static int menuState = STATE_MENU;

	public static bool isFirstCashShow = false;
	public static bool isPause = false;

	public static int currentInGameMusic;

	/// <summary>
	/// init sets this to a new empty dictionary on each call. getTextWidth and width have empty
	/// bodies, so nothing shown here adds entries.
	/// </summary>
	public static Dictionary<char,int> textsWith;

	/// <summary>
	/// Stores the bool as an int: true becomes 1 and false becomes 0.
	/// </summary>
	public static void SetBool(string key, bool tag) {
		PlayerPrefs.SetInt (key, tag ? 1 : 0);
	}

	/// <summary>
	/// The default is converted the same way before the lookup. Any nonzero stored int reads as
	/// true, so a stored 2 also returns true.
	/// </summary>
	public static bool GetBool(string key, bool defaultTag) {
		int value = PlayerPrefs.GetInt (key, defaultTag ? 1 : 0);
		return value == 0 ? false : true;
	}

	/// <summary>
	/// Calling init again rebuilds random, randomArrayGen and textsWith and reloads every saved
	/// value from PlayerPrefs.
	/// </summary>
	public static void init() {  // app 打开时 读取数据
		random = new Random ();
		randomArrayGen = new RandomArrayGen<NoUse> ();
		currentFileIndex = PlayerPrefs.GetInt (CURRENT_FILE_INDEX, 0);
		// This only ever sets the flag to true, never back to false. For example, a saved index of
		// 10 marks every stage finished, while 9 leaves the flag at its current value.
		if (currentFileIndex >= 10) {
			isFinishAllStage = true;
		}

		// This key is a string literal rather than a named constant, and it defaults to true. No
		// save method in this class writes it.
		isAutoAimOn = GetBool ("AutoAimOn", true);

		 winNumber = PlayerPrefs.GetInt(WIN_NUMBER, 0);

		 // The defaults of 3, 2 and 1 repeat the field initializers above.
		 stageTotalNum = PlayerPrefs.GetInt (STAGE_TOTAL_NUM, 3);
		 stageMinNum = PlayerPrefs.GetInt (STAGE_MIN_NUM, 2);
		 diffcultMaxNum = PlayerPrefs.GetInt (DIFFCULT_MAX_NUM, 1);

		equipHintNum = PlayerPrefs.GetInt (EQUIP_HINT_NUM,0);

		currentEquipGun = PlayerPrefs.GetInt (CURRENT_EQUIP_GUN, 0);
		isAddHp = GetBool (IS_ADD_HP, false);
		isChangeGun = GetBool (IS_CHANGE_GUN, false);
		isCloseAutoAim = GetBool (IS_CLOSE_AUTO_AIM, false);
		seperateStep = PlayerPrefs.GetInt (SEPERATE_TUTORIAL_STEP, 0);
		// The dictionary must exist before recordTutorialWidth runs, because that call is meant to
		// fill it.
		textsWith = new Dictionary<char, int> ();
		recordTutorialWidth ();
		getZombieEmerge ();
		isFirstBossKilled = GetBool (iS_FIRST_BOSS_KILLED, false);
	}

	/// <summary>
	/// Loads each enemy-appearance flag from its key. A key that was never saved reads as false.
	/// </summary>
	public static void getZombieEmerge() {
		isZombie2Emerge = GetBool (iS_ZOMBIE2_EMERGE, false);
		isZombie3Emerge = GetBool (iS_ZOMBIE3_EMERGE, false);
		isZombie6Emerge = GetBool (iS_ZOMBIE6_EMERGE, false);
		isZombieBatEmerge = GetBool (iS_ZOMBIE_BAT_EMERGE, false);
		isZombie7Emerge = GetBool (iS_ZOMBIE7_EMERGE, false);
		isZombie9Emerge = GetBool (iS_ZOMBIE9_EMERGE, false);
		isZombie10Emerge = GetBool (iS_ZOMBIE10_EMERGE, false);
		isZombie11Emerge = GetBool (iS_ZOMBIE11_EMERGE, false);
		isZombie12Emerge = GetBool (iS_ZOMBIE12_EMERGE, false);

	}

	/// <summary>
	/// Writes all nine flags in one go, whether or not any of them changed.
	/// </summary>
	public static void setZombieEmerge() {
		SetBool (iS_ZOMBIE2_EMERGE, isZombie2Emerge);
		SetBool (iS_ZOMBIE3_EMERGE, isZombie3Emerge);
		SetBool (iS_ZOMBIE6_EMERGE, isZombie6Emerge);
		SetBool (iS_ZOMBIE_BAT_EMERGE, isZombieBatEmerge);
		SetBool (iS_ZOMBIE7_EMERGE, isZombie7Emerge);
		SetBool (iS_ZOMBIE9_EMERGE, isZombie9Emerge);
		SetBool (iS_ZOMBIE10_EMERGE, isZombie10Emerge);
		SetBool (iS_ZOMBIE11_EMERGE, isZombie11Emerge);
		SetBool (iS_ZOMBIE12_EMERGE, isZombie12Emerge);
	}

	/// <summary>
	/// Writes only isFirstBossKilled.
	/// </summary>
	public static void saveBossKilled() {
		SetBool (iS_FIRST_BOSS_KILLED, isFirstBossKilled);
	}

	public static void saveWinNum() {
		PlayerPrefs.SetInt (WIN_NUMBER, winNumber);
	}

	public static  void saveEquipGun() {
		PlayerPrefs.SetInt (CURRENT_EQUIP_GUN, currentEquipGun);
	}

	public static void saveEquipNum() {
		PlayerPrefs.SetInt (EQUIP_HINT_NUM, equipHintNum);
	}

	/// <summary>
	/// Saves the stage count, the stage minimum and the difficulty maximum together. init reads all
	/// three back.
	/// </summary>
	public static void saveNumbers() {
		PlayerPrefs.SetInt (STAGE_TOTAL_NUM, stageTotalNum);
		PlayerPrefs.SetInt (STAGE_MIN_NUM, stageMinNum);
		PlayerPrefs.SetInt (DIFFCULT_MAX_NUM, diffcultMaxNum);
	}

	/// <summary>
	/// Writes the tutorial step together with the isAddHp, isChangeGun and isCloseAutoAim flags.
	/// init reads the same four keys back.
	/// </summary>
	public static void saveSperateTutorial() {
		SetBool (IS_ADD_HP, isAddHp);
		SetBool (IS_CHANGE_GUN, isChangeGun);
		PlayerPrefs.SetInt (SEPERATE_TUTORIAL_STEP, seperateStep);
		SetBool (IS_CLOSE_AUTO_AIM, isCloseAutoAim);
	}

	/// <summary>
	/// Stores the stage progress that init reads back, and that init uses to set isFinishAllStage.
	/// </summary>
	public static void saveFileIndex() {
		PlayerPrefs.SetInt (CURRENT_FILE_INDEX, currentFileIndex);
	}

	/// <summary>
	/// When isStart is true, the result is a float between minX and maxX, here -1.1 to 1.1.
	/// Otherwise it comes from the band between maxXEnd and minXEnd, here 0.4 and -0.4.
	/// </summary>
	public static float getXPosition(bool isStart) {
		if (isStart) {
			return Random.Range (minX, maxX);
		} else {
			return Random.Range (maxXEnd, minXEnd);
		}
	}

	public static int getBoxBonus() {
		return 0;
	}

	public static int getCristBonus() {
		return 0;
	}

	public static int[] tmpArrayForBox = new int[15];

	public static RandomArrayGen<NoUse> randomArrayGen;

	public static bool isMainMenu = true;

	public static int[] tmpArray = new int[19];

	public static int powerUpIndex = 2;
	public static int doubleExpIndex = 3;
	public static int frateUpIndex = 4;
	public static int doubleCashIndex = 5;
	public static int critUpIndex = 6;


	/// <summary>
	/// Passes Constants.tutorial_all to getTextWidth, along with a fixed list of glyph names. The
	/// list runs through the tutorial_ upper-case letters, the tutorial_low_ letters, punctuation
	/// and digits, then zhong__01 to zhong__239.
	/// </summary>
	public static void recordTutorialWidth() {
		string s = Constants.tutorial_all;
		getTextWidth(new string[]{"tutorial_a", "tutorial_b", "tutorial_c", "tutorial_d",  "tutorial_e", "tutorial_f",
			"tutorial_g", "tutorial_h", "tutorial_i", "tutorial_j", "tutorial_k", "tutorial_l", "tutorial_m","tutorial_n", "tutorial_o",
			"tutorial_p", "tutorial_q", "tutorial_r", "tutorial_s", "tutorial_t", "tutorial_u", "tutorial_v","tutorial_w", "tutorial_x",
			"tutorial_y", "tutorial_z", "tutorial_low_a", "tutorial_low_b", "tutorial_low_c", "tutorial_low_d","tutorial_low_e",
			"tutorial_low_f", "tutorial_low_g", "tutorial_low_h", "tutorial_low_i", "tutorial_low_j", "tutorial_low_k","tutorial_low_l", "tutorial_low_m",
			"tutorial_low_n", "tutorial_low_o", "tutorial_low_p", "tutorial_low_q", "tutorial_low_r","tutorial_low_s", "tutorial_low_t", "tutorial_low_u",
			"tutorial_low_v", "tutorial_low_w", "tutorial_low_x", "tutorial_low_y", "tutorial_low_z","tutorial_comma", "tutorial_period",
			"tutorial_space", "tutorial_exclamation", "tutorial_colon","tutorial_quote", "tutorial_0", "tutorial_1", "tutorial_2", "tutorial_3", "tutorial_4",
			"tutorial_5", "tutorial_6", "tutorial_7",  "tutorial_8", "tutorial_9","zhong__01", "zhong__02", "zhong__03", "zhong__04", "zhong__05", "zhong__06", "zhong__07",
			"zhong__08", "zhong__09", "zhong__10","zhong__11", "zhong__12", "zhong__13", "zhong__14", "zhong__15", "zhong__16", "zhong__17","zhong__18", "zhong__19", "zhong__20","zhong__21", "zhong__22", "zhong__23", "zhong__24", "zhong__25", "zhong__26","zhong__27", "zhong__28", "zhong__29", "zhong__30","zhong__31", "zhong__32", "zhong__33", "zhong__34", "zhong__35", "zhong__36","zhong__37", "zhong__38", "zhong__39", "zhong__40","zhong__41", "zhong__42", "zhong__43", "zhong__44", "zhong__45", "zhong__46","zhong__47", "zhong__48", "zhong__49", "zhong__50","zhong__51", "zhong__52", "zhong__53", "zhong__54", "zhong__55", "zhong__56","zhong__57", "zhong__58", "zhong__59", "zhong__60","zhong__61", "zhong__62", "zhong__63", "zhong__64", "zhong__65", "zhong__66","zhong__67", "zhong__68", "zhong__69", "zhong__70",
			"zhong__71", "zhong__72", "zhong__73", "zhong__74", "zhong__75", "zhong__76",
			"zhong__77", "zhong__78", "zhong__79", "zhong__80",
			"zhong__81", "zhong__82", "zhong__83", "zhong__84", "zhong__85", "zhong__86",
			"zhong__87", "zhong__88", "zhong__89", "zhong__90", "zhong__91", "zhong__92",
			"zhong__93", "zhong__94", "zhong__95", "zhong__96", "zhong__97",
			"zhong__98", "zhong__99", "zhong__100", "zhong__101", "zhong__102", "zhong__103", "zhong__104",
			"zhong__105", "zhong__106", "zhong__107", "zhong__108", "zhong__109", "zhong__110", "zhong__111",
			"zhong__112", "zhong__113", "zhong__114", "zhong__115", "zhong__116", "zhong__117", "zhong__118" ,
			"zhong__119", "zhong__120", "zhong__121", "zhong__122", "zhong__123", "zhong__124", "zhong__125",
			"zhong__126", "zhong__127", "zhong__128", "zhong__129", "zhong__130", "zhong__131", "zhong__132",
			"zhong__133", "zhong__134", "zhong__135", "zhong__136", "zhong__137", "zhong__138","zhong__139",
			"zhong__140", "zhong__141", "zhong__142", "zhong__143", "zhong__144", "zhong__145", "zhong__146",
			"zhong__147", "zhong__148","zhong__149", "zhong__150", "zhong__151", "zhong__152", "zhong__153",
			"zhong__154", "zhong__155", "zhong__156", "zhong__157", "zhong__158", "zhong__159", "zhong__160",
			"zhong__161", "zhong__162", "zhong__163", "zhong__164", "zhong__165", "zhong__166", "zhong__167",
			"zhong__168", "zhong__169", "zhong__170", "zhong__171", "zhong__172", "zhong__173", "zhong__174",
			"zhong__175", "zhong__176", "zhong__177", "zhong__178", "zhong__179", "zhong__180", "zhong__181",
			"zhong__182", "zhong__183", "zhong__184", "zhong__185", "zhong__186", "zhong__187", "zhong__188",
			"zhong__189", "zhong__190", "zhong__191", "zhong__192", "zhong__193", "zhong__194", "zhong__195",
			"zhong__196", "zhong__197", "zhong__198", "zhong__199", "zhong__200", "zhong__201", "zhong__202",
			"zhong__203", "zhong__204", "zhong__205", "zhong__206", "zhong__207", "zhong__208", "zhong__209",
			"zhong__210", "zhong__211", "zhong__212", "zhong__213", "zhong__214", "zhong__215", "zhong__216",	
			"zhong__217", "zhong__218", "zhong__219", "zhong__220", "zhong__221", "zhong__222", "zhong__223",
			"zhong__224", "zhong__225", "zhong__226", "zhong__227", "zhong__228", "zhong__229", "zhong__230",
			"zhong__231",
			"zhong__232", "zhong__233", "zhong__234", "zhong__235", "zhong__236", "zhong__237", "zhong__238","zhong__239"}, s);

	}


	// 日版 僵尸出现的数量 n  随着关数变多  n越来越大   n形成一个等差数列  这个方法就是计算n的值
	public static int getWaveEnemyNumInCall() {
		// Multiplying before dividing keeps the growth gradual under integer division. Level 3
		// gives 6 + 21/20 = 7 and level 20 gives 6 + 140/20 = 13. Dividing first would add nothing
		// until level 20.
		int enemyNum = 6 + 7 * Constants.GetLevelInfomation () [0] / 20;
		// The cap is first reached at level 40, where 6 + 280/20 = 20. Every higher level also
		// returns 20.
		if (enemyNum > 20) {
			enemyNum = 20;
		}
		return enemyNum;
	}


	public static void getTextWidth(string[] strings, string chars) {	
	}

	public static void width(char cha, string fileName) {
	}
}
