/*
 * Front page menu that coordinates the mission menu, settings controller, button group and its own
 * bottom and content tweens. Show activates everything, plays the bottom tweens, starts music and
 * help, may show a one-time reward box and sets badge counts; content tweens start only when the
 * buttons' show animation ends. Hide reverses all parts, and the object deactivates when the
 * buttons' hide animation ends. The accept button has its own tween and collider.
 */
using UnityEngine;

public class FirstpageMenu : AbsMenu {

	public FirstpageSettingsController settingController;

	public FirstpageMenuButtons buttons;

	public UITweener[] bottomTweeners;
	public UITweener[] contentTweeners;

	public UITweener acceptBtnTweener;

	public FirstpageNumTip dailytaskNumTip;
	public FirstpageNumTip slotNumTip;
	public FirstpageNumTip profileNumTip;

	void Awake() {
		// The buttons' finish callbacks drive this menu's own show and hide completion.
		buttons.showEndDelegate += ShowEnd;
		buttons.hideEndDelegate += HideEnd;
	}

	public override void Show() {
		gameObject.SetActive(true);
		
		Menu.INSTANCE.missionMenu.Show();

		buttons.Show();
		settingController.Show();

		ResetFactor();
		for(int i=0; i<bottomTweeners.Length; i++) {
			bottomTweeners[i].Play(true);
		}

		AudioManager.INSTANCE.PlayBG("firstpage");

		HelpController.ShowFirstpageHelp();

		// The reward box appears once, when the tutorial is off or past index 10; the flag is set
		// and saved before showing it.
		if(!Profile.isTutorial || Profile.turorialIndex >= 10) {
			if(!Profile.isFirstStagePlayed) {
				Profile.isFirstStagePlayed = true;
				Profile.UpdateOthers();
				FreshRewardMessageBox.INSTANCE.Show();
			}
		}
		
		// Badge counts come from the static new-achievement counters of each menu.
		dailytaskNumTip.SetNum(DailyTaskMenu.newAchieveCount);
		slotNumTip.SetNum(SlotMenu.newAchieveCount);
		profileNumTip.SetNum(MoreMenuAchieve.newAchieveCount);
	}

	public override void Hide() {
		Menu.INSTANCE.missionMenu.Hide();
		settingController.Hide();
		buttons.Hide();

		for(int i=0; i<contentTweeners.Length; i++) {
			contentTweeners[i].Play(false);
		}
		for(int i=0; i<bottomTweeners.Length; i++) {
			bottomTweeners[i].Play(false);
		}

		HelpController.HideFirstpageHelp();
	}

	public void ResetFactor() {
		acceptBtnTweener.ResetFactor();

		for(int i=0; i<bottomTweeners.Length; i++) {
			bottomTweeners[i].ResetFactor();
			bottomTweeners[i].ResetStart();
		}
		// Content tweeners get ResetFactor only, while bottom tweeners also get ResetStart.
		for(int i=0; i<contentTweeners.Length; i++) {
			contentTweeners[i].ResetFactor();
		}
	}

	public void ShowAccept() {
		acceptBtnTweener.Play(true);
		// The collider follows the tween, so the button takes clicks only while shown.
		acceptBtnTweener.collider.enabled = true;
	}
	public void HideAccept() {
		acceptBtnTweener.Play(false);
		acceptBtnTweener.collider.enabled = false;
		HelpController.Hide(HelpType.FPMissionAccept);
	}

	#region Delegates
	private void ShowEnd() {
		for(int i=0; i<contentTweeners.Length; i++) {
			contentTweeners[i].Play(true);
		}

		if(showEndDelegate != null) {
			showEndDelegate();
		}
	}

	private void HideEnd() {
		if(hideEndDelegate != null) {
			hideEndDelegate();
		}

		// Deactivation comes last, after listeners have run.
		gameObject.SetActive(false);
	}
	#endregion
}
