/*
 * Holds the player's saved state as static fields of Profile and copies each group to and from
 * PlayerPrefs. Every Update method writes the current fields, plus some menu fields of Constants,
 * under fixed keys, and the matching Load method reads them back. Booleans are stored as 1 or 0
 * and read back with ==1, and arrays use one key per element: the key name followed by the index.
 * init decides the direction: it writes defaults on the first run or when the stored uuid differs
 * from AndroidSettings.uuid, and loads otherwise. A few derived properties compute equip, armor
 * and spin state from these fields.
 */
using UnityEngine;
using LitJson;

/*用户数据
 * 
 * 
 * 
 */
public class Profile
{
	public const int maxLevel=25;
	/*
	 * @description:是否新手指引
	 * @since:0.0.1
	 */ 
	public static bool isTutorial = false;
	public static int turorialIndex = 0;
	public static bool isFirstStagePlayed=false;
	//第一关
	/*
	 * 用户当前cash
	 */ 
	public static int cash=6000;
	/*
	 * 用户当前gold
	 */ 
	public static int gold=0;
	/*
	 * 玩家的当前血量
	 */ 
	public static int currentBlood =100;
	/*
	 * 当前经验
	 */
	public static int currentExp=0;
	/*
	 * 当前天数
	 */ 
	public static int currentDay=1;
	/*
	 * 初始武器
	 */ 
	public static int primitive_weapon=-1;
	/*
	 * 副武器
	 */ 
	public static int secondary_weapon=-1;
	/*
	 * 武器位数量
	 */ 
	public static int can_equip_num = 2;
    /*
	 *道具盒数量
	 */ 
	public static int additional_box_count = 1;
	/*
	 *道具盒装备的道具
	 */ 
	public static int[] additional_equiped=new int[]{-1,-1,-1,-1,-1};
    /*
	 *道具盒拥有道具的数量
	 */ 
	public static int[] additional_count = new int[8];
	/*
	 *道具盒道具是否解锁 [包扎，止痛，抵挡，闪避，地雷，集火，卡弹]
	 */ 
	public static bool[] additional_locked = new bool[]{false,false,false,true,true,true,true,true};
	/*
	 *手雷数量
	 */ 
	public static int grenadeNum = 2;
	/*
	 *急救包数量
	 */ 
	public static int bloodboxNum = 2;
	/*
	 *坚韧核心是否解锁
	 */ 
	private static bool _isArmorLocked = true;
	/*
	 *已损失的坚韧核心提供的hp 
	 */ 
	public static int armorBlood = 0;
	/*
	 *坚韧核心等级
	 */ 
	public static int armorLevel = 0;
	
