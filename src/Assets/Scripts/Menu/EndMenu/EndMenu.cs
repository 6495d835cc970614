/*
 * Shows the mission result screen: Awake adds this mission's stats to the persistent Profile,
 * scores the run into a grade from 0 (best) to 4 (failed), and tints the panel red on failure;
 * Start sends analytics events, starts the kills, rewards and extras animations, and queues timed
 * sounds. The rest runs through delegates. When extras end, the title plays. The title's grade
 * step has the rewards panel add a grade bonus, read from the static grade. When the title ends, a
 * level-up message or a random tip may appear and the continue button is enabled.
 */
using System;
using UnityEngine;

public class EndMenu : MonoBehaviour
{

	public UIFont blueFont;
	public UIFont redFont;

	public EndMenuKills kills;
	public EndMenuRewards rewards;
	public EndMenuExtras extras;
	public EndMenuTitle title;

	public GameObject continueBtn;

	public EndMessageBox messageBox;
	
	public Sprite leftBg;
	public Sprite rightBg;

	private static Color failColor = new Color(0.4f, 0, 0, 1);
	private static Color succeedColor = new Color(.17f, .17f, .28f, 1);

	/// <summary>
	/// Set in Awake and read by EndMenuRewards.UpdateExtraAdd, so it must hold this mission's grade
	/// before the title's grade callback fires.
	/// </summary>
	public static int grade = 0;

	void Awake() {
		// Must run before the score below, because it fills missionHeadShot.
		UpdateProfile();
		
		HelpController.MissionComplete = RuntimeProfile.isMissionComplete;
		
		extras.showEndDelegate += ExtraShowEnd;
		title.showEndDelegate += TitleShowEnd;
		title.gradeShowEndDelegate += GradeShowEnd;
		
		int hs = RuntimeProfile.missionHeadShot;
		int bc = RuntimeProfile.missionBulletCost;
		int hp = (int)RuntimeProfile.playerBlood;
		int at = RuntimeProfile.missionAttacked;
		
		// Integer arithmetic. Example: 5 headshots, 20 bullets, 80 blood, 2 hits gives 6*100/21 =
		// 28, plus 40, plus 48/3 = 16, so 84. More than 50 hits makes the last term negative.
		int level = (hs+1)*100/(bc+1) + hp/2 + (50-at)/(at+1);
		// A boss kill adds 50, so the run above scores 134. A random-line stage subtracts 50.
		if(RuntimeProfile.missionBossKill>0)
			level += 50;
		if(StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_RANDOM_LINE)
			level -= 50;
		
		// A failed mission is grade 4 whatever its score. Otherwise below 50 is 3, below 100 is 2,
		// below 125 is 1, and the rest is 0, so 84 gives grade 2. Each showing adds one to that
		// grade's counter.
		if(!RuntimeProfile.isMissionComplete) {
			grade = 4;
			Profile.totalMissionRate [4]++;
		}
		else if(level < 50) {
			grade = 3;
			Profile.totalMissionRate [3]++;
		}
		else if(level < 100) {
			grade = 2;
			Profile.totalMissionRate [2]++;
		}
		else if(level < 125) {
			grade = 1;
			Profile.totalMissionRate [1]++;
		}
		else {
			grade = 0;
			Profile.totalMissionRate [0]++;
		}

		// Called again here because totalMissionRate changed after UpdateProfile's call.
		Profile.UpdateAchievement();

		ResetState();

		// rewards.ResetFactor also credits the base cash and gold to Profile, so that payout
		// happens in Awake.
		kills.ResetFactor();
		rewards.ResetFactor();
		extras.ResetFactor();

		// Both halves take their image regions from the current stage background. Their tint
		// depends only on success or failure.
		leftBg.SetImageRegion(InGameRoot.instance.bgSettor.currentData.regionLeft);
		rightBg.SetImageRegion(InGameRoot.instance.bgSettor.currentData.regionRight);
		if(RuntimeProfile.isMissionComplete) {
			leftBg.SetColor(succeedColor.r, succeedColor.g, succeedColor.b, succeedColor.a);
			rightBg.SetColor(succeedColor.r, succeedColor.g, succeedColor.b, succeedColor.a);
		} else {
			leftBg.SetColor(failColor.r, failColor.g, failColor.b, failColor.a);
			rightBg.SetColor(failColor.r, failColor.g, failColor.b, failColor.a);
		}
	}

