/*
 * Drives the menu as a player would: launch, open a page, tap its buttons, wait 30 frames after
 * each step, and then read labels and Profile fields. Most tests start from Returning, which
 * launches once to make and save a profile and launches again to load it. Most tests end with
 * another relaunch to prove that the change was saved. Engine.errors must be empty after every
 * journey. Constants fields such as the checked shop tab or the slot tab carry UI state from one
 * launch to the next.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The menu jobs of the shop, rewards, profile, settings, tutorial and help, run in the _menu scene with the
/// click handlers called as the buttons call them.</summary>
public class MenuShopTests
{
	/// <summary>A returning player past the tutorial and the new-player reward, with the gold given and what else the
	/// saved profile holds, on the first page.</summary>
	public static void Returning(int gold, Action saved = null)
	{
		// The true launch makes a new profile; the flags set on it are saved before the false
		// launch reads them back.
		Launch.Menu(true);
		Profile.isFirstStagePlayed = true;
		Profile.UpdateOthers();
		Profile.UpdateGold(gold);
		// Runs before the relaunch, so anything it saves is loaded the way a stored profile would
		// be.
		if (saved != null) saved();
		Launch.Menu(false);
		Engine.Frames(30);
	}

	/// <summary>A first-page button, then the menu change it starts.</summary>
	public static void Open(string click)
	{
		// The 30 frames give the page change time to finish before the test reads the next page.
		Menu.INSTANCE.firstpageMenu.SendMessage(click);
		Engine.Frames(30);
	}

	/// <summary>A tap on a button: it reaches the button only while its collider is on.</summary>
	public static void Tap(UISimpleButton button)
	{
		// A button whose collider is off ignores the tap, just as a real touch would; tests use
		// this to show that a locked or done button does nothing.
		if (button.collider.enabled) button.SendMessage("OnClick");
		Engine.Frames(30);
	}

	public static void Tap(Component c)
	{
		// No collider check here, so the handler always runs; any refusal must come from the
		// handler itself.
		c.SendMessage("OnClick");
		Engine.Frames(30);
	}

	/// <summary>The shop, past the first-purchase offer.</summary>
	public static ShopMenu OpenShop()
	{
		Open("ShopClick");
		// On the first shop open of a run the first-purchase offer stands in front of the shop;
		// OkClick passes it.
		Menu.INSTANCE.firstPurchaseMenu.SendMessage("OkClick");
		Engine.Frames(30);
		return Menu.INSTANCE.shopMenu;
	}

	public static Component Card(int type)
	{
		// The true argument includes inactive cards, so a card on a hidden tab is still found; a
		// type with no card gives null.
		foreach (ShopMenuItemAbs c in Menu.INSTANCE.shopMenu.GetComponentsInChildren<ShopMenuItemAbs>(true))
			if ((int)c.type == type) return c;
		return null;
	}

	static void Ok()
	{
		// Confirms the message box open at that moment, which is the purchase question in these
		// tests, then lets it close.
		MessageBox.INSTANCE.OKClick();
		Engine.Frames(30);
	}

	[Fact]
	public void J17_ShopSellsPacksAndExtrasForGold()
	{
		// Starts with 30 gold. The pack costs 4 G, leaving 26 gold. The no-reload extra costs 20,
		// leaving 6 gold. Grenades go from the starting 2 to 3.
		Returning(30);
		ShopMenu shop = OpenShop();
		Tap(shop.packageCheckBox);
		Assert.Equal("4 G", shop.info.costLabel.text);
		Tap(Card(8));            // the 1-grenade pack, already picked by the tab: a tap buys
		Ok();
		Assert.Equal(26, Profile.gold);
		Assert.Equal(3, Profile.grenadeNum);
		Assert.Equal("3", shop.info.grenadeNum.text);

		Tap(shop.itemCheckBox);
		Tap(Card(3));            // the damage extra is locked below level 3
		// A hiding message box means no purchase question was raised, so nothing was sold.
		Assert.True(MessageBox.INSTANCE.isHiding);
		Tap(Card(0));            // no-reload, a permanent extra
		Ok();
		Tap(Card(0));            // already owned: not sold again
		Assert.True(MessageBox.INSTANCE.isHiding);
		Assert.Equal(6, Profile.gold);
		Assert.Empty(Engine.errors);

		// After the relaunch the gold, the grenades, the owned extra and the last picked shop tab
		// index must all come back from saved data.
		Launch.Menu(false);
		Assert.Equal(6, Profile.gold);
		Assert.Equal(3, Profile.grenadeNum);
		Assert.True(Profile.additional_count[0] > 0);
		Assert.Equal(0, Constants.SHOP_ITEM_CHECKED_INDEX);
	}

	[Fact]
	public void J19_FirstPurchaseOfferComesOncePerRunBeforeTheShop()
	{
		// The first open shows only the offer; after going back, the second open in the same run
		// goes straight to the shop.
		Returning(0);
		Open("ShopClick");
		Assert.True(Menu.INSTANCE.firstPurchaseMenu.gameObject.activeSelf);
		Assert.False(Menu.INSTANCE.shopMenu.gameObject.activeSelf);
		Menu.INSTANCE.firstPurchaseMenu.SendMessage("ShopClick");
		Engine.Frames(30);
		Assert.False(Menu.INSTANCE.firstPurchaseMenu.gameObject.activeSelf);
		Assert.True(Menu.INSTANCE.shopMenu.gameObject.activeSelf);

		Menu.INSTANCE.shopMenu.SendMessage("BackClick");
		Engine.Frames(30);
		Assert.True(Menu.INSTANCE.firstpageMenu.gameObject.activeSelf);
		Open("ShopClick");
		Assert.False(Menu.INSTANCE.firstPurchaseMenu.gameObject.activeSelf);
		Assert.True(Menu.INSTANCE.shopMenu.gameObject.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J20_NotEnoughGoldLeadsToTheBank()
	{
		Returning(0);
		// The money "+" goes through the same first-purchase offer and lands on the shop with tab
		// type 2 picked.
		Menu.INSTANCE.topbar.SendMessage("MoreClick");   // the "+" by the money
		Engine.Frames(30);
		Menu.INSTANCE.firstPurchaseMenu.SendMessage("OkClick");
		Engine.Frames(30);
		ShopMenu shop = Menu.INSTANCE.shopMenu;
		Assert.True(shop.gameObject.activeSelf);
		Assert.Equal(2, Constants.SHOP_CHECKED_TYPE);

		Tap(shop.packageCheckBox);
		Tap(Card(8));
		// With 0 gold the 4 G pack is refused. Confirming the refusal leaves the shop on tab type
		// 2 with the bank box checked, and no gold or grenades change.
		Assert.Equal("ether core not enough", MessageBox.INSTANCE.titleLabel.text);
		Ok();
		Assert.Equal(2, Constants.SHOP_CHECKED_TYPE);
		Assert.True(shop.bankCheckBox.checkedObj.activeSelf);
		Assert.Equal(0, Profile.gold);
		Assert.Equal(2, Profile.grenadeNum);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J22_DailyBonusIsPaidOnceOnTheNextDay()
	{
		Returning(0);
		// Setting the saved last date to yesterday makes the next launch count as a new day, so
		// the bonus for day 2 is offered and its tile is marked.
		PlayerPrefs.SetString("lastDate", DateTime.Now.AddDays(-1).ToString());
		Launch.Menu(false);
		DailyBonusMenu bonus = Menu.INSTANCE.dailyBonusMenu;
		Assert.True(bonus.gameObject.activeSelf);
		Assert.Equal(2, Profile.currentDay);
		Assert.True(bonus.items[1].corners.activeSelf);
		int cash = Profile.cash;
		bonus.SendMessage("OKClick");
		Engine.Seconds(2);
		// The two seconds let the payout and the fade finish. The top bar label must then match
		// the new cash of 2000 more.
		Assert.Equal(cash + 2000, Profile.cash);
		Assert.False(bonus.gameObject.activeSelf);
		Assert.True(Menu.INSTANCE.firstpageMenu.gameObject.activeSelf);
		Assert.Equal((cash + 2000).ToString(), Menu.INSTANCE.topbar.cashLabel.text);
		Assert.Empty(Engine.errors);

		Launch.Menu(false);      // the same day again: no bonus
		Assert.False(Menu.INSTANCE.dailyBonusMenu.gameObject.activeSelf);
		Assert.Equal(cash + 2000, Profile.cash);
	}

	[Fact]
	public void J23_DailyTaskIsClaimedWhenDone()
	{
		// 60 kills are saved before the relaunch, which is past the first kill step of 50.
		Returning(0, () => { Profile.todayEnemyKill = 60; Profile.UpdateDailyTask(); }); // kills of today's missions
		Open("DailytaskClick");
		DailyTaskMenu tasks = Menu.INSTANCE.dailytaskMenu;
		Assert.Equal("60/50", tasks.items[0].progLabel.text);
		Tap(tasks.items[4].claimBtn);  // one mission today: not done yet
		Assert.Equal(0, Profile.gold);
		int cash = Profile.cash;
		Tap(tasks.items[0].claimBtn);
		Assert.Equal(cash + 500, Profile.cash);
		// Claiming pays 500 cash and moves the kill task to step index 1, whose goal of 100 is not
		// met, so its claim button pays nothing.
		Assert.Equal(1, Profile.todayEnemyDailyTaskIndex);
		Assert.Equal("60/100", tasks.items[1].progLabel.text);
		Tap(tasks.items[1].claimBtn);  // the next step is not done
		Assert.Equal(cash + 500, Profile.cash);
		Assert.Empty(Engine.errors);

		// Both the task index and the cash must survive a relaunch.
		Launch.Menu(false);
		Assert.Equal(1, Profile.todayEnemyDailyTaskIndex);
		Assert.Equal(cash + 500, Profile.cash);
	}

	[Fact]
	public void J24_SlotMachineSpinsOnceFreeThenForMoney()
	{
		// Gives 20000 cash, so paid spins at 1000C never run short during the loop.
		Returning(0, () => Profile.UpdateCash(20000));
		Open("SlotClick");
		SlotMenu slot = Menu.INSTANCE.slotMenu;
		Assert.Equal("[ffff00]free", slot.costLabel.text);
		SlotMenuItemController machine = slot.controllers[0];
		// each prize the machine shows is paid to what its icon shows, extras too, until one extra is won
		string[] icons = { "icon_cash", "shopmenu_icon_gold", "icon_grenade", "icon_bloodbox", "readymenu_icon_armor", "readymenu_icon_infinity", "readymenu_icon_noreload" };
		// The order matches icons, so the index of an icon picks the held amount that its prize
		// must raise.
		Func<int[]> held = () => new[] { Profile.cash, Profile.gold, Profile.grenadeNum, Profile.bloodboxNum,
			Profile.additional_count[(int)ShopItemType.ARMOR], Profile.additional_count[(int)ShopItemType.INFINITY], Profile.additional_count[(int)ShopItemType.NORELOAD] };
		bool extraWon = false;
		for (int spin = 0; spin < 10 && !extraWon; spin++)
		{
			int[] before = held();
			// From the second spin on, the 1000C cost comes out of the cash before the spin.
			// Taking it off before makes after minus before equal to the prize alone.
			if (spin > 0) { Assert.Equal("1000C", slot.costLabel.text); before[0] -= 1000; }
			Tap(slot.spinBtn);
			// The spin button's collider comes back on only when the reels stop; 600 frames is the
			// limit.
			Assert.True(Engine.RunUntil(() => slot.spinBtn.collider.enabled, 600));
			Assert.Equal(0, Profile.todayFreeSpin1);
			int[] after = held();
			// Only prize labels at full alpha were shown this spin, up to three; the loop stops at
			// the first one that is hidden.
			for (int i = 0; i < 3 && machine.gotLabel[i].alpha == 1f; i++)
			{
				int k = Array.IndexOf(icons, machine.gotIcon[i].spriteName);
				Assert.Equal(int.Parse(machine.gotLabel[i].text), after[k] - before[k]);
				// Indexes 4 to 6 are the extras, so winning one ends the loop; at most 10 spins
				// are tried.
				extraWon |= k >= 4;
			}
		}
		Assert.True(extraWon);
		Tap(slot.rightArrow);    // the gold machine: its free spin, then 5 G the player does not have
		Tap(slot.spinBtn);
		Assert.True(Engine.RunUntil(() => slot.spinBtn.collider.enabled, 600));
		// The free gold spin has been used and the player has no gold, so the next spin must be
		// refused and leave the gold as it was.
		int gold = Profile.gold;
		Tap(slot.spinBtn);
		Assert.Equal("ether core not enough", MessageBox.INSTANCE.titleLabel.text);
		Assert.Equal(gold, Profile.gold);
		Assert.Empty(Engine.errors);

		// After a relaunch every held amount, the used free spins and the gold machine tab must
		// all be unchanged.
		int[] kept = held();
		Launch.Menu(false);
		Assert.Equal(0, Profile.todayFreeSpin1 + Profile.todayFreeSpin2);
		Assert.Equal(kept, held());
		Assert.Equal(1, Constants.SLOT_CHECKED_TAB);
	}

	[Fact]
	public void J27_ProfileShowsTheSavedStatistics()
	{
		Returning(0, () => {
			// These totals and 250 exp are saved before the relaunch. The labels must then show
			// them, with 250 exp as level 2 and 50 of 400 toward the next.
			Profile.totalEnemyKill = 40; Profile.totalHeadshot = 12; Profile.totalMission = 5; Profile.totalMissionRate[1] = 2;
			Profile.UpdateAchievement();
			Profile.currentExp = 250;
			Profile.UpdateExp();
		});
		Open("MoreClick");
		MoreMenu more = Menu.INSTANCE.moreMenu;
		Assert.Equal(1, Constants.MORE_CHECKED_TAB);   // a reward to claim opens the achievements first
		Tap(more.profileCheck);
		Assert.Equal(0, Constants.MORE_CHECKED_TAB);
		Assert.True(more.profileCheck.checkedObj.activeSelf);
		MoreMenuProfile prof = more.prof;
		Assert.Equal("lv.2", prof.levelLabel.text);
		Assert.Equal("50/400", prof.levelNumLabel.text);
		Assert.Equal("40", prof.killsTweener.GetComponent<UILabel>().text);
		Assert.Equal("12", prof.headshotsTweener.GetComponent<UILabel>().text);
		Assert.Equal("5", prof.missionTweener.GetComponent<UILabel>().text);
		Assert.Equal("2", prof.rateTweeners[1].GetComponent<UILabel>().text);
		Assert.Empty(Engine.errors);
	}

	static void Claim(MoreMenuAchieve achieve)
	{
		// Claims only while the claim button's collider is on, so a done or locked achievement
		// pays nothing.
		if (achieve.claimBtnCollider.enabled) achieve.ClaimClick();
		Engine.Frames(30);
	}

	[Fact]
	public void J28_AchievementRewardsAreClaimedOnce()
	{
		Returning(20, () => { Profile.totalEnemyKill = 60; Profile.UpdateAchievement(); });
		// 60 kills finish two achievements, and both count as new before the page is opened.
		Assert.Equal(2, MoreMenuAchieve.newAchieveCount);
		Open("MoreClick");
		MoreMenuAchieve achieve = Menu.INSTANCE.moreMenu.achi;
		Assert.Equal("reward   100C", achieve.infoLabel.text);
		int cash = Profile.cash;
		Claim(achieve);
		Claim(achieve);          // claimed already
		Assert.Equal(cash + 100, Profile.cash);
		MoreMenuAchievementItem[] items = achieve.GetComponentsInChildren<MoreMenuAchievementItem>(true);
		Assert.Equal("Received", items[0].progLabel.text);
		Tap(items[1]);
		Claim(achieve);
		Tap(items[2]);           // 200 kills: not yet
		Claim(achieve);
		// 100 from the first item and 500 from the second make 600. The 200-kill item stays at
		// 60/200.
		Assert.Equal(cash + 600, Profile.cash);
		Assert.Equal("60/200", items[2].progLabel.text);
		Tap(achieve.rightArrow);
		Tap(achieve.rightArrow); // the extras: no-reload, not owned yet, is bought in the shop
		// Buys the no-reload extra in the shop, which uses up the 20 gold. Coming back, the extras
		// achievement can be claimed and pays 5 gold.
		Menu.INSTANCE.topbar.SendMessage("MoreClick");
		Engine.Frames(30);
		Menu.INSTANCE.firstPurchaseMenu.SendMessage("OkClick");
		Engine.Frames(30);
		Tap(Menu.INSTANCE.shopMenu.itemCheckBox);
		Tap(Card(0));
		Ok();
		Menu.INSTANCE.shopMenu.SendMessage("BackClick");
		Engine.Frames(30);
		Claim(achieve);          // back on it: now claimable
		Assert.Equal(5, Profile.gold);
		Assert.Empty(Engine.errors);

		Launch.Menu(false);
		Assert.Equal(cash + 600, Profile.cash);
		// All new achievements were claimed, so the count is 0 after the relaunch.
		Assert.Equal(0, MoreMenuAchieve.newAchieveCount);
	}

	[Fact]
	public void J29_SettingsAreToggledAndKept()
	{
		Returning(0);
		List<string> log = new List<string>();
		Action<string> keep = log.Add;
		// Collects each Debug line so the toasts can be checked; the handler is removed before the
		// asserts.
		Debug.logged += keep;
		FirstpageSettingsController settings = Menu.INSTANCE.firstpageMenu.settingController;
		settings.SettingOnClick();
		settings.SettingOffClick();  // still opening: ignored
		Engine.Frames(30);
		Assert.True(settings.buttonSettingOff.activeSelf);
		// Each settings item is tapped once, which flips music, sound and notifications and opens
		// the page link.
		foreach (FirstpageSettingsItem item in settings.settingItems) Tap(item);
		Debug.logged -= keep;
		Assert.False(Profile.musicEnable);
		Assert.False(AudioManager.INSTANCE.audioMgr.isPlaying);
		Assert.False(Profile.soundEnable);
		Assert.True(Profile.notificationEnable);
		Assert.Contains("Log: Toast: Music Off", log);
		Assert.Contains("Log: Toast: Notification On", log);
		Assert.Equal("firstpage_setting_music_off", settings.settingItems[0].GetComponentsInChildren<UISprite>()[1].spriteName);
		Assert.Contains("https://www.facebook.com/pages/Example-Page/000000000000", Application.openedUrls);
		Assert.Empty(Engine.errors);

		// The relaunch must keep every toggle, and music must stay silent.
		Launch.Menu(false);
		Assert.False(Profile.musicEnable);
		Assert.False(Profile.soundEnable);
		Assert.True(Profile.notificationEnable);
		Assert.False(AudioManager.INSTANCE.audioMgr.isPlaying);
	}

	[Fact]
	public void J32_NewPlayerRewardIsGivenOnce()
	{
		Launch.Menu(true);           // the tutorial's first run: no reward yet
		// No reward on the tutorial launch; it shows on the next launch. After one confirmation it
		// pays 5000 cash, 10 gold and 3 grenades, and it does not show again.
		Assert.False(FreshRewardMessageBox.INSTANCE.gameObject.activeSelf);
		Launch.Menu(false);
		Assert.True(FreshRewardMessageBox.INSTANCE.gameObject.activeSelf);
		int cash = Profile.cash, gold = Profile.gold, grenades = Profile.grenadeNum;
		FreshRewardMessageBox.INSTANCE.OKClick();
		FreshRewardMessageBox.INSTANCE.CancelClick(); // a second tap while it fades pays nothing
		Engine.Seconds(2);
		Assert.False(FreshRewardMessageBox.INSTANCE.gameObject.activeSelf);
		Assert.Equal(cash + 5000, Profile.cash);
		Assert.Equal(gold + 10, Profile.gold);
		Assert.Equal(grenades + 3, Profile.grenadeNum);
		Assert.Empty(Engine.errors);

		Launch.Menu(false);
		Assert.False(FreshRewardMessageBox.INSTANCE.gameObject.activeSelf);
		Assert.Equal(cash + 5000, Profile.cash);
		Assert.Equal(grenades + 3, Profile.grenadeNum);
	}

	[Fact]
	public void J33_TopBarShowsMoneyAndLevel()
	{
		// Gold is 7 with 250 exp. The labels read lv.2 and 12%, and 50 of 400 is 12.5, so the
		// shown percent drops the fraction.
		Returning(7, () => { Profile.currentExp = 250; Profile.UpdateExp(); });
		TopbarMenu topbar = Menu.INSTANCE.topbar;
		Assert.Equal("6000", topbar.cashLabel.text);
		Assert.Equal("7", topbar.goldLabel.text);
		Assert.Equal("lv.2", topbar.levelLabel.text);
		Assert.Equal("12%", topbar.levelProgLabel.text);
		topbar.UpdateMoney();        // nothing changed
		Engine.Frames(30);
		Assert.Equal("6000", topbar.cashLabel.text);
		// Cash drops by 1500 and gold rises by 3. After two seconds of the label count the labels
		// read 4500 and 10.
		Profile.UpdateCash(-1500);
		Profile.UpdateGold(3);
		topbar.UpdateMoney();
		Engine.Seconds(2);
		Assert.Equal("4500", topbar.cashLabel.text);
		Assert.Equal("10", topbar.goldLabel.text);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J34_FirstPageAdIsAskedForOncePerRunAndNoneComes()
	{
		List<string> log = new List<string>();
		Action<string> keep = log.Add;
		// The hook goes in before Returning, so the logs of both launches are caught.
		Debug.logged += keep;
		Returning(0, () => { Profile.totalMission = 3; Profile.UpdateAchievement(); });
		Engine.Seconds(5);
		// Loading the menu again in the same run must not ask for the first-page ad a second time.
		Scenes.Load("_menu");        // back to the menu in the same run
		Engine.Seconds(5);
		Debug.logged -= keep;
		Assert.True(AlmeliaAdController.isFirstpageAdShown);
		// No ad arrives, and exactly one load failure is logged over both menu loads.
		Assert.Single(log.FindAll(l => l == "Log: Applovin Load Failed"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J30_TutorialShowsItsStepsInOrderAndGoesOnAfterTheFirstMission()
	{
		Launch.Menu(true);
		HelpItem[] steps = TutorialController.INSTANCE.items;
		Assert.True(steps[0].gameObject.activeSelf);
		Assert.Equal(1, Profile.turorialIndex);
		// Touch stays off until the first tip has been written out, which the 30 frames allow.
		Assert.False(Menu.isTouchable);      // until the tip has been written out
		Engine.Frames(30);
		Assert.True(Menu.isTouchable);
		// Back is refused during the tutorial; no message box opens.
		Menu.INSTANCE.Back();                // no way out of the tutorial
		Assert.True(MessageBox.INSTANCE.isHiding);

		for (int i = 0; i < 10; i++)         // weapon, info, buy, equip, ammo, back, back, mission, accept, play
		{
			// Each step waits until touch is on and no box is open. The tutorial index must be one
			// ahead of the step about to be clicked.
			Assert.True(Engine.RunUntil(() => Menu.isTouchable && MessageBox.INSTANCE.isHiding, 200), "step " + i);
			Assert.Equal(i + 1, Profile.turorialIndex);
			steps[i].Click();
			// Step 2 is the purchase, which asks for confirmation first.
			if (i == 2) { Engine.Frames(20); MessageBox.INSTANCE.OKClick(); } // the buy asks first
		}
		// The last step, Play, loads the game scene with a weapon equipped.
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "_game", 100));
		Assert.True(Profile.primitive_weapon >= 0);
		Assert.Equal(10, Profile.turorialIndex);
		Scenes.Load("_menu");                // back from the mission, in the same run
		Assert.Equal(10, Profile.turorialIndex);
		// After the mission, step 10 waits until the new-player reward box has been confirmed, and
		// then the index moves to 11.
		Assert.False(TutorialController.INSTANCE.items[10].gameObject.activeSelf);
		FreshRewardMessageBox.INSTANCE.OKClick();
		Engine.Seconds(1);
		Assert.True(TutorialController.INSTANCE.items[10].gameObject.activeSelf);
		Assert.Equal(11, Profile.turorialIndex);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J31_FirstPageHintsAreShownUntilSeen()
	{
		Returning(0);
		HelpItem shopHint = HelpController.INSTANCE.items[(int)HelpType.FPShop];
		Assert.True(shopHint.gameObject.activeSelf);
		Assert.True(shopHint.tip.gameObject.activeSelf);
		Open("ShopClick");
		// Opening the shop hides its hint and saves it as seen. After the relaunch the shop hint
		// stays hidden while the daily task hint shows.
		Assert.False(shopHint.gameObject.activeSelf);
		Assert.True(Profile.helpShown[(int)HelpType.FPShop]);
		Assert.Empty(Engine.errors);

		Launch.Menu(false);
		Assert.False(HelpController.INSTANCE.items[(int)HelpType.FPShop].gameObject.activeSelf);
		Assert.True(HelpController.INSTANCE.items[(int)HelpType.FPDailyTask].gameObject.activeSelf);
	}
}