	/*
	 * 每日免费转转转次数
	 */ 
	public static int todayFreeSpin1 = 1;
	/// <summary>
	/// Second slot counterpart of todayFreeSpin1; isFreeSpin stays true while either count is above
	/// zero.
	/// </summary>
	public static int todayFreeSpin2 = 1;
	/*
	* 今日光顾的次数
	*/ 
	public static int spin1 = 0;
	public static int spin2 = 0;
	/*
	* 今日光顾的次数,达到次数则变换式样
	*/ 
	public static int totalSpin1 = 0;
	/// <summary>
	/// Both thresholds are rolled to a random value by UpdateSlot or LoadSlot whenever they are
	/// zero or less.
	/// </summary>
	public static int totalSpin2 = 0;
	/*
	 * 今日杀敌数量
	 */ 
	public static int todayEnemyKill = 0;
	/*
	 * 今日完成任务
	 */ 
	public static int todayMissionFinished = 0;
	/*
	 * 今日杀死敌人日常条件数
	 */ 
	public static int todayEnemyDailyTaskIndex = 0;
	/*
	 * 今日完成任务日常条件数
	 */
	public static int todayMissionDailyTaskIndex = 0;
	/*
	 * 今日是否观看视频
	 */ 
	public static bool todayVideoDailyTaskWatched = false;
	/*
	 * 今日墙墙是否完成
	 */ 
	public static bool todayOfferwallDailyTaskFinished = false;
	/*
	 * 总杀敌数量
	 */ 
	public static int totalEnemyKill = 0;
	/*
	 * 击败boss数量
	 */ 
	public static int totalBossKill=0;
	/*
	 * 总爆头数量
	 */ 
	public static int totalHeadshot=0;
	/*
	 * 总暴击数量
	 */ 
	public static int totalCrit=0;
	/*
	 * 总完成任务数量
	 */ 
	public static int totalMission=0;
	/*
	 * 任务完成评级数量 [S,A,B,C,D]
	 */ 
	public static int[] totalMissionRate=new int[5];
	/*
	 * 任务奖励领取状态
	 */ 
	public static bool[] achieveRewardState=new bool[18];
	/*
	 * 雇佣兵是否解锁,[索匹，杰克，斯派克，玛利亚] 
	 */ 
	public static bool[] mercenary_isLocked=new bool[]{true,true,true,true};
	/*
	 * 雇佣兵等级
	 */ 
	public static int[] mercenary_level=new int[4];
	/*
	 * 当前雇用的雇佣兵 当值=-1为雇佣兵未解锁，>=0为雇佣兵ID
	 */ 
	public static int mercenary_current=-1;
	/*
	 * 音乐开关
	 */ 
	public static bool musicEnable=true;
	/*
	 * 声音开关
	 */ 
	public static bool soundEnable=true;
	/*
	 * 推送开关
	 */ 
	public static bool _notificationEnable=false;
	/*
	 * 伤害飘字
	 */
	public static bool isWordOn = true;
	/*
	 * 灵敏度
	 */
	public static float moveSensitivity = 2;
	/*
	 * 付费状态追踪
	 */
	/**
	 *已经购买过
	 */ 
	public static bool isPurchased = false;
	/**
	 *已经领取首次购买礼包
	 */ 
	public static bool firstPurchasedRewarded =  false;
	/**
	 *已经购买总金额
	 */ 
	public static float totalPurchased = 0f;
	
	public static float totalGameTime=0f;
	public static int gaTimeRecord=0;
	
	/*Countly的iap记录*/
	public static int countlyIapRecord =0;//[0] 5, [1] 10, [2] 20, [3] 50
	
	/*新手提示保存*/
	public static bool[] helpShown = new bool[16];
	
	
	#region API
	

	/// <summary>
	/// Set at the start of init so that later calls return at once. Before it is set, the
	/// notificationEnable getter reads PlayerPrefs; afterwards the getter returns the in-memory
	/// field.
	/// </summary>
	private static bool isInited = false;
	/*
	 * @description:当前枪是否装备
	 * @param:gunIndex:枪械索引
	 * @since:0.0.1
	 */ 
	public static bool isGunEquiped(int gunIndex){		
		return gunIndex==primitive_weapon||gunIndex==secondary_weapon;
	}	
	/*
	 * @description:是否能装备武器
	 * @since:0.0.1
	 */
	public static bool canEquip {
		// Always true; can_equip_num is not consulted.
		get { return true; }
	}	
	/*
	 * @description:道具人要装备的道具序列
	 * @since:0.0.1
	 */
	public static int additional_toEquip_index {
		get {
			// Scans only the first additional_box_count slots and returns the first one holding a
			// negative id. With a count of 2 and slots {3,-1,...} it returns 1; with {3,4,...} it
			// returns -1, meaning no free slot.
			int index = -1;
			for (int i=0; i<additional_box_count; i++) {
				if (additional_equiped[i]<0) {
					return i;
				}
			}	
			return index;
		}
	}

		
	public static bool[] additional_isEquiped {
		get {
		   // Turns the slot list into a lookup by item id: each non-negative id in
		   // additional_equiped marks that index true, so slots {2,-1,5,-1,-1} give true at 2 and
		   // 5. The length 8 matches additional_count and additional_locked, so stored ids are
		   // expected to be 0 to 7.
		   bool[] isEquiped = new bool[8];
			for (int i=0; i<additional_equiped.Length; i++) {
				if (additional_equiped[i]>=0)
				{
					isEquiped[additional_equiped[i]] = true;
				}
			}
			
			return isEquiped;
		}
	}
	/*
	 * @description:是否解锁新手甲
	 * @since:0.0.1
	 */
	public static bool isArmorLocked {
		get {
			// Reaching Constants.ARMOR_UNLOCK_LEVEL unlocks the armor regardless of the stored
			// flag; below that level, the flag from the setter or LoadArmor decides.
			if (Constants.GetLevelInfomation()[0]>=Constants.ARMOR_UNLOCK_LEVEL)
			{
				return false;
			}
			
			return _isArmorLocked;
		}
		set{
			_isArmorLocked=value;
		}
	}	

