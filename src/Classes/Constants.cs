using UnityEngine;

/*
 * design tables and the menu selection state (Profile saves and loads the *_CHECKED_* and WEAPONMENU_SELECTED* fields)
 */
public class Constants
{
	//guns, by GunType: 0-6 evo, 7-13 talos
	public static string[] WEAPON_NAMES = new string[]{"Striker", "Talon", "Cyclone", "Typhoon", "Quake", "Tremor", "Nova",
		"Spark", "Tesla", "Lightning", "Thunder", "Sprite", "Inferno", "Electra"};
	//by MercenaryType
	public static string[] MERCENARY_NAMES = new string[]{"Leila", "Gurney", "Jagota", "Hereiti"};
	public static float MercenaryCashAdd = 0.2f;

	//extras, by ShopItemType 0-7: noreload, armor, infinity, dmg, frate, cash, exp, crit
	public static string[] ADDITION_NAME = new string[]{"No Reload", "Armor", "Infinity", "Damage Up", "Fire Rate Up", "Double Cash", "Double Exp", "Crit Up"};
	public static string[] ADDITION_INTRO = new string[]{"no reloading in one mission", "extra armor in one mission", "infinite ammo in one mission",
		"more damage in one mission", "faster fire in one mission", "double cash from one mission", "double exp from one mission", "more critical hits in one mission"};
	public static string[] ADDITION_ACHIEVE_NAME = ADDITION_NAME;
	//gold; extras 3-7 are sold two at a time for twice the price
	public static int[] ADDITION_COST = new int[]{20, 15, 25, 5, 5, 10, 10, 5};
	//gold for the next extra box, by Profile.additional_box_count
	public static int[] ADDITION_BOX_UNLOCK_COST = new int[]{0, 10, 20, 30, 50};
	public static int[] ADDTION_UNLOCK_LEVEL = new int[]{0, 0, 0, 3, 7, 10, 13, 16};

	public static int ADDITION_UNLOCK_AT_LEVEL(int level){
		for (int i = 0; i < ADDTION_UNLOCK_LEVEL.Length; i++) {
			if (ADDTION_UNLOCK_LEVEL[i] == level) {
				return i;
			}
		}
		return -1;
	}

	public const int ARMOR_UNLOCK_LEVEL = 5;

	public static int ArmorBlood(int armorLevel){
		return 50 + 10 * armorLevel;
	}

	public static int ArmorUpgradeCost(int armorLevel){
		return 10 + 2 * armorLevel;
	}

	//by Achievement: SCYTHES1..SCYTHES5000, BOSS1..BOSS50, then the 8 extras; cash for 0-9, gold for 10-17
	public static int[] AchieveEnemyKillRequired = new int[]{1, 50, 200, 500, 2000, 5000};
	public static int[] AchieveBossKillRequired = new int[]{1, 5, 20, 50};
	public static int[] AchieveRewards = new int[]{100, 500, 1000, 2000, 5000, 10000, 500, 2000, 5000, 10000, 5, 5, 5, 5, 5, 5, 5, 5};

	//daily tasks: four kill steps (cash), four mission steps (gold)
	public static int[] DAILYTASK_ENEMY_REQUIRE = new int[]{50, 100, 200, 400};
	public static int[] DAILYTASK_ENEMY_GET = new int[]{500, 1000, 2000, 4000};
	public static int[] DAILYTASK_MISSION_REQUIRE = new int[]{1, 3, 5, 10};
	public static int[] DAILYTASK_MISSION_GET = new int[]{1, 2, 3, 5};
	public static int DAILYTASK_VIDEO_GET = 2;
	public static int DAILYTASK_OFFERWALL_GET = 5;

	/*
	 * [0] level, [1] percent of this level (0-99), [2] exp this level needs, [3] exp got in this level
	 */
	public static int[] GetLevelInfomation(){
		return GetLevelInfomation(Profile.currentExp);
	}

	public static int[] GetLevelInfomation(int exp){
		int level = 1;
		int need = 200;
		while (exp >= need && level < Profile.maxLevel) {
			exp -= need;
			level++;
			need = 200 * level;
		}
		exp = Mathf.Min(exp, need);
		return new int[]{level, Mathf.Min(exp * 100 / need, 99), need, exp};
	}

	public static int LevelUpCashReward(int level){
		return 500 * level;
	}

	public static int LevelUpGoldReward(int level){
		return level;
	}

	//shop: tabs items/packages/bank, two pages each; items 8-13 (ShopItemType GRENADE1..PACKAGE2) cost gold
	public static int[] SHOP_TAB_COUNT = new int[]{2, 2, 2};
	public static int[] SHOP_ITEM_COST = new int[]{4, 3, 18, 13, 19, 60};
	public static int SHOP_CHECKED_TYPE = 0;
	public static int[] SHOP_CHECKED_INDEX = new int[3];
	public static int SHOP_ITEM_CHECKED_INDEX = 0;
	public static bool FIRSTPURCHASE_SHOWN = false;

	//weapon menu: type 0 evo, 1 talos; the gun selected in each
	public static int WEAPONMENU_SELECTED_TYPE = 0;
	public static int[] WEAPONMENU_SELECTED = new int[]{0, 7};
	public static bool WEAPONMENU_FROM_READY = false;

	public static int MERCENARY_CHECKED_INDEX = 0;
	public static bool MERCENARY_CHECKED = false;
	public static int MORE_CHECKED_TAB = 0;
	public static int MORE_ACHIEVE_CHECKED_INDEX = 0;
	public static int SLOT_CHECKED_TAB = 0;

	public static bool isNewDay = false;

	//the characters of the tutorial font images, in the order GameData.recordTutorialWidth names them
	public static string tutorial_all = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz,. !:\"0123456789";
}
