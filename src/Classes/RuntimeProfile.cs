/*
 * Holds per-mission combat state as static fields. SetDMGBlood must run before a mission: it
 * zeroes the mission counters, snapshots the equipped items and derives enemy and boss health and
 * damage through getAutoAdd. During play, ZombieAttack sends each hit to the mercenary or to the
 * player, and changeBlood spends armor before playerBlood, checks for failure and refreshes the
 * top bar.
 */
using UnityEngine;
using LitJson;
/*
 * 
 * runtime中保持性质的变量
 * 
 * 
 */
public class RuntimeProfile 
{
	public static float playerBlood	= 0;
	public static int	coinReward;
	public static int	experience;
	public static int	currentGunID;
	public static float 	[] enemyBlood;
	public static float	[] enemyDamage;
	public static float	bossHp;
	public static float 	bossDMG;
	public static float 	bursterDMG;

	public static int 	comboNum;		//连击数量
	public static float		comboTime;	// 状态时间
	// 任务完成状态
	public static bool isMissionComplete;
	
	public static int missionEnemyKill;//[MISSION_ENEMY_KILL]
	public static int missionBossKill;
	public static int missionHeadShot;
	public static int missionCrits;
	public static int missionEnemyHeadshot;
	public static int missionBossHeadshot;
	public static int missionBulletCost;
	public static int missionGrenadeCost;
	public static int missionBloodboxCost;
	public static int missionAttacked;
	/*
	 * 当前道具盒装备
	 */ 
	public static bool[] additionIsEquiped;
	
	public static void  SetDMGBlood (){
		// The getter builds a fresh array, so IsEquip answers for the loadout as it was at mission
		// start.
		additionIsEquiped = Profile.additional_isEquiped;
		isMissionComplete = false;
		missionEnemyKill=0;
		missionBossKill=0;
		missionHeadShot=0;
		missionCrits=0;
		missionEnemyHeadshot=0;
		missionBossHeadshot=0;
		missionBulletCost=0;
		missionGrenadeCost=0;
		missionBloodboxCost=0;
		missionAttacked=0;

		coinReward	= 0; 
		experience	= 0;
		int[]  levelInfomation = Constants.GetLevelInfomation();
		float enemyAdd = 1;
		// Random-line levels scale every enemy's health and damage to 80 percent.
		if(StageDataManager.selectData.levelLineType==LevelLineType.LEVEL_RANDOM_LINE){
			enemyAdd = 0.8f;
		}

		/*
			addedBlood, //每关增加的基础blood
			addAddedAdd, //血量增长通过每次血量增长的值
			addAddedInterval, //每次血量增长的间隔关卡
			addAddedMax, //每次血量增积的最大值
			stopLevel, //

			addedDmg, //每关增加的基础damage
			DmgAddAdd,//每次增加damage的数量
			DmgAddInterval, //每次增加damage的间隔关卡
			DmgAddMax; //每次增加damage的累加最大值


		 */
		enemyBlood = new float[13];
		int[] levelInformation = Constants.GetLevelInfomation ();
		
		int currentLevel = levelInformation[0];
		EnemyBlood eblood = BaseGameData.INSTANCE().bloods;
		// Starting from initBlood minus addedBlood makes level 1 come out at exactly initBlood
		// whenever the first level is not a growth step.
		int autoAddedBlood   = getAutoAdd(eblood.initBlood-eblood.addedBlood, eblood.addedBlood, eblood.addAddedAdd,
				eblood.addAddedInterval, eblood.addAddedMax,currentLevel,eblood.stopLevel);
		for(int i = 0;i<13;i++)
		{
			// Per-type multiplier in percent: a base of 130 with enemyAddOn 150 on a random line
			// gives 0.8*130*150/100 = 156.
			enemyBlood[i]  = enemyAdd* autoAddedBlood * eblood.enemyAddOn[i]/100f;
		}	
				
		EnemyDMG edmg = BaseGameData.INSTANCE().damage;
		enemyDamage = new float[13];
		int autoAddedDmg  = getAutoAdd(edmg.initDmg-edmg.initDmgAdd,edmg.initDmgAdd,edmg.DmgMegaAdd,
				edmg.DmgAddInterval,edmg.DmgAddMax,currentLevel,edmg.stopLevel);
		
		for(int i=0;i<13;i++)
		{
			enemyDamage[i]= enemyAdd *  autoAddedDmg *  edmg.enemyAddOn[i]/100f;
		}
		bursterDMG = autoAddedBlood * edmg.bursterDamage/100f;
		BossGrowth bg = BaseGameData.INSTANCE().boss;
		
		int currentBossIndex = LanrinixProfile.BossNumber;
		
		bossDMG = getAutoAdd(bg.initDmg-bg.initDmgAdd, bg.initDmgAdd, bg.dmgAddAdd,
			bg.dmgAddInterval,bg.dmgAddMax,currentBossIndex, bg.dmgStopLevel);
		bossHp = getAutoAdd(bg.initHp-bg.initHpAdd,bg.initHpAdd,
			bg.hpAddAdd, bg.hpAddInterval, bg.hpAddMax,currentBossIndex,bg.hpStopLevel );	
	}

	
	public static bool IsEquip(int index)
	{
		return additionIsEquiped[index];
	}
	