	public static bool isFreeSpin {
		get { return (todayFreeSpin1>0||todayFreeSpin2>0); }
	}//【[1]前进键，[2]泳池派对】
	
	public static bool isNewMercenary {
		get { 
			for(int i=0;i<mercenary_isLocked.Length;i++){
				// An unlocked mercenary whose level is still 0 or below counts as new; the loop
				// returns on the first such one.
				if(!mercenary_isLocked[i]&&mercenary_level[i]<=0){
					return true;
				}				
			}
			return false; 
		}
	}
	/*
	 * @description:推送
	 * @since:0.0.1
	 */
	public static bool notificationEnable {
		get {
			// Until init has run, the value comes straight from PlayerPrefs, with 0 (off) as the
			// default.
			if (!isInited) {
				_notificationEnable = PlayerPrefs.GetInt("notificationEnable",0)==1;
			}
			return _notificationEnable;			
		}
		set {
			_notificationEnable=value;
			// Every assignment, including the one made by LoadSettings, is also passed on to
			// PushAdController.
			PushAdController.setUserEnableResult(value);		
		}
	}

	/*
	 * @description:数据初始化
	 * @since:0.0.1
	 */
	public static void init(){
		
		if (isInited) {
			return;
		}
		// Setting the flag first also makes the notificationEnable getter return the field from
		// here on, so UpdateAll below writes the in-memory default rather than a stored value.
		isInited = true;
		
		// A missing isFirstPlay key reads as 0, so a fresh install takes the first-play branch.
		bool isFirstPlay = PlayerPrefs.GetInt("isFirstPlay",0)==0;
		
		//*FirstPlay*
		if(isFirstPlay){
			PlayerPrefs.SetInt("isFirstPlay",1);
			
			isTutorial=true;
			
			// Writes every default field to PlayerPrefs, the uuid included, so the next start can
			// take the load branch.
			UpdateAll();

			Menu.INSTANCE.userEnableDialog.Show();

		}else{
			string uuid = PlayerPrefs.GetString("uuid");
			// Saved data is loaded only when it was written under the current
			// AndroidSettings.uuid; otherwise the in-memory defaults overwrite it.
			if (uuid.Equals(AndroidSettings.uuid)) {
				LoadAll();
			} else {
			  UpdateAll();
			}
		}
	}
	#endregion
	
	#region PrefsIO
	//--update
	public static void UpdateAll(){
		// The uuid is written first; init compares it on later starts to choose between LoadAll
		// and UpdateAll.
		UpdateUUID();
		GunData.Update();
		// Passing 0 adds nothing and just persists the current totals.
		UpdateCash(0);
		UpdateGold(0);
		UpdateWeapon();
		UpdateAddition();
		UpdateArmor();
		UpdateExp();
		UpdateAchievement();
		UpdateMercenary();
		UpdateDailyTask();
		UpdateSlot();
		UpdateSettings();
		UpdateShopMenu();
		UpdateWeaponMenu();
		UpdateMercenaryMenu();
		UpdateMoreMenu();
		UpdateSlotMenu();
		UpdateOthers();
		UpdateHelp();
	}
	public static void UpdateUUID(){
		PlayerPrefs.SetString("uuid",AndroidSettings.uuid);	
	}
	public static void UpdateCash(int num){
		// Applies num as a delta and writes the new total to the cash key at once, so each change
		// is saved immediately.
		cash+=num;
		if(cash<0)	cash=Mathf.Abs(cash);
			
		PlayerPrefs.SetInt("cash",cash);
	}
	public static void UpdateGold(int num){
		gold+=num;
		if(gold<0)	gold=Mathf.Abs(gold);
			
		PlayerPrefs.SetInt("gold",gold);
	}
	public static void UpdateWeapon(){	
		PlayerPrefs.SetInt("primitive_weapon",primitive_weapon);
		PlayerPrefs.SetInt("secondary_weapon",secondary_weapon);
	}	
	public static void UpdateAddition(){
		PlayerPrefs.SetInt("additional_box_count",additional_box_count);
		for(int i=0;i<additional_equiped.Length;i++){
			// One key per slot, additional_equiped0 to additional_equiped4, matching the reads in
			// LoadAddition.
			PlayerPrefs.SetInt("additional_equiped"+i,additional_equiped[i]);
		}
		for(int i=0;i<additional_count.Length;i++){
			PlayerPrefs.SetInt("additional_count"+i,additional_count[i]);
		}
		for(int i=0;i<additional_locked.Length;i++){
			PlayerPrefs.SetInt("additional_locked"+i,additional_locked[i]?1:0);
		}
		PlayerPrefs.SetInt("grenadeNum",grenadeNum);
		PlayerPrefs.SetInt("bloodboxNum",bloodboxNum);
	}

