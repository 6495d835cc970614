/*
 * Panel that shows four daily task rows at once: the current kill task, the current mission task,
 * the video task and the offerwall task. Rows are looked up by type in items, and the menu handles
 * every row's claim and go clicks. A claim pays the reward, then either advances the Profile task
 * index or clears the Profile flag, and updates or swaps the shown row. The static isNewAchieved
 * checks and newAchieveCount read only Profile and Constants, so they work without the panel being
 * open.
 */
using UnityEngine;
using Lantevan.GLF_UI;
using DataCenter.Utils;

public class DailyTaskMenu : AbsMenu
{
	public UITweener[] contentTweeners;
	
	/// <summary>
	/// Filled in Awake with each child row at the slot equal to its type value. The rows' types
	/// must therefore be distinct and run from 0 to the row count minus one.
	/// </summary>
	[HideInInspector]
	public DailyTaskItem[] items;
	
	void Awake() {
		DailyTaskItem[] itemClasses = gameObject.GetComponentsInChildren<DailyTaskItem> (true);
		items = new DailyTaskItem[itemClasses.Length];
		for (int i = 0; i < itemClasses.Length; i++) {
			items[(int)itemClasses[i].type] = itemClasses[i];
		}
		for (int i = 0; i < items.Length; i++) {
			items[i].claimBtnClickDelegate += ClaimClick;
			items[i].goBtnClickDelegate += GoClick;
		}
	}

	public override  void Show ()
	{
		gameObject.SetActive (true);
		
		ResetFactor ();
		for (int i = 0; i < contentTweeners.Length; i++){
			contentTweeners[i].Play (true);	
		}
		
		for (int i = 0; i < items.Length; i++) {
			// All rows are hidden first, since HideDelay leaves rows active and only four of the
			// ten are shown.
			items[i].gameObject.SetActive(false);
		}
		
		// Clamping keeps the last row shown once all four are claimed: enemy index 4 still shows
		// row 3, and mission index 2 shows row 6.
		int dailybonusIndex = Mathf.Min(Profile.todayEnemyDailyTaskIndex, 3);
		int missionIndex = Mathf.Min(Profile.todayMissionDailyTaskIndex + 4, 7);
		int videoIndex = 8;
		int offerwallIndex = 9;
		
		// Rows slide in 0.05 s apart, each filled by Refresh as it starts.
		items[dailybonusIndex].ShowDelay(0.0f);
		items[dailybonusIndex].Refresh();
		items[missionIndex].ShowDelay(0.05f);
		items[missionIndex].Refresh();
		items[videoIndex].ShowDelay(0.1f);
		items[videoIndex].Refresh();
		items[offerwallIndex].ShowDelay(0.15f);
		items[offerwallIndex].Refresh();
		
		AudioManager.INSTANCE.Play ("slide_inner", Vector3.zero, 1f, 0.8f);
	}

	/// <summary>
	/// Updates the four shown rows after Profile changes, for example when VungleController reports
	/// an ad end.
	/// </summary>
	public void  Refresh ()
	{
		int dailybonusIndex = Mathf.Min(Profile.todayEnemyDailyTaskIndex, 3);
		int missionIndex = Mathf.Min(Profile.todayMissionDailyTaskIndex + 4, 7);
		int videoIndex = 8;
		int offerwallIndex = 9;
		
		items[dailybonusIndex].Refresh();
		items[missionIndex].Refresh();
		items[videoIndex].Refresh();
		items[offerwallIndex].Refresh();
	}
	
	public override void  Hide ()
	{
		for (int i = 0; i < contentTweeners.Length; i++){
			contentTweeners[i].Play (false);	
		}

		int dailybonusIndex = Mathf.Min(Profile.todayEnemyDailyTaskIndex, 3);
		int missionIndex = Mathf.Min(Profile.todayMissionDailyTaskIndex + 4, 7);
		int videoIndex = 8;
		int offerwallIndex = 9;
		
		items[dailybonusIndex].HideDelay(0.0f);
		items[missionIndex].HideDelay(0.051f);
		items[videoIndex].HideDelay(0.1f);
		items[offerwallIndex].HideDelay(0.15f);
		
		AudioManager.INSTANCE.Play ("slide_inner", Vector3.zero, 1f, 1f);
	}
	
	private void ResetFactor ()
	{
		for (int i = 0; i < contentTweeners.Length; i++){
			contentTweeners[i].ResetFactor ();
			contentTweeners[i].ResetStart ();
		}
		
	}
	