	public static int getLinearIncrease(int start,int startV,int x)
	{
		int rv = ((x-1) * startV) + start;
		return rv;
	}
	
	public static int getLinearIncrease(int start,int startV,int x,int max)
	{
		int rv = getLinearIncrease(start, startV, x);
	
		if(rv>max)
		{
			rv =max;
		}
		return rv;
	}
	
	public static int getAutoAdd(int start, int startV, int added, int duration,int maxAddPerLevel,int level,int stopLevel)
	{
		// Adds a step for each level up to the smaller of level and stopLevel; on every
		// duration-th level the step first grows by added, capped at maxAddPerLevel. Example:
		// start 90, startV 10, added 5, duration 2, max 20, level 3. Level 1 gives 100; level 2
		// raises the step to 15 and gives 115; level 3 gives 130. With level 0 the loop is skipped
		// and start is returned.
		int tmp=start;
		int result = tmp;
		int currentMegaAdd =startV;
		int atLevel = stopLevel>level?level:stopLevel;
		for(int i=1;i<=atLevel;i++)
		{
			if(i%duration==0&&i!=0)
			{
				currentMegaAdd += added;
				if(currentMegaAdd>maxAddPerLevel)
					currentMegaAdd = maxAddPerLevel;
				result = tmp + currentMegaAdd;
			}
			else
			{
				result = tmp+currentMegaAdd;
			}
			tmp = result;
		}
		return result; 
	}
	
	public static void ZombieAttack(float dmg, Vector3 position, string attackFrameName, AbsEnemy enemy) {
		bool isMercenaryGet=false;
		// The mercenary takes the hit only while its hp is above zero and the enemy's left value
		// is under 0.1.
		if (Mercenary.INSTANCE!=null&&Mercenary.INSTANCE.currentHp>0&&enemy.left<0.1f) {
			isMercenaryGet=true;
		}		
		if (isMercenaryGet) {
			Mercenary.INSTANCE.CutHp(dmg);			
		} else {
			missionAttacked++;
			enemy.ShowCornerEffect ();
			enemy.ShowMarkEffect (attackFrameName);
			changeBlood(dmg);
			GameAudioAssist.PlayZombieAttack (enemy);
		}
	}
	public static void changeBlood(float damage)
	{
		if(Profile.isArmorLocked)
		{
			playerBlood -= Mathf.Abs(damage);
			GameAudioAssist.PlayHeroHurt(true);
		}
		else
		{
			GameAudioAssist.PlayHeroHurt(false);
			// Armor absorbs first: with armorBlood 10 and damage 25, the player loses 15 and the
			// armor drops to 0. A smaller hit only reduces armorBlood, truncated to whole points,
			// so 7.9 removes 7.
			if(Mathf.Abs(damage)>Profile.armorBlood)
			{
				playerBlood -=Mathf.Abs(damage)- Profile.armorBlood;
				Profile.armorBlood=0;
			}
			else
			{
				Profile.armorBlood -= (int)Mathf.Abs(damage);
			}
		}
		
		if(playerBlood <=40f) {
			InGameRoot.instance.inGameUI.topbar.StartBloodDamp();
		}
		// The floor of 30 is applied before the failure check, so while CInGameTutorial.isTutorial
		// is set, damage cannot trigger Failed.
		if (CInGameTutorial.isTutorial && playerBlood < 30f) {
			playerBlood = 30f;
		}
		if(playerBlood <= 0) {
			InGameRoot.instance.levelManager.currentLevel.Failed();
		}	
		RefreshPlayerbloodAndArmorBlood();
	}
	
	public static void RefreshPlayerbloodAndArmorBlood(){
		InGameRoot.instance.inGameUI.topbar.SetPlayerBlood(playerBlood);
		if(Profile.isArmorLocked){
			InGameRoot.instance.inGameUI.topbar.SetArmor(0);
		}else{
			float maxBlood = Constants.ArmorBlood(Profile.armorLevel);			
			InGameRoot.instance.inGameUI.topbar.SetArmor(Profile.armorBlood/maxBlood);
		}
		if(Profile.mercenary_current!=-1){
			InGameRoot.instance.inGameUI.topbar.SetMerHp();
			InGameRoot.instance.inGameUI.topbar.RefreshMerGunBullet();
		}		
	}
}