	public static void UpdateArmor(){
		// Saves the getter's result, so once the level rule unlocks the armor, 0 is stored even if
		// _isArmorLocked is still true.
		PlayerPrefs.SetInt("isArmorLocked",isArmorLocked?1:0);
		PlayerPrefs.SetInt("armorBlood",armorBlood);
		PlayerPrefs.SetInt("armorLevel",armorLevel);
	}
	
	/*
	 * shopmenu
	 */ 
	public static void UpdateShopMenu(){
		// These menu fields live in Constants and are written here so that LoadShopMenu can
		// restore them on a later start.
		PlayerPrefs.SetInt("SHOP_CHECKED_TYPE",Constants.SHOP_CHECKED_TYPE);
		for(int i=0;i<Constants.SHOP_CHECKED_INDEX.Length;i++){
			PlayerPrefs.SetInt("SHOP_CHECKED_INDEX"+i,Constants.SHOP_CHECKED_INDEX[i]);	
		}
		PlayerPrefs.SetInt("SHOP_ITEM_CHECKED_INDEX",Constants.SHOP_ITEM_CHECKED_INDEX);
	}
	/*
	 * weaponmenu
	 */ 
	public static void UpdateWeaponMenu(){
		PlayerPrefs.SetInt("WEAPONMENU_SELECTED_TYPE",Constants.WEAPONMENU_SELECTED_TYPE);
		for(int i=0;i<Constants.WEAPONMENU_SELECTED.Length;i++){
			PlayerPrefs.SetInt("WEAPONMENU_SELECTED"+i,Constants.WEAPONMENU_SELECTED[i]);	
		}
	}
	/*
	 * mercenarymenu
	 */ 
	public static void UpdateMercenaryMenu(){
		PlayerPrefs.SetInt("MERCENARY_CHECKED_INDEX",Constants.MERCENARY_CHECKED_INDEX);
	}
	/*
	 * moremenu
	 */ 
	public static void UpdateMoreMenu(){
	PlayerPrefs.SetInt("MORE_CHECKED_TAB",Constants.MORE_CHECKED_TAB);
	PlayerPrefs.SetInt("MORE_ACHIEVE_CHECKED_INDEX",Constants.MORE_ACHIEVE_CHECKED_INDEX);	
	}
	/*
	 * slotmenu
	 */ 
	public static void UpdateSlotMenu(){
	PlayerPrefs.SetInt("SLOT_CHECKED_TAB",Constants.SLOT_CHECKED_TAB);
	}
	
	public static void UpdateExp(){
		PlayerPrefs.SetInt("currentExp", currentExp);
		PlayerPrefs.SetInt("currentDay", currentDay);
	}
	