	void Start() {
		if(Profile.isTutorial) {
			System.Collections.Generic.Dictionary<string, string> tp = new System.Collections.Generic.Dictionary<string, string>();
			tp.Add("step", "complete_1");
			CountlyController.recordEvent("tutorial", tp);
		}
		if(StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_MAIN_LINE ||
		   StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_BRANCH_LINE) {
			// The chapter is the text before the first '-' in missionIndex, so "3-2" gives 3; that
			// prefix must be numeric for int.Parse.
			string chapter = StageDataManager.selectData.wordItem.missionIndex.Split('-')[0];
			int chapterNum = int.Parse(chapter);
			if(chapterNum == 3) {
				System.Collections.Generic.Dictionary<string, string> dp = new System.Collections.Generic.Dictionary<string, string>();
				dp.Add("step", (RuntimeProfile.isMissionComplete ? "complete_" : "fail_") + StageDataManager.selectData.wordItem.missionIndex);
				CountlyController.recordEvent("tutorial", dp);
			}
		}
		else if(StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_BONUS_LINE && RuntimeProfile.isMissionComplete) {
			CountlyController.recordEvent("bonus_mission");
		}
		
		// The sound cues are fixed delays counted from Start; they do not follow the tweens' own
		// delays.
		kills.Show();
		rewards.Show();
		extras.Show();
		AudioManager.INSTANCE.PlayDelay("result_score" , 0.0f);
		AudioManager.INSTANCE.PlayDelay("result_score" , 1.0f);
		AudioManager.INSTANCE.PlayDelay("result_score" , 2.0f);
		AudioManager.INSTANCE.PlayDelay("result_slide" , 0.25f);
		AudioManager.INSTANCE.PlayDelay("result_slide" , 0.50f);
		AudioManager.INSTANCE.PlayDelay("result_slide" , 0.75f);
		AudioManager.INSTANCE.PlayDelay("result_slide" , 1.25f);
		AudioManager.INSTANCE.PlayDelay("result_slide" , 1.50f);
		AudioManager.INSTANCE.PlayDelay("result_slide" , 1.75f);
		AudioManager.INSTANCE.PlayDelay("result_slide" , 2.25f);
	}

	/// <summary>
	/// Headshots combine enemy and boss headshots. Kill and headshot counts go into both lifetime
	/// and daily totals, while the mission counters rise only on success.
	/// </summary>
	private void UpdateProfile() {
		RuntimeProfile.missionHeadShot = RuntimeProfile.missionEnemyHeadshot + RuntimeProfile.missionBossHeadshot;

		Profile.totalEnemyKill += RuntimeProfile.missionEnemyKill;
		Profile.totalBossKill += RuntimeProfile.missionBossKill;
		Profile.totalHeadshot += RuntimeProfile.missionHeadShot;
		Profile.totalCrit += RuntimeProfile.missionCrits;
		if(RuntimeProfile.isMissionComplete)
			Profile.totalMission++;

		Profile.todayEnemyKill += RuntimeProfile.missionEnemyKill;
		if(RuntimeProfile.isMissionComplete)
			Profile.todayMissionFinished++;

		Profile.UpdateAchievement();
		Profile.UpdateDailyTask();
	}

	/// <summary>
	/// Does nothing on success. On failure each child sprite ending in "blue" loses those four
	/// letters and gains "red" ("btn_blue" becomes "btn_red"), and labels using blueFont switch to
	/// redFont. A second call changes nothing, since no name still ends in "blue".
	/// </summary>
	public void ResetState() {
		if(!RuntimeProfile.isMissionComplete) {
			UISprite[] sprites = gameObject.GetComponentsInChildren<UISprite>();
			UILabel[] labels = gameObject.GetComponentsInChildren<UILabel>();

			foreach(UISprite sprite in sprites) {
				string name = sprite.spriteName;
				if(name.EndsWith("blue")) {
					name = name.Substring(0, name.Length-4) + "red";
					sprite.spriteName = name;
				}
			}
			foreach(UILabel label in labels) {
				if(label.font == blueFont)
					label.font = redFont;
			}
		}
	}
	
