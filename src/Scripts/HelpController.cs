/*
 * Shows help items through one static scene instance and tracks the visible item in a static
 * index. Each help type's enum value is its item index. Profile flags record which types have been
 * seen. The first-page entry point may show a random mission hint; otherwise it shows the first
 * pending first-page help in a fixed priority order. Nothing is shown while the tutorial runs.
 */
using UnityEngine;

public class HelpController : MonoBehaviour {

	public static HelpController INSTANCE;
	private static bool randomMissionShown = false;

	public HelpItem[] items;
	
	/// <summary>
	/// -1 means no item is tracked as visible.
	/// </summary>
	private static int current = -1;

	public static bool MissionComplete = true;

	void Awake () {
		INSTANCE = this;
	}

	/// <summary>
	/// Writes the profile only when the flag actually changes.
	/// </summary>
	public static void SetShown(HelpType helpType)
	{
		int index = (int)helpType;
		if(!Profile.helpShown[index]){
			Profile.helpShown[index] = true;
			Profile.UpdateHelp();
		}
	}

	public static void Show(HelpType helpType)
	{
		// First-show mode is used when this help type has not been seen yet.
		Show(helpType, !Profile.helpShown[(int)helpType]);
	}

	public static void Show(HelpType helpType, bool isFirstShow)
	{
		if(Profile.isTutorial || INSTANCE == null){
			return;
		}

		int index = (int)helpType;
		if(current >= 0){
			INSTANCE.items[current].Hide();
		}
		INSTANCE.items[index].Show(isFirstShow);
		current = index;
	}

	public static void Hide()
	{
		if(INSTANCE == null){
			return;
		}
		if(current >= 0){
			INSTANCE.items[current].Hide();
			current = -1;
		}
	}

	public static void Hide(HelpType helpType)
	{
		if(INSTANCE == null){
			return;
		}
		INSTANCE.items[(int)helpType].Hide();
	}

	public static void ShowFirstpageHelp()
	{
		if(ShowRandomMission()){
			return;
		}
		// Only the drag hint and the random hint are marked seen in this class, so the other hints
		// show again on each call until their flag is set.
		if(!Profile.helpShown[(int)HelpType.FPMissionDrag]){
			Show(HelpType.FPMissionDrag);
			SetShown(HelpType.FPMissionDrag);
		}else if(!Profile.helpShown[(int)HelpType.FPShop]){
			Show(HelpType.FPShop);
		}else if(CutOffUtil.isCutoff){
			Show(HelpType.FPShopCutoff);
		}else if(Profile.isNewMercenary && !Constants.MERCENARY_CHECKED){
			Show(HelpType.FPMercenary);
		}else if(!Profile.helpShown[(int)HelpType.FPDailyTask]){
			Show(HelpType.FPDailyTask);
		}else if(!Profile.helpShown[(int)HelpType.FPSlot]){
			Show(HelpType.FPSlot);
		}else if(!Profile.helpShown[(int)HelpType.FPAchievemnt]){
			Show(HelpType.FPAchievemnt);
		}
	}
	
	public static void HideFirstpageHelp()
	{
		Hide();
	}

	public static void ShowWeaponHelp()
	{
		Hide();
	}
	
	public static void HideWeaponHelp()
	{
		Hide();
	}

	public static bool ShowRandomMission()
	{
		// Half the time this returns false at once. Otherwise it shows at most one random mission
		// hint per run: the first time as the intro, and after that only with 50 or more mission
		// kills and a 30% chance.
		if(UnityEngine.Random.Range(0f, 1f) < 0.5f){
			return false;
		}
		bool result = false;
		if(!randomMissionShown && !MissionComplete){
			if(!Profile.helpShown[(int)HelpType.FPRANDOM]){
				Show(HelpType.FPRANDOM, true);
				SetShown(HelpType.FPRANDOM);
				randomMissionShown = true;
				result = true;
			}else if(RuntimeProfile.missionEnemyKill >= 50 && UnityEngine.Random.Range(0f, 1f) <= 0.3f){
				Show(HelpType.FPRANDOM, true);
				randomMissionShown = true;
				result = true;
			}
		}
		return result;
	}
}
