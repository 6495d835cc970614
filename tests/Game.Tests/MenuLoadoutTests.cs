using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Menu jobs J4-J16 from the _menu scene: the buttons' handlers called as the buttons call them, the menu
/// transitions run through the tweens' callbacks, the results read from Profile and again after a reload.</summary>
public class MenuLoadoutTests
{
	/// <summary>A returning player, past the tutorial and the first mission, whose saved profile also holds what setup
	/// sets; the program starts anew and shows the first page.</summary>
	static void Returning(Action setup = null)
	{
		// The first launch builds a fresh profile; what is set after it must be saved before the
		// second launch, which reads the profile back as a returning player's would.
		Launch.Menu(true);
		Profile.isFirstStagePlayed = true;
		if (setup != null) setup();
		// Without this save the second launch would load a profile with none of the fields set
		// above.
		Profile.UpdateAll();
		Launch.Menu(false);
		// Waits on isTouchable too, because input sent while a menu is still changing is not taken
		// (see J5).
		Assert.True(Engine.RunUntil(() => Menu.nowMenu == Menu.FIRSTPAGE && Menu.isTouchable, 100));
	}

	/// <summary>Sends a button's message to the menu shown, and runs until the menu asked for has shown.</summary>
	static void Go(string click, int menu)
	{
		// The message goes to whichever menu shows now, so each Go must start from a settled menu;
		// the previous wait ensures that.
		Menu.INSTANCE.GetMenu(Menu.nowMenu).SendMessage(click);
		// The click name is the failure message, so a stuck transition names the button that
		// started it.
		Assert.True(Engine.RunUntil(() => Menu.nowMenu == menu && Menu.isTouchable, 100), click);
		Assert.True(Menu.INSTANCE.GetMenu(menu).gameObject.activeSelf);
	}

	/// <summary>
	/// 20 frames let the button's reaction finish before the next check.
	/// </summary>
	static void Click(Component button) { button.SendMessage("OnClick"); Engine.Frames(20); }
	static void Escape() { Input.QueueKeys(KeyCode.Escape); Engine.Frames(2); }

	/// <summary>The title of the message box shown, or null.</summary>
	static string Box() { return MessageBox.INSTANCE.isHiding ? null : MessageBox.INSTANCE.titleLabel.text; }
	/// <summary>
	/// Also checks the box's camera object is off, so no hidden box is left over the next step.
	/// </summary>
	static void Answer(bool ok)
	{
		if (ok) MessageBox.INSTANCE.OKClick(); else MessageBox.INSTANCE.CancelClick();
		Engine.Frames(20);
		Assert.Null(Box());
		Assert.False(MessageBox.INSTANCE.camObj.activeSelf);
	}

	/// <summary>Taps the first mission point on the globe and accepts it: the Ready screen shows.</summary>
	static void AcceptMission()
	{
		// Array.Find returns the first active point, skipping points hidden on the globe; with
		// none active it returns null and the call throws.
		Array.Find(Menu.INSTANCE.missionMenu.points.points, p => p.gameObject.activeSelf).MissionClick();
		Engine.Frames(30);
		Go("AcceptClick", Menu.READY);
	}