	/// <summary>
	/// Finds the level change by comparing element 0 of the level info for title.preExp and
	/// title.targetExp. A tip is considered only when no level-up message was shown and the mission
	/// failed.
	/// </summary>
	private void CheckLevelUp() {
		bool hasShownTip = true;
		int[] preLevelInfo = Constants.GetLevelInfomation(title.preExp);
		int[] curLevelInfo = Constants.GetLevelInfomation(title.targetExp);
		if(RuntimeProfile.isMissionComplete && StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_MAIN_LINE) {
			GAController.recordEvent("mission", "mission", StageDataManager.selectData.wordItem.missionIndex, 0);
			System.Collections.Generic.Dictionary<string, string> tp30 = new System.Collections.Generic.Dictionary<string, string>();
			tp30.Add("misson", StageDataManager.selectData.wordItem.missionIndex);
			CountlyController.recordEvent("mission_new", tp30);
		}
		if(curLevelInfo[0] != preLevelInfo[0]) { 
			GAController.recordEvent("level", "level", curLevelInfo[0]+"", 0);
			System.Collections.Generic.Dictionary<string, string> tp31 = new System.Collections.Generic.Dictionary<string, string>();
			// Analytics report levels above 20 as "20+".
			if(curLevelInfo[0]>20) { 
				tp31.Add("level", "20+");
			} else { 
				tp31.Add("level", curLevelInfo[0]+"");
			}
			CountlyController.recordEvent("level_new", tp31);
		}
		if(curLevelInfo[0] != preLevelInfo[0]) {
			int levelUpCash = Constants.LevelUpCashReward(curLevelInfo[0]);
			int levelUpGold = Constants.LevelUpGoldReward(curLevelInfo[0]);
			int unlockedAdditionId = Constants.ADDITION_UNLOCK_AT_LEVEL(curLevelInfo[0]);
			
			// The message box mode is 1 when an addition unlocks at the new level, 2 at the armor
			// unlock level, and 0 otherwise.
			if(unlockedAdditionId >= 0) {
				hasShownTip = false;
				messageBox.Show(1, levelUpGold, levelUpCash, unlockedAdditionId);
			} else if(curLevelInfo[0] == Constants.ARMOR_UNLOCK_LEVEL) {
				hasShownTip = false;
				messageBox.Show(2, levelUpGold, levelUpCash, 0);
			} else {
				hasShownTip = false;
				messageBox.Show(0, levelUpGold, levelUpCash, unlockedAdditionId);
			}
		}
		if(hasShownTip && !RuntimeProfile.isMissionComplete) {
			CheckShowedTips();
		}
	}

	/// <summary>
	/// One random roll picks the tip kind: below 0.2 addition, below 0.5 weapon, else mercenary. If
	/// that kind finds nothing, no other kind is tried.
	/// </summary>
	private bool CheckShowedTips() {
		bool hasTip = false;
		float rand = UnityEngine.Random.Range(0f, 1f);
		if(rand < 0.2f) {
			hasTip = CheckAdditionTip();
		} else if(rand < 0.5f) {
			hasTip = CheckWeaponTip();
		} else {
			hasTip = CheckMercenaryTip();
		}
		return hasTip;
	}

	private bool CheckAdditionTip() {
		bool hasTip = false;
		// Range(0, 7) gives 0 to 6, so the walk below can start at any id except 7.
		int rand = UnityEngine.Random.Range(0, 7);
		for(int i=0; i<8; i++) {
			// Walks all eight ids cyclically from the offset; with 3 the order is 3,4,5,6,7,0,1,2.
			// Ids 2, 5 and 6 are always skipped.
			int id = (i + rand)%8;
			if(id != 2 && id != 5 && id != 6 && !Profile.additional_locked[id] && Profile.additional_count[id] <= 0) {
				messageBox.ShowForTip(CTipType.Addition, id, 0);
				hasTip = true;
				break;
			}
		}
		return hasTip;
	}