	public static void UpdateAchievement( ){
		PlayerPrefs.SetInt("totalEnemyKill",totalEnemyKill);
		PlayerPrefs.SetInt("totalBossKill",totalBossKill);
		PlayerPrefs.SetInt("totalHeadshot",totalHeadshot);
		PlayerPrefs.SetInt("totalCrit",totalCrit);
		PlayerPrefs.SetInt("totalMission",totalMission);
		// Ratings and reward flags are saved per index; LoadAchievement loops over the same
		// arrays, so the key counts of 5 and 18 stay in step.
		for(int i=0;i<totalMissionRate.Length;i++){
			PlayerPrefs.SetInt("totalMissionRate"+i,totalMissionRate[i]);	
		}
		for(int i=0;i<achieveRewardState.Length;i++){
			PlayerPrefs.SetInt("achieveRewardState"+i,achieveRewardState[i]?1:0);
		}
	}
	
	public static void UpdateMercenary( ){
		for(int i=0;i<mercenary_isLocked.Length;i++){
			// Lock flag and level share one loop index, so both arrays must keep the same length
			// of 4.
			PlayerPrefs.SetInt("mercenary_isLocked"+i,mercenary_isLocked[i]?1:0);
			PlayerPrefs.SetInt("mercenary_level"+i,mercenary_level[i]);
		}
		PlayerPrefs.SetInt("mercenary_current",mercenary_current);
	}
	
	public static void UpdateDailyTask( ){
		PlayerPrefs.SetInt("todayEnemyKill",todayEnemyKill);
		PlayerPrefs.SetInt("todayMissionFinished",todayMissionFinished);
		PlayerPrefs.SetInt("todayEnemyDailyTaskIndex",todayEnemyDailyTaskIndex);
		PlayerPrefs.SetInt("todayMissionDailyTaskIndex",todayMissionDailyTaskIndex);
		PlayerPrefs.SetInt("todayVideoDailyTaskWatched",todayVideoDailyTaskWatched?1:0);
		PlayerPrefs.SetInt("todayOfferwallDailyTaskFinished",todayOfferwallDailyTaskFinished?1:0);
	}	
	
	public static void UpdateSlot( ){
		PlayerPrefs.SetInt("todayFreeSpin1",todayFreeSpin1);
		PlayerPrefs.SetInt("todayFreeSpin2",todayFreeSpin2);
		PlayerPrefs.SetInt("spin1",spin1);
		PlayerPrefs.SetInt("spin2",spin2);
		// Unity's integer Random.Range excludes its upper bound, so a rolled threshold lies from
		// 23 to 32.
		if(totalSpin1<=0){
			totalSpin1=Random.Range(23, 33);
		}
		if(totalSpin2<=0){
			totalSpin2=Random.Range(23, 33);
		}
		PlayerPrefs.SetInt("totalSpin1",totalSpin1);
		PlayerPrefs.SetInt("totalSpin2",totalSpin2);
	}

	public static void UpdateSettings( ){
		PlayerPrefs.SetInt("musicEnable",musicEnable?1:0);
		// Reads through the notificationEnable getter, which returns the in-memory field once init
		// has started.
		PlayerPrefs.SetInt("notificationEnable",notificationEnable?1:0);
		PlayerPrefs.SetInt("soundEnable",soundEnable?1:0);
		PlayerPrefs.SetInt("isWordOn",isWordOn?1:0);
		
	}
	
	public static void UpdateOthers( ){
		PlayerPrefs.SetInt("isFirstStagePlayed",isFirstStagePlayed?1:0);
		PlayerPrefs.SetInt("isPurchased",isPurchased?1:0);
		PlayerPrefs.SetInt("firstPurchasedRewarded",firstPurchasedRewarded?1:0);
		// Float values use SetFloat and are read back by LoadOthers with GetFloat.
		PlayerPrefs.SetFloat("totalPurchased",totalPurchased);
		PlayerPrefs.SetFloat("totalGameTime",totalGameTime);
		PlayerPrefs.SetInt("gaTimeRecord",gaTimeRecord);
		PlayerPrefs.SetInt("countlyIapRecord",countlyIapRecord);
		
	}
	