	/// <summary>
	/// Picks show-end or hide-end from the first content tweener's factor. Above 0.5,
	/// showEndDelegate runs. Below 0.5, hideEndDelegate runs and the panel deactivates. Exactly 0.5
	/// does nothing.
	/// </summary>
	public void FadeEnd() {
		float tweenFactor = contentTweeners [0].tweenFactor;
		
		if (tweenFactor > 0.5f) {
			if ( showEndDelegate != null) {
				showEndDelegate();
			}
		} else if (tweenFactor < 0.5f) {
			if (hideEndDelegate != null) {
				hideEndDelegate();
			}
			gameObject.SetActive (false);
		}
	}
	
	private void ClaimClick(DailyTaskType type) {
		int index = (int)type;
		if ((int)type <= 3) {
			// Example: claiming type 2 raises the index from 2 to 3, slides row 2 out and row 3
			// in, and pays DAILYTASK_ENEMY_GET[2] cash with event label "3". Claiming row 3 raises
			// the index to 4, and row 3 just refreshes to its finished state.
			Profile.todayEnemyDailyTaskIndex ++;
			if (Profile.todayEnemyDailyTaskIndex >= 4) {
				items[index].Refresh();
			} else {
				items[index].Hide();
				
				items[index + 1].Refresh();
				items[index + 1].Show();
			}
			
			int realindex = index;
			Profile.UpdateCash(Constants.DAILYTASK_ENEMY_GET[realindex]);
			GAController.recordEvent("Daiy_Task", "Kills", (realindex + 1) + "", 0);
		} else if ((int)type <= 7) {
			Profile.todayMissionDailyTaskIndex ++;
			if (Profile.todayMissionDailyTaskIndex >= 4) {
				items[index].Refresh();
			} else {
				items[index].Hide();
				
				items[index + 1].Refresh();
				items[index + 1].Show();
			}
			
			int realindex = index - 4;
			Profile.UpdateGold(Constants.DAILYTASK_MISSION_GET[realindex]);
			GAController.recordEvent("Daiy_Task", "Missions", (realindex + 1) + "", 0);
		} else if (type == DailyTaskType.Video) {
			// Clearing the flag turns the row back to its go button, so another ad can be watched
			// and claimed.
			Profile.todayVideoDailyTaskWatched = false;
			items[index].Refresh();
			
			Profile.UpdateGold (Constants.DAILYTASK_VIDEO_GET);
			GAController.recordEvent("Daiy_Task", "Video", 1 + "", 0);
		} else {
			Profile.todayOfferwallDailyTaskFinished = false;
			items[index].Refresh();
			
			Profile.UpdateGold (Constants.DAILYTASK_OFFERWALL_GET);
			GAController.recordEvent("Daiy_Task", "OfferWall", 1 + "", 0);
		}

		// Runs after every claim so the top bar shows the new money and the task state is updated.
		Menu.INSTANCE.topbar.UpdateMoney ();
		Profile.UpdateDailyTask ();
		AudioManager.INSTANCE.Play ("claim_reward");
	}
	
	private void GoClick(DailyTaskType type) {
		// Kill and mission rows have no go action.
		switch (type) {
		case DailyTaskType.Offerwall:
			AlmeliaAdController.ShowOfferwall();
			break;
		case DailyTaskType.Video:
			AlmeliaAdController.ShowVungle();
			break;
		}
	}
	
	public static bool isNewAchieved() {
		for (int i = 0; i < 10; i++) {
			if (isNewAchieved(i)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Rows below the current task index are already claimed and return false. Any row at or above
	/// it counts once its requirement is met, so with enough kills several kill rows count at once.
	/// </summary>
	public static bool isNewAchieved(int index) {
		if (index <= 3) {
			int require = Constants.DAILYTASK_ENEMY_REQUIRE[index];
			int now = Profile.todayEnemyKill;
			if (Profile.todayEnemyDailyTaskIndex > index) {
				return false;
			} else if (now >= require) {
				return true;
			} else {
				return false;
			}
		} else if (index <= 7) {
			index -= 4;
			int require = Constants.DAILYTASK_MISSION_REQUIRE[index];
			int now = Profile.todayMissionFinished;
			if (Profile.todayMissionDailyTaskIndex > index) {
				return false;
			} else if (now >= require) {
				return true;
			} else {
				return false;
			}
		} else if (index == 8) {
			if (Profile.todayVideoDailyTaskWatched) {
				return true;
			}
			return false;
		} else {
			if (Profile.todayOfferwallDailyTaskFinished) {
				return true;
			}
			return false;
		}
	}
	
	/// <summary>
	/// Runs the same ten checks as isNewAchieved(), but counts every match instead of stopping at
	/// the first.
	/// </summary>
	public static int newAchieveCount {
		get{
			int count = 0;
			for (int i = 0; i < 10; i++) {
				if (isNewAchieved(i)) {
					count ++;
				}
			}
			return count;
		}
	}
}