	private bool CheckWeaponTip() {
		bool hasTip = false;
		float weaponOpenRate = 0.2f;
		bool isEvo = false;
		int currentEvoGunLevel = -1;
		int currentNormalGunLevel = -1;
		// Each loop counts down and overwrites, so it ends with the lowest unlocked index of its
		// range (evo 7–13, normal 0–6), or -1 if none.
		for(int i=13; i>=7; i--) {
			if(!GunData.IsGunLocked(i)) {
				currentEvoGunLevel = i;
			}
		}
		for(int i=6; i>=0; i--) {
			if(!GunData.IsGunLocked(i)) {
				currentNormalGunLevel = i;
			}
		}
		int currentGunLevel = -1;
		// Evo is chosen when the evo index minus 7 is at least the normal index: evo 7 and normal
		// 0 gives 0 >= 0. When both are -1, -8 < -1 picks normal.
		if(currentEvoGunLevel-7 >= currentNormalGunLevel) {
			isEvo = true;
			currentGunLevel = currentEvoGunLevel;
		} else {
			isEvo = false;
			currentGunLevel = currentNormalGunLevel;
		}
		if(currentGunLevel < 0)
			currentGunLevel = 0;

		// Only this branch shows a weapon tip; with isEvo false the method returns false.
		if(isEvo) {
			if(UnityEngine.Random.Range(0f, 1f) < 0.5f) {
				hasTip = RecommandNextGun(true);
				if(!hasTip) {
					hasTip = RecommandLuckGun(true);
				}
			} else {
				hasTip = RecommandLuckGun(false);
				if(!hasTip) {
					hasTip = RecommandNextGun(false);
				}
			}
		}
		return hasTip;
	}

	/// <summary>
	/// With true it scans 6 down to 0 for an owned gun whose partner at i+7 has level 0 and
	/// suggests that partner. With false it scans 13 down to 7 and checks i-7. Tip mode is 1.
	/// </summary>
	private bool RecommandLuckGun(bool isEvo) {
		int startIndex = 0;
		int endIndex = 6;
		if(!isEvo) {
			startIndex += 7;
			endIndex += 7;
		}
		for(int i=endIndex; i>=startIndex; i--) {
			if(isEvo) {
				if(GunData.gunLevel[i] > 0 && GunData.gunLevel[i+7] == 0) {
					messageBox.ShowForTip(CTipType.Weapon, i+7, 1);
					return true;
				}
			} else {
				if(GunData.gunLevel[i] > 0 && GunData.gunLevel[i-7] == 0) {
					messageBox.ShowForTip(CTipType.Weapon, i-7, 1);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Suggests, with mode 0, the first unlocked gun with level 0, scanning 0–6 for true and 7–13
	/// for false.
	/// </summary>
	private bool RecommandNextGun(bool isEvo) {
		int startIndex = 0;
		int endIndex = 6;
		if(!isEvo) {
			startIndex += 7;
			endIndex += 7;
		}
		for(int i=startIndex; i<=endIndex; i++) {
			if(!GunData.IsGunLocked(i) && GunData.gunLevel[i] == 0) {
				messageBox.ShowForTip(CTipType.Weapon, i, 0);
				return true;
			}
		}
		return false;
	}

	private bool CheckMercenaryTip() {
		bool hasTip = false;
		// Only the highest unlocked mercenary decides. Level 0 gives mode 0, levels 1–3 give mode
		// 1, and 4 or more give no tip. Lower entries are never checked.
		for(int i=3; i>=0; i--) {
			if(!Profile.mercenary_isLocked[i]) {
				if(Profile.mercenary_level[i] == 0) {
					hasTip = true;
					messageBox.ShowForTip(CTipType.Mercenary, i, 0);
					break;
				} else if(Profile.mercenary_level[i] < 4) {
					hasTip = true;
					messageBox.ShowForTip(CTipType.Mercenary, i, 1);
					break;
				} else {
					break;
				}
			}
		}
		return hasTip;
	}

	public void ContinueClick() {
		Menu.targetMenu = Menu.FIRSTPAGE;

		// The next load task is queued, current resources are released, and the task is started,
		// in that order.
		InGameRoot.instance.gameMockData.StartNextLoadTaskAddItem();
		InGameRoot.instance.gameMockData.ReleaseCurrentResources();
		InGameRoot.instance.gameMockData.StartNextLoadTask();
		
		InGameRoot.instance.endMenuObj.gameObject.SetActive(false);
		// The loading overlay waits until nextControllTask.isLoad is true and then activates the
		// loaded content.
		InGameRoot.instance.loadingTalkManager.Show(CLoadingType.ShowCircle, string.Empty, null, () => InGameRoot.instance.gameMockData.nextControllTask.isLoad, () => { InGameRoot.instance.gameMockData.ActiveCurrent(); }, false);
	}

	#region Tweeners delegates
	private void ExtraShowEnd() {
		title.Show();
	}

	private void TitleShowEnd() {
		CheckLevelUp();
		continueBtn.SetActive(true);
	}

	private void GradeShowEnd() {
		rewards.UpdateExtraAdd();
	}
	#endregion
}
