/*
 * Drives the slot screen's two tabs: tab 0 spins for 1000 cash and tab 1 for 5 gold, each with a
 * daily free spin kept in Profile. The shared Constants.SLOT_CHECKED_TAB picks which of the two
 * item controllers is shown, which arrow is visible and which cost text appears. A spin uses the
 * free spin or charges the price, starts the selected controller, and blocks menu touches and the
 * spin button until that controller reports through spinEndDelegate that its whole spin chain is
 * done. FadeEnd reads the first content tweener's factor to tell whether showing or hiding
 * finished.
 */
using UnityEngine;

public class SlotMenu : AbsMenu {
	public UITweener[] contentTweeners;
	public SlotMenuItemController[] controllers;

	public ShopMenuArrow leftArrow;
	public ShopMenuArrow rightArrow;

	public UISimpleButton spinBtn;

	public UISprite textSprite;
	const string freespinSpriteName = "text_freespin";
	const string spinSpriteName = "text_spin";
	public UILabel costLabel;
	
	const int spinCost1 = 1000;
	const int spinCost2 = 5;

	/// <summary>
	/// Subscribes to both arrows, the spin button and every controller's spin end, so the button
	/// comes back whichever tab finished spinning.
	/// </summary>
	void Awake(){
		leftArrow.clickDelegate += LeftClick;
		rightArrow.clickDelegate += RightClick;
		
		spinBtn.clickDelegate += SpinClick;

		for(int i = 0; i < controllers.Length; ++i){
			controllers[i].spinEndDelegate += SpinEnd;	
		}
	}

	public override void Show(){
		gameObject.SetActive(true);

		for (int i = 0; i < contentTweeners.Length; ++i) {
			contentTweeners[i].Play(true);
		}

		int type = Constants.SLOT_CHECKED_TAB;
		controllers[type].Show();

		// Only the arrow leading to the other tab is shown: on tab 0 just the right arrow, on tab
		// 1 just the left.
		if (type == 0) {
			leftArrow.gameObject.SetActive(false);
			rightArrow.gameObject.SetActive(true);
		} else {
			leftArrow.gameObject.SetActive(true);
			rightArrow.gameObject.SetActive(false);
		}

		RefreshInfo();

		AudioManager.INSTANCE.Play("slide_inner", Vector3.zero, 1f, 0.8f, false);
	}

	public override void Hide(){
		for (int i = 0; i < contentTweeners.Length; ++i) {
			contentTweeners[i].Play(false);
		}

		int type = Constants.SLOT_CHECKED_TAB;
		controllers[type].Hide();

		AudioManager.INSTANCE.Play("slide_inner", Vector3.zero, 1f, 1f, false);
	}

	public void ResetFactor(){
		for (int i = 0; i < contentTweeners.Length; ++i) {
			contentTweeners[i].ResetStart();
			contentTweeners[i].ResetFactor();
		}
	}

	/// <summary>
	/// Sets the button text sprite and cost label for the current tab; a remaining free spin shows
	/// yellow "free" instead of the price.
	/// </summary>
	void RefreshInfo(){
		int type = Constants.SLOT_CHECKED_TAB;
		if (type == 0) {
			bool hasFreeSpin = Profile.todayFreeSpin1 > 0;
			if (hasFreeSpin) {
				
				textSprite.spriteName = freespinSpriteName;
				textSprite.MakePixelPerfect();
				costLabel.text = "[ffff00]free";

			} else {
				textSprite.spriteName = spinSpriteName;
				textSprite.MakePixelPerfect();
				costLabel.text = "1000C";
			}
		}
		else {
			bool hasFreeSpin = Profile.todayFreeSpin2 > 0;
			if (hasFreeSpin) {
				textSprite.spriteName = freespinSpriteName;
				textSprite.MakePixelPerfect();
				costLabel.text = "[ffff00]free";
			} else {
				textSprite.spriteName = spinSpriteName;
				textSprite.MakePixelPerfect();
				costLabel.text = "5G";
			}
		}
	}

	void LeftClick(){
		AudioManager.INSTANCE.Play("slide_inner", Vector3.zero, 1f, 0.8f, false);

		Constants.SLOT_CHECKED_TAB = 0;

		controllers[1].Hide();
		controllers[0].Show();
		leftArrow.gameObject.SetActive(false);
		rightArrow.gameObject.SetActive(true);

		RefreshInfo();
		Profile.UpdateSlotMenu();
	}

	void RightClick(){
		AudioManager.INSTANCE.Play("slide_inner", Vector3.zero, 1f, 0.8f, false);

		Constants.SLOT_CHECKED_TAB = 1;
		
		controllers[0].Hide();
		controllers[1].Show();
		leftArrow.gameObject.SetActive(true);
		rightArrow.gameObject.SetActive(false);

		RefreshInfo();
		Profile.UpdateSlotMenu();
	}

	void SpinClick(){
		int type = Constants.SLOT_CHECKED_TAB;
		// The flag is read before the counter is zeroed and saved, so this click uses up the tab's
		// free spin.
		bool freeSpin = false;
		if (type == 0) {
			freeSpin = Profile.todayFreeSpin1 > 0;
			
			Profile.todayFreeSpin1 = 0;
			Profile.UpdateSlot();
			
		} else {
			freeSpin = Profile.todayFreeSpin2 > 0;

			Profile.todayFreeSpin2 = 0;
			Profile.UpdateSlot();
		}

		if (freeSpin) {
			controllers[type].ResetSpin();
			controllers[type].SetSpin();

			RefreshInfo();
			// Touches stay off until SpinEnd, which the controller fires only after all chained
			// spins are done.
			Menu.SetTouchable(false);
			spinBtn.SetEnabled(false);

		} else {

			// A paid spin checks the tab's balance first; if it is short, the not-enough-money box
			// opens and nothing is charged or started.
			if (type == 0) {
				int cost = spinCost1;
				if (Profile.cash < cost) {
					MessageBox.INSTANCE.Show(MessageBox.TAG_NOT_ENOUGH_MONEY, MessageBox.TYPE_CASH, cost, 0);
					return;
				}
				
				Profile.UpdateCash(-cost);
			} else {
				int cost = spinCost2;
				if (Profile.gold < cost) {
					MessageBox.INSTANCE.Show(MessageBox.TAG_NOT_ENOUGH_MONEY, MessageBox.TYPE_GOLD, cost, 0);
					return;
				}
				
				Profile.UpdateGold(-cost);
			}

			string spin = freeSpin? "Free_Spin": "Cost_Spin";
			string user = Profile.isPurchased?"P_User":"N_User";
			GAController.recordEvent ("Slot", spin, user);

			Menu.INSTANCE.topbar.UpdateMoney();
			controllers[type].ResetSpin();
			controllers[type].SetSpin();
			Menu.SetTouchable(false);
			spinBtn.SetEnabled(false);
		}
	}

	void SpinEnd(){
		Menu.SetTouchable(true);
		spinBtn.SetEnabled(true);
	}

	public void FadeEnd(){
		float factor = contentTweeners[0].tweenFactor;

		// A factor of exactly 0.5 matches neither branch and does nothing.
		if (factor > 0.5f) {
			if (showEndDelegate != null) {
				showEndDelegate();
			}
		} else if (factor < 0.5f) {
			if (hideEndDelegate != null) {
				hideEndDelegate();
			}

			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sums both tabs' remaining free spins, so it is non-zero while either tab still has one.
	/// </summary>
	public static int newAchieveCount {
		get {
			return Profile.todayFreeSpin1 + Profile.todayFreeSpin2;
		}
	}
}