	public static void UpdateHelp( ){
		
		for(int i=0;i<helpShown.Length;i++){
			PlayerPrefs.SetInt("helpShown"+i,helpShown[i]?1:0);	
		}
	}
	
	
	public static void LoadAll(){
		// Mirrors UpdateAll, minus the uuid that init has already matched. GetInt without a
		// default returns 0, so keys that were never written read back as 0 or false.
		GunData.Load();
		LoadCash();
		LoadGold();
		LoadWeapon();
		LoadAddition();
		LoadArmor();
		LoadExp();
		LoadAchievement();
		LoadMercenary();
		LoadDailyTask();
		LoadSlot();
		LoadSettings();
		LoadShopMenu();
		LoadWeaponMenu();
		LoadMercenaryMenu();
		LoadMoreMenu();
		LoadSlotMenu();
		LoadOthers();
		LoadHelp();
	}
	
	public static void LoadCash(){
		cash = PlayerPrefs.GetInt("cash");
	}
	public static void LoadGold(){
		gold=PlayerPrefs.GetInt("gold");
	}	
	public static void LoadWeapon(){
		primitive_weapon=PlayerPrefs.GetInt("primitive_weapon");
		secondary_weapon=PlayerPrefs.GetInt("secondary_weapon");
	}
	
	public static void LoadAddition(){
		additional_box_count=PlayerPrefs.GetInt("additional_box_count");
		for(int i=0;i<additional_equiped.Length;i++){
			additional_equiped[i]=PlayerPrefs.GetInt("additional_equiped"+i);
		}
		for(int i=0;i<additional_count.Length;i++){
			additional_count[i]=PlayerPrefs.GetInt("additional_count"+i);
		}
		for(int i=0;i<additional_locked.Length;i++){
			additional_locked[i]=PlayerPrefs.GetInt("additional_locked"+i)==1;
		}
		grenadeNum=PlayerPrefs.GetInt("grenadeNum");
		bloodboxNum=PlayerPrefs.GetInt("bloodboxNum");
	}
	
	public static void LoadArmor(){
		// Goes through the isArmorLocked setter, which only changes _isArmorLocked; the getter can
		// still report the armor as unlocked because of the level rule.
		isArmorLocked=PlayerPrefs.GetInt("isArmorLocked")==1;
		armorBlood=PlayerPrefs.GetInt("armorBlood");
		armorLevel=PlayerPrefs.GetInt("armorLevel");
	}
	/*
	 * shopmenu
	 */ 
	public static void LoadShopMenu(){
		Constants.SHOP_CHECKED_TYPE=PlayerPrefs.GetInt("SHOP_CHECKED_TYPE");
		for(int i=0;i<Constants.SHOP_CHECKED_INDEX.Length;i++){
			Constants.SHOP_CHECKED_INDEX[i]=PlayerPrefs.GetInt("SHOP_CHECKED_INDEX"+i);	
		}
		Constants.SHOP_ITEM_CHECKED_INDEX=PlayerPrefs.GetInt("SHOP_ITEM_CHECKED_INDEX");
	}
	/*
	 * weaponmenu
	 */ 
	public static void LoadWeaponMenu(){
		Constants.WEAPONMENU_SELECTED_TYPE=PlayerPrefs.GetInt("WEAPONMENU_SELECTED_TYPE");
		for(int i=0;i<Constants.WEAPONMENU_SELECTED.Length;i++){
			Constants.WEAPONMENU_SELECTED[i]=PlayerPrefs.GetInt("WEAPONMENU_SELECTED"+i);	
		}
	}
	/*
	 * mercenarymenu
	 */ 
	public static void LoadMercenaryMenu(){
		Constants.MERCENARY_CHECKED_INDEX=PlayerPrefs.GetInt("MERCENARY_CHECKED_INDEX");
	}
	/*
	 * moremenu
	 */ 
	public static void LoadMoreMenu(){
		Constants.MORE_CHECKED_TAB=PlayerPrefs.GetInt("MORE_CHECKED_TAB");
		Constants.MORE_ACHIEVE_CHECKED_INDEX=PlayerPrefs.GetInt("MORE_ACHIEVE_CHECKED_INDEX");
	}
	/*
	 * slotmenu
	 */ 
	public static void LoadSlotMenu(){
		Constants.SLOT_CHECKED_TAB=PlayerPrefs.GetInt("SLOT_CHECKED_TAB");
	}
	