	[Fact]
	public void J4_FirstPageOpensEachMenuAndComesBack()
	{
		Returning();
		foreach (var (click, menu) in new[] { ("WeaponClick", Menu.WEAPON), ("MercenaryClick", Menu.MERCENARY), ("MoreClick", Menu.MORE),
			("DailytaskClick", Menu.DAILYTASK), ("SlotClick", Menu.SLOT) })
		{
			Go(click, menu);
			Assert.False(Menu.INSTANCE.firstpageMenu.gameObject.activeSelf);
			if (menu == Menu.MORE) Go("BackClick", Menu.READY); // More's back goes to Ready (MoreMenuController)
			Go("BackClick", Menu.FIRSTPAGE);
			Assert.False(Menu.INSTANCE.GetMenu(menu).gameObject.activeSelf);
			// Coming back to the first page shows the mission points on the globe again.
			Assert.True(Menu.INSTANCE.missionMenu.points.gameObject.activeSelf);
		}
		// The two hints are checked again after a relaunch, so they must be saved, not only held
		// in memory.
		Assert.True(Profile.helpShown[(int)HelpType.FPWeapon] && Profile.helpShown[(int)HelpType.FPMercenary]);
		Launch.Menu(false);
		Assert.True(Profile.helpShown[(int)HelpType.FPWeapon] && Profile.helpShown[(int)HelpType.FPMercenary]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J5_BackKeyGoesUpAMenuAndOnTheFirstPageAsksToQuit()
	{
		Returning();
		// Sent without waiting, so the next Escape lands while the change of menu is still
		// running.
		Menu.INSTANCE.firstpageMenu.SendMessage("WeaponClick");
		Escape(); // pressed during the change of menu: not taken
		Assert.True(Engine.RunUntil(() => Menu.nowMenu == Menu.WEAPON && Menu.isTouchable, 100));
		Escape();
		Assert.True(Engine.RunUntil(() => Menu.nowMenu == Menu.FIRSTPAGE && Menu.isTouchable, 100));

		AcceptMission();
		Go("Change1Click", Menu.WEAPON);
		Escape(); // the weapons menu opened from Ready goes back to Ready
		Assert.True(Engine.RunUntil(() => Menu.nowMenu == Menu.READY && Menu.isTouchable, 100));
		Escape();
		Assert.True(Engine.RunUntil(() => Menu.nowMenu == Menu.FIRSTPAGE && Menu.isTouchable, 100));

		// Cleared first so only the answer below can set it.
		Application.quitRequested = false;
		Escape();
		Assert.Equal("exit game", Box());
		Escape(); // a second back closes the question
		Engine.Frames(20);
		Assert.Null(Box());
		Assert.False(Application.quitRequested);
		// A third back asks again, and OK on it requests the quit.
		Escape();
		Answer(true);
		Assert.True(Application.quitRequested);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J6_SelectAMissionOnTheGlobeAndABonusMissionRunsOut()
	{
		Returning(() =>
		{
			StageDataManager.AddStage(LevelMode.LEVEL_RESCUE, 1, "1", LevelLineType.LEVEL_BONUS_LINE);
			// Added second, this stage is the one shown by points[2] and found by GetStageData(2)
			// below.
			StageData old = StageDataManager.AddStage(LevelMode.LEVEL_RESCUE, 2, "1", LevelLineType.LEVEL_BONUS_LINE);
			// 15 minutes are 900 seconds, so 901 puts it one second past the limit.
			old.bonusCreateSecondString = "" + (old.bonusCreateSecond - 901); // made more than 15 minutes ago
			// Saved so the relaunch reads both bonus times from storage.
			StageDataManager.SaveStageData();
		});
		MissionMenu mission = Menu.INSTANCE.missionMenu;
		MissionMenuPointNew[] points = mission.points.points;
		Engine.Frames(60); // the points check their countdown once a second
		Assert.False(points[2].gameObject.activeSelf); // run out: gone from the globe and from the saved missions
		Assert.Null(StageDataManager.GetStageData(2));
		Assert.True(points[0].gameObject.activeSelf && points[1].gameObject.activeSelf);
		// The fresh bonus has just started its countdown, so it reads 14:xx or 15:xx.
		Assert.Matches(new Regex(@"^1[45]:\d\d$"), points[1].label.text);
		// Accept stays off until a mission is selected; it turns on after the click below.
		Assert.False(Menu.INSTANCE.firstpageMenu.acceptBtnTweener.collider.enabled);
		// a drag on the touchpad turns the globe further than it turns by itself in the same time
		Func<float> turned = () => { Vector3 f = mission.points.transform.rotation * Vector3.forward; Engine.Frames(30); return (mission.points.transform.rotation * Vector3.forward - f).magnitude; };
		float alone = turned();
		Assert.True(Menu.INSTANCE.touchpad.gameObject.activeInHierarchy);
		Menu.INSTANCE.touchpad.SendMessage("OnDrag", new Vector2(40, 0));
		// A factor of 5 leaves room for the globe's own turn varying between the two measures.
		Assert.True(turned() > 5 * alone);

		// Read before the click so Assert.Same checks the very object selected.
		StageData bonus = StageDataManager.GetStageData(1);
		points[1].MissionClick();
		Engine.Frames(40);
		Assert.Same(bonus, StageDataManager.selectData);
		Assert.False(mission.points.gameObject.activeSelf);
		Assert.True(mission.info.gameObject.activeSelf);
		Assert.Equal("bonus: SSS", mission.info.titleLabel.text);
		Assert.Matches(new Regex(@"^1[45]:\d\d  reward    5G    " + bonus.cashReward + "C$"), mission.info.rewardLabel.text);
		Assert.True(Menu.INSTANCE.firstpageMenu.acceptBtnTweener.collider.enabled);
		// After the reload the expired bonus stays deleted and the live one stays saved.
		Launch.Menu(false);
		Assert.Null(StageDataManager.GetStageData(2));
		Assert.NotNull(StageDataManager.GetStageData(1));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J7_AcceptTheMissionAndOpenReady()
	{
		// Five grenades, so the label differs from the default count of 2 shown for med gel.
		Returning(() => Profile.grenadeNum = 5);
		StageData main = StageDataManager.GetStageData(0);
		AcceptMission();
		Assert.Same(main, StageDataManager.selectData);
		Assert.False(Menu.INSTANCE.firstpageMenu.gameObject.activeSelf);
		ReadyMenuInfo info = Menu.INSTANCE.readyMenu.info;
		Assert.Equal("*5", info.grenadeLabel.text);
		// A new profile holds 2 med gels; J9 and J20 rely on the same default.
		Assert.Equal("*2", info.bloodboxLabel.text);
		Assert.Equal("equip", info.gun1.labelName.text);
		Assert.False(info.medalEquips[0].objLock.activeSelf); // one extra box open of five
		Assert.True(info.medalEquips[1].objLock.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J11_PlayLoadsTheGameWithTheMissionOnlyWithAGun()
	{
		Returning();
		AcceptMission();
		StageData mission = StageDataManager.selectData;
		Menu.INSTANCE.readyMenu.SendMessage("PlayClick");   // no gun equipped yet
		Engine.Frames(20);
		Assert.NotNull(Box());
		// Cancelling the question keeps the menu scene loaded.
		Answer(false);
		Assert.Equal("_menu", Application.loadedLevelName);
		// Equips gun 0 directly, so the second Play passes the gun check.
		Profile.primitive_weapon = 0;
		Menu.INSTANCE.readyMenu.SendMessage("PlayClick");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "_game", 10));
		Assert.NotNull(InGameRoot.instance);
		Assert.Same(mission, StageDataManager.selectData);
		// The menu to show on return from the game is the first page.
		Assert.Equal(Menu.FIRSTPAGE, Menu.targetMenu);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J8_BuyEquipAndUnequipExtrasAndOpenABox()
	{
		// 20 G of this pays for the no-reload extra (the shop in J17 also goes 26 → 6); the second
		// box and the second extra take the other 25, leaving 5.
		Returning(() => Profile.gold = 50);
		AcceptMission();
		ReadyMenu ready = Menu.INSTANCE.readyMenu;
		ReadyMenuMedal[] medals = ready.medals.medals;
		ReadyMenuMedalEquip[] boxes = ready.info.medalEquips;
		// ItemDown only shows the description; nothing is bought.
		medals[0].ItemDown();
		Engine.Frames(30);
		Assert.Equal("No Reload: no reloading in one mission", ready.medals.labelInfo.text);

		medals[0].ItemClick(); // none owned: buy one
		Assert.Equal("buy extra", Box());
		Answer(true);
		Assert.Equal(1, Profile.additional_count[0]);
		Assert.Equal("O", medals[0].labelNum.text); // the first three are shown as owned, not counted
		medals[0].ItemClick(); // owned: into the first free box
		Engine.Frames(20);
		// additional_equiped is indexed by box and holds the extra's index; -1 marks an empty box.
		Assert.Equal(0, Profile.additional_equiped[0]);
		Assert.True(boxes[0].spriteItem.gameObject.activeSelf);

		ready.SendMessage("LockClick");
		Assert.Equal("buy extra box", Box());
		Answer(true);
		Assert.Equal(2, Profile.additional_box_count);
		Assert.False(boxes[1].objLock.activeSelf);
		medals[1].ItemClick();
		// This answer buys the second extra; the click after it puts it in box 1, since box 0 is
		// taken.
		Answer(true);
		medals[1].ItemClick();
		Engine.Frames(20);
		Assert.Equal(1, Profile.additional_equiped[1]);
		boxes[0].ItemClick(); // unequip: it flies back, then the box is empty
		Engine.Frames(20);
		Assert.Equal(-1, Profile.additional_equiped[0]);
		Assert.False(boxes[0].spriteItem.gameObject.activeSelf);
		Assert.Equal(50 - 20 - 10 - 15, Profile.gold);

		medals[2].ItemClick(); // 25 G with 5: not enough, nothing bought
		Assert.Equal("ether core not enough", Box());
		Answer(false);
		Assert.Equal(0, Profile.additional_count[2]);
		Assert.Equal(5, Profile.gold);

		Launch.Menu(false);
		// Five entries, one per box: only box 1 still holds an extra after the unequip.
		Assert.Equal(new[] { -1, 1, -1, -1, -1 }, Profile.additional_equiped);
		Assert.Equal(1, Profile.additional_count[0]);
		Assert.Equal(2, Profile.additional_box_count);
		Assert.Equal(5, Profile.gold);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J9_BuyAGrenadeAndAMedGelOnReady()
	{
		// 10 G pays for a grenade (4) and a med gel (3), leaving 3, short of a second grenade.
		Returning(() => Profile.gold = 10);
		AcceptMission();
		ReadyMenu ready = Menu.INSTANCE.readyMenu;
		ready.SendMessage("GrenadeClick");
		Assert.Equal("buy grenade", Box());
		Answer(true);
		ready.SendMessage("BloodBoxClick");
		Assert.Equal("buy med gel", Box());
		Answer(true);
		// Each buy adds one to the default of 2.
		Assert.Equal(3, Profile.grenadeNum);
		Assert.Equal(3, Profile.bloodboxNum);
		Assert.Equal(10 - 4 - 3, Profile.gold);
		Assert.Equal("*3", ready.info.grenadeLabel.text);
		Assert.Equal("*3", ready.info.bloodboxLabel.text);

		ready.SendMessage("GrenadeClick"); // 4 G with 3: not enough, nothing bought
		Assert.Equal("ether core not enough", Box());
		Answer(false);
		Assert.Equal(3, Profile.grenadeNum);

		Launch.Menu(false);
		Assert.Equal(3, Profile.grenadeNum);
		Assert.Equal(3, Profile.bloodboxNum);
		Assert.Equal(3, Profile.gold);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J10_RepairAndUpgradeArmor()
	{
		// With 15 G the upgrade at 10 G leaves 5, too little for the next one at 12 G; the repair
		// is paid in cash.
		Returning(() => { Profile.currentExp = 2000; Profile.gold = 15; }); // level 5 opens the armor
		AcceptMission();
		ReadyMenuArmor armor = Menu.INSTANCE.readyMenu.armor;
		Assert.True(armor.unlockObj.activeSelf);
		Assert.Equal("0%", armor.repairLabel.text);
		Click(armor.repairBtn);
		Assert.Equal("armor repair", Box());
		Answer(true);
		Assert.Equal(50, Profile.armorBlood);
		// From 0% to full is 50 armor points at 20 C each, taken from the default 6000 C: 6000 −
		// 1000 = 5000.
		Assert.Equal(6000 - 50 * 20, Profile.cash);
		Assert.Equal("100%", armor.repairLabel.text);
		Click(armor.upgradeBtn);
		Assert.Equal("armor upgrade", Box());
		Answer(true);
		Assert.Equal(1, Profile.armorLevel);
		// The upgrade raises the full armor from 50 to 60; the label shows armorLevel + 1.
		Assert.Equal(60, Profile.armorBlood);
		Assert.Equal(5, Profile.gold);
		Assert.Equal("lv.2", armor.levelLabel.text);

		Click(armor.upgradeBtn); // 12 G with 5: not enough, no upgrade
		Assert.Equal("ether core not enough", Box());
		Answer(false);
		Assert.Equal(1, Profile.armorLevel);

		Launch.Menu(false);
		Assert.Equal(1, Profile.armorLevel);
		Assert.Equal(60, Profile.armorBlood);
		Assert.Equal(5000, Profile.cash);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J12_J13_J14_BuyUpgradeEquipAGunAndBuyAmmo()
	{
		// 3150 C covers the striker (1000), its upgrade (500), ammo (100) and the Talos Spark
		// (1500), leaving 50, short of the 750 upgrade.
		Returning(() => Profile.cash = 3150);
		Go("WeaponClick", Menu.WEAPON);
		WeaponMenu weapon = Menu.INSTANCE.weaponMenu;
		WeaponMenuInfo info = weapon.info;
		Assert.Equal("1000C", info.costLabel.text); // Evo Striker, selected at first
		weapon.SendMessage("BuyClick");
		Assert.Equal("buy  striker", Box());
		Answer(true);
		// A second Buy on an owned gun upgrades it.
		weapon.SendMessage("BuyClick");
		Assert.Equal("upgrade  striker", Box());
		Answer(true);
		Assert.Equal(2, GunData.gunLevel[0]);
		Assert.Equal(3150 - 1000 - 500, Profile.cash);
		Assert.Equal("2", info.levelLabel.text);
		Click(info.infoButton); // the gun's detail page, and back
		Assert.True(weapon.weaponShow.gameObject.activeSelf);
		weapon.SendMessage("InfoBackClick");
		Assert.False(weapon.weaponShow.gameObject.activeSelf);

		Click(info.equipButton); // J13
		Assert.Equal(0, Profile.primitive_weapon);
		Assert.True(weapon.transform.Find("gun0").GetComponent<WeaponMenuItem>().spriteSign.gameObject.activeSelf);
		Click(info.ammoButton); // J14
		// The total stays 120; the label splits it by the lv.2 clip, 33 + 87 = 120.
		Assert.Equal(30 + 90, GunData.totalBullet(0));
		Assert.Equal("33/87", info.ammoLabel.text); // a clip of 33 at lv.2, the rest in reserve
		Assert.Equal(1550, Profile.cash);

		Click(weapon.talosCheckBox);
		// The Talos tab sets the selected weapon type to 1.
		Assert.Equal(1, Constants.WEAPONMENU_SELECTED_TYPE);
		weapon.SendMessage("BuyClick"); // Talos Spark
		Answer(true);
		Click(info.equipButton);
		Assert.Equal(7, Profile.secondary_weapon);
		Click(info.unequipButton);
		Assert.Equal(-1, Profile.secondary_weapon);
		Assert.Equal(50, Profile.cash);
		weapon.SendMessage("BuyClick"); // 750 C with 50: not enough, no upgrade
		Assert.Equal("union bill not enough", Box());
		Answer(false);
		Click(info.ammoButton);
		Assert.Equal("union bill not enough", Box());
		Answer(false);
		Assert.Equal(1, GunData.gunLevel[7]);
		Assert.Equal(30, GunData.totalBullet(7));
		Click(weapon.transform.Find("gun8")); // Tesla opens at Spark lv.4
		Assert.Equal("text_locked", info.buySprite.spriteName);
		Assert.False(info.buyButton.collider.enabled);

		Launch.Menu(false);
		// Fourteen guns; only gun 0 (lv.2) and gun 7 (lv.1) are owned.
		Assert.Equal(new[] { 2, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0 }, GunData.gunLevel);
		Assert.Equal(120, GunData.totalBullet(0));
		Assert.Equal(0, Profile.primitive_weapon);
		Assert.Equal(-1, Profile.secondary_weapon);
		Assert.Equal(50, Profile.cash);
		// The gun last viewed under type 1 (gun 8) is kept across the reload.
		Assert.Equal(8, Constants.WEAPONMENU_SELECTED[1]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J15_J16_HireAMercenaryAndChooseTheCompanion()
	{
		// 6000 C default + 1000 = 7000: the hire at 3000 leaves 4000, and the upgrade at 4000
		// leaves 0.
		Returning(() => { Profile.mercenary_isLocked[0] = false; Profile.UpdateCash(1000); }); // Leila, opened by a mission
		Go("MercenaryClick", Menu.MERCENARY);
		MercenaryMenu mercenary = Menu.INSTANCE.mercenaryMenu;
		MercenaryMenuInfo info = mercenary.info;
		Assert.Equal("3000C", info.costLabel.text);
		mercenary.SendMessage("BuyClick");
		Assert.Equal("hire  ", Box());
		Answer(true);
		Assert.Equal(1, Profile.mercenary_level[0]);
		Assert.Equal(0, Profile.mercenary_current); // hired, she joins
		Assert.Equal(4000, Profile.cash);
		// The cost label now shows the upgrade price, which takes all the cash left.
		Assert.Equal("4000C", info.costLabel.text);
		mercenary.SendMessage("BuyClick"); // the upgrade shows her stat bars
		Assert.Equal("upgrade  ", Box());
		Assert.True(MessageBox.INSTANCE.mercenaryBars.gameObject.activeSelf);
		Assert.False(MessageBox.INSTANCE.weaponBars.gameObject.activeSelf);
		Answer(true);
		Assert.Equal(2, Profile.mercenary_level[0]);
		mercenary.SendMessage("BuyClick"); // with 0 C: not enough, no upgrade
		Assert.Equal("union bill not enough", Box());
		Answer(false);
		Assert.Equal(2, Profile.mercenary_level[0]);

		Click(info.restBtn); // J16
		// Rest and join switch the companion between none (-1) and mercenary 0.
		Assert.Equal(-1, Profile.mercenary_current);
		Click(info.joinBtn);
		Assert.Equal(0, Profile.mercenary_current);
		Click(info.restBtn);
		Assert.Equal(-1, Profile.mercenary_current);

		Click(mercenary.rightArrow); // Gurney: locked, nothing to buy or join
		Assert.Equal(1, Constants.MERCENARY_CHECKED_INDEX);
		Assert.Equal("unlock in some main mission", info.nameLabel.text);
		Assert.False(info.buyBtn.collider.enabled || info.joinBtn.collider.enabled);

		Launch.Menu(false);
		Assert.Equal(2, Profile.mercenary_level[0]);
		Assert.Equal(-1, Profile.mercenary_current);
		Assert.True(Profile.mercenary_isLocked[1]);
		// The mercenary last viewed is kept across the reload.
		Assert.Equal(1, Constants.MERCENARY_CHECKED_INDEX);
		Assert.Equal(0, Profile.cash);
		Assert.Empty(Engine.errors);
	}
}
