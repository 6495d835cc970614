/*
 * Controls a two-tab menu whose chosen tab is stored in Constants.MORE_CHECKED_TAB: 0 means
 * profile and any other value means achievements. Show and Hide drive the panel fade, the active
 * tab and the buttons. Tab clicks slide a shared position tween between x = 400 for profile and x
 * = 0 for achievements, then resync the checkboxes.
 */
using UnityEngine;

public class MoreMenu : AbsMenu {
	
	public TweenUIPanel panelTweener;
	public UITweener[] contentTweener;
	public TweenPosition posTweener;
	
	public ShopMenuButtons buttons;
	
	public MoreMenuAchieve achi;
	public MoreMenuProfile prof;
	
	public UISimpleCheckBox profileCheck;
	public UISimpleCheckBox achieveCheck;
	
	void Awake() {
		profileCheck.checkDelegate += ProfileClick;
		achieveCheck.checkDelegate += AchieveClick;
		buttons.showEndDelegate += BtnShowEnd;
	}
	
	public override void Show() {
		gameObject.SetActive(true);
		panelTweener.Play(true);
		Vector3 position = Vector3.zero;
		if(Constants.MORE_CHECKED_TAB == 0) {
			// A new achievement overrides the profile tab: the achievements tab opens, the stored
			// tab becomes 1 and Profile.UpdateMoreMenu is called, with the tween left at x = 0.
			if(MoreMenuAchieve.isNewAchieved()) {
				achi.Show();
				Constants.MORE_CHECKED_TAB = 1;
				Profile.UpdateMoreMenu();
			} else {
				prof.Show();
				position = new Vector3(400, 0, 0);
			}
		} else {
			achi.Show();
		}
		posTweener.transform.localPosition = position;
		buttons.Show();
		ResetCheck();
	}
	
	public override void Hide() {
		panelTweener.Play(false);
		if(Constants.MORE_CHECKED_TAB == 0) {
			prof.Hide();
		} else {
			achi.Hide();
		}
		buttons.Hide();
		AudioManager.INSTANCE.Play("slide_in", Vector3.zero, 1f, 1f, false);
	}
	
	/// <summary>
	/// Only a mostly faded panel, with alpha below 0.5, counts as hidden: it fires hideEndDelegate
	/// and then deactivates; alpha of 0.5 or more does nothing.
	/// </summary>
	public void FadeEnd() {
		float alpha = panelTweener.alpha;
		if(alpha > 0.5f) {

		} else if(alpha < 0.5f) {
			if(hideEndDelegate != null) hideEndDelegate();
			gameObject.SetActive(false);
		}
	}
	
	public void BtnShowEnd() {
		if(showEndDelegate != null) showEndDelegate();
	}

	private void ProfileClick() {
		prof.ShowFromInner();
		achi.Hide();
		Constants.MORE_CHECKED_TAB = 0;
		
		// Starting from the current position lets a click during an unfinished slide continue
		// smoothly toward the new target.
		posTweener.from = posTweener.transform.localPosition;
		posTweener.to = new Vector3(400, 0, 0);
		posTweener.ResetFactor();
		posTweener.Play(true);
		ResetCheck();
	}

	private void AchieveClick() {
		prof.Hide();
		achi.ShowFromInner();
		Constants.MORE_CHECKED_TAB = 1;
		
		posTweener.from = posTweener.transform.localPosition;
		posTweener.to = new Vector3(0, 0, 0);
		posTweener.ResetFactor();
		posTweener.Play(true);
		ResetCheck();
	}
	
	/// <summary>
	/// Any stored tab value other than 0 checks the achievements box.
	/// </summary>
	private void ResetCheck() {
		if(Constants.MORE_CHECKED_TAB == 0) {
			profileCheck.SetChecked(true);
			achieveCheck.SetChecked(false);
		} else {
			profileCheck.SetChecked(false);
			achieveCheck.SetChecked(true);
		}
	}
}