	public static void LoadExp(){
		currentExp = PlayerPrefs.GetInt("currentExp");
		currentDay = PlayerPrefs.GetInt("currentDay");
	}
	
	public static void LoadAchievement( ){
		totalEnemyKill=PlayerPrefs.GetInt("totalEnemyKill");
		totalBossKill=PlayerPrefs.GetInt("totalBossKill");
		totalHeadshot=PlayerPrefs.GetInt("totalHeadshot");
		totalCrit=PlayerPrefs.GetInt("totalCrit");
		totalMission=PlayerPrefs.GetInt("totalMission");
		for(int i=0;i<totalMissionRate.Length;i++){
			totalMissionRate[i]=PlayerPrefs.GetInt("totalMissionRate"+i);
		}
		for(int i=0;i<achieveRewardState.Length;i++){
			achieveRewardState[i]=PlayerPrefs.GetInt("achieveRewardState"+i)==1;
		}
	}
	
	public static void LoadMercenary( ){
		for(int i=0;i<mercenary_isLocked.Length;i++){
			mercenary_isLocked[i]=PlayerPrefs.GetInt("mercenary_isLocked"+i)==1;
			mercenary_level[i]=PlayerPrefs.GetInt("mercenary_level"+i);
		}
		mercenary_current=PlayerPrefs.GetInt("mercenary_current");
	}
	
	public static void LoadDailyTask( ){
		todayEnemyKill=PlayerPrefs.GetInt("todayEnemyKill");
		todayMissionFinished=PlayerPrefs.GetInt("todayMissionFinished");
		todayEnemyDailyTaskIndex=PlayerPrefs.GetInt("todayEnemyDailyTaskIndex");
		todayMissionDailyTaskIndex=PlayerPrefs.GetInt("todayMissionDailyTaskIndex");
		todayVideoDailyTaskWatched=PlayerPrefs.GetInt("todayVideoDailyTaskWatched")==1;
		todayOfferwallDailyTaskFinished=PlayerPrefs.GetInt("todayOfferwallDailyTaskFinished")==1;
	}	
	
	public static void LoadSlot( ){
		todayFreeSpin1=PlayerPrefs.GetInt("todayFreeSpin1");
		todayFreeSpin2=PlayerPrefs.GetInt("todayFreeSpin2");
		spin1=PlayerPrefs.GetInt("spin1");
		spin2=PlayerPrefs.GetInt("spin2");
		totalSpin1=PlayerPrefs.GetInt("totalSpin1");
		totalSpin2=PlayerPrefs.GetInt("totalSpin2");
		if(totalSpin1<=0){
			totalSpin1=Random.Range(23, 33);
		}
		if(totalSpin2<=0){
			totalSpin2=Random.Range(23, 33);
		}
		// Writes the values back at once, so a threshold rolled above is kept across restarts.
		UpdateSlot();
	}
	public static void LoadSettings( ){
		musicEnable=PlayerPrefs.GetInt("musicEnable")==1;
		// Assigning the property also calls PushAdController with the loaded value.
		notificationEnable=PlayerPrefs.GetInt("notificationEnable")==1;
		soundEnable=PlayerPrefs.GetInt("soundEnable")==1;
		isWordOn = PlayerPrefs.GetInt("isWordOn")==1;
	}
	
	public static void LoadOthers( ){
		isFirstStagePlayed=PlayerPrefs.GetInt("isFirstStagePlayed")==1;
		isPurchased=PlayerPrefs.GetInt("isPurchased")==1;
		firstPurchasedRewarded=PlayerPrefs.GetInt("firstPurchasedRewarded")==1;
		totalPurchased=PlayerPrefs.GetFloat("totalPurchased");
		totalGameTime=PlayerPrefs.GetFloat("totalGameTime");
		gaTimeRecord = PlayerPrefs.GetInt("gaTimeRecord"); 
		countlyIapRecord= PlayerPrefs.GetInt("countlyIapRecord");
		
	}
	public static void LoadHelp( ){
		
		for(int i=0;i<helpShown.Length;i++){
			// Any stored value other than 1 counts as not shown.
			helpShown[i]=PlayerPrefs.GetInt("helpShown"+i)==1;	
		}
	}
	#endregion
	
}
