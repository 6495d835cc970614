using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

/// <summary>The end of a mission and what surrounds the fight: pause, hints, success or failure and the revive, a
/// companion's unlock, the results, the HUD layout, and the editor's data tools.</summary>
public class GameEndTests
{
	/// <summary>
	/// Read on each use, so that these always refer to the mission now running, not to one started
	/// earlier.
	/// </summary>
	static PauseMenu Pause { get { return Mission.Game.inGameUI.pauseMenu; } }
	static MessageBox Box { get { return MessageBox.INSTANCE; } }
	static EndMenu Results { get { return Mission.Game.endMenuObj.GetComponentInChildren<EndMenu>(); } }

	/// <summary>The in-game message box is up with the given title.</summary>
	static bool Asks(string title) { return Box.camObj.activeSelf && !Box.isHiding && Box.titleLabel.text == title; }

	/// <summary>Fights on, taking the revive the game offers (while the gold lasts) and a med gel when low, until done.</summary>
	internal static bool FightOn(System.Func<bool> done, int maxFrames)
	{
		return Mission.Fight(() =>
		{
			if (Asks("revive")) Box.OKClick();
			// The med gel is used only while the level runs, because the revive box pauses it
			// (J53).
			if (!Mission.Game.levelManager.isPause && RuntimeProfile.playerBlood < 40 && Profile.bloodboxNum > 0) Mission.Game.inGameUI.topbar.OnClickBlood();
			return done();
		}, maxFrames);
	}

	[Fact]
	public void J51_PauseSetsMusicSoundAndSensitivityResumesAndQuitsAsAFailure()
	{
		Mission.Start(1); // mission 2, whose win would unlock Leila (J54)
		Engine.Frames(60);
		Input.QueueKeys(KeyCode.Escape); // the back key
		Assert.True(Engine.RunUntil(() => InGameRoot.state == InGameState.PauseMenu, 60));
		Assert.True(Mission.Game.levelManager.isPause);
		Pause.OnClickMusic();
		Pause.OnClickSound();
		// A slider value of 0.5 gives a move sensitivity of 6, as checked below.
		Pause.sens.sliderValue = 0.5f; // the slider
		Assert.False(Profile.musicEnable);
		Assert.False(Profile.soundEnable);
		Assert.Equal(6f, Profile.moveSensitivity);
		Pause.OnClickResume();
		Assert.True(Engine.RunUntil(() => InGameRoot.state == InGameState.Game && !Mission.Game.levelManager.isPause, 60));

		Input.QueueKeys(KeyCode.Escape);
		Assert.True(Engine.RunUntil(() => InGameRoot.state == InGameState.PauseMenu, 60));
		Input.QueueKeys(KeyCode.Escape); // again: quit?
		Assert.True(Engine.RunUntil(() => Asks("quit mission"), 30));
		Box.CancelClick(); // no: back to the pause menu
		Assert.Equal(InGameState.PauseMenu, InGameRoot.state);
		Pause.OnClickExit();
		Assert.True(Engine.RunUntil(() => Asks("quit mission"), 30));
		Box.OKClick();
		Assert.True(Engine.RunUntil(() => Mission.Game.endMenuObj.gameObject.activeSelf, 300));
		Assert.False(RuntimeProfile.isMissionComplete);
		Assert.True(Engine.RunUntil(() => Results.continueBtn.activeSelf, 300));
		Assert.Equal(4, EndMenu.grade); // a failure is D
		EndMessageBox tip = Results.messageBox; // after a failure, a tip: here the extras of the shop
		Assert.True(tip.gameObject.activeSelf);
		Assert.Equal("extra", tip.titleLabel.text);
		tip.OKClick();
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "_menu", 300));
		Assert.Equal(Menu.SHOP, Menu.targetMenu); // the menu opens there (after the new day's bonus)
		Assert.Empty(Engine.errors);

		// From here on, the values checked are the ones the profile carries into the menu after
		// leaving the mission.
		Launch.Menu(false);
		Assert.False(Profile.musicEnable);
		Assert.False(Profile.soundEnable);
		Assert.Equal(6f, PlayerPrefs.GetFloat("moveSensitivity"));
		Assert.True(Profile.mercenary_isLocked[(int)MercenaryType.Leila]); // quitting drops the companion's unlock
		// A quit is not counted as a mission, yet its D grade is still tallied in
		// totalMissionRate[4].
		Assert.Equal(0, Profile.totalMission);
		Assert.Equal(1, Profile.totalMissionRate[4]);
	}

	[Fact]
	public void J52_TheMedGelHintShowsWhenHurtAndStaysDoneOnceUsed()
	{
		Mission.Start(1);
		CInGameTutorial hints = Mission.Game.ingameTutorial;
		GameObject hint = hints.tutorialNode[(int)CTutorialHint.UseBlood].gameObject;
		Assert.True(Mission.Fight(() => hint.activeSelf, 900));
		// The hint waits until the player is hurt below 60.
		Assert.True(RuntimeProfile.playerBlood < 60);
		Assert.True(hints.isTutorialShow(CTutorialHint.UseBlood));
		Input.QueueKeys(KeyCode.Escape); // the back key does nothing while a hint waits
		Engine.Frames(30);
		Assert.False(Mission.Game.levelManager.isPause);
		Mission.Game.inGameUI.topbar.OnClickBlood(); // the med gel button
		Assert.False(hint.activeSelf);
		Assert.Equal(100f, RuntimeProfile.playerBlood);
		// Using one gel leaves one in stock, and the blood is back to 100.
		Assert.Equal(1, Profile.bloodboxNum);
		Assert.Empty(Engine.errors);

		// A second start as a returning player keeps the hint marks: UseBlood stays done, while
		// ChangeGun is still new.
		Mission.Start(1, newPlayer: false);
		Assert.Equal((int)CTutorialState.FINISH, Mission.Game.ingameTutorial.finishTag[(int)CTutorialHint.UseBlood]);
		Assert.Equal((int)CTutorialState.NEW, Mission.Game.ingameTutorial.finishTag[(int)CTutorialHint.ChangeGun]);
	}

	[Fact]
	public void J53_AFailureOffersARevive_For5Gold_ThenEndsTheMissionWhenTheGoldIsGone()
	{
		Mission.Start(1);
		// 7 gold covers one revive at 5, which leaves 2, too little for a second one.
		Profile.UpdateGold(7);
		Assert.True(Mission.Firing(() => Asks("revive"), 900)); // blind fire at the middle of the screen
		Assert.True(RuntimeProfile.playerBlood <= 0);
		Assert.True(Mission.Game.levelManager.isPause);
		Assert.Equal("5 G", Box.moneyLabel.text);
		Box.OKClick();
		Assert.Equal(2, Profile.gold);
		Assert.DoesNotContain(Mission.Level.objectList, o => o is AbsEnemy && ((AbsEnemy)o).hp > 0); // the blast kills them all
		Assert.Equal(100f, RuntimeProfile.playerBlood);
		Assert.False(Mission.Game.levelManager.isPause);
		Assert.Equal(InGameState.Game, InGameRoot.state);
		Assert.True(Mission.Firing(() => RuntimeProfile.playerBlood <= 0, 900)); // with 2 gold, no revive is offered
		// The assertion inside the predicate runs on every frame, so a revive box shown at any
		// point before the results fails the test.
		Assert.True(Engine.RunUntil(() => { Assert.False(Asks("revive")); return Mission.Game.endMenuObj.gameObject.activeSelf; }, 300));
		Assert.False(RuntimeProfile.isMissionComplete);
		Assert.Empty(Engine.errors);

		Launch.Menu(false);
		Assert.Equal(2, Profile.gold);
	}

	[Fact]
	public void J54_WinningMission2UnlocksLeila()
	{
		StageData mission = Mission.Start(1);
		Assert.Equal(MercenaryType.Leila, mission.wordItem.merceneryType);
		// Gold so that FightOn can pay for revives if the player falls before the win.
		Profile.UpdateGold(15);
		Assert.True(FightOn(() => RuntimeProfile.isMissionComplete, 2400));
		Assert.True(Engine.RunUntil(() => !Profile.mercenary_isLocked[(int)MercenaryType.Leila], 300));
		Assert.True(Mission.Game.unlockMercenary.mercenarys[(int)MercenaryType.Leila].gameObject.activeSelf);
		Assert.True(Mission.TapThrough(() => Mission.Game.endMenuObj.gameObject.activeSelf)); // taps: the words, then the portrait goes
		Assert.Empty(Engine.errors);

		Launch.Menu(false);
		Assert.False(Profile.mercenary_isLocked[(int)MercenaryType.Leila]);
		Assert.True(Profile.mercenary_isLocked[(int)MercenaryType.Gurney]);
	}

	[Fact]
	public void J55_TheResultsPayTheMissionCountTheKillsGradeAndLevelUp()
	{
		StageData mission = Mission.Start(0);
		Profile.currentExp = 550; // a returning player near level 3
		// With 550 exp the returning player is below level 3, and the mission's exp lifts them to
		// it (see the "lv.3" check).
		Profile.UpdateExp();
		Assert.True(Mission.Fight(() => RuntimeProfile.isMissionComplete, 1500));
		int cash = Profile.cash, gold = Profile.gold;
		Assert.True(Mission.TapThrough(() => Mission.Game.endMenuObj.gameObject.activeSelf));
		EndMenu results = Results;
		Assert.True(Engine.RunUntil(() => results.continueBtn.activeSelf, 300));
		// The results count their totals up over frames, so the labels are read only after the
		// counting is done.
		Engine.Frames(60); // the counters end
		Assert.Equal(mission.killNumber.ToString(), results.kills.totalKillTweener.GetComponent<UILabel>().text);
		int paid = int.Parse(results.rewards.totalCashTweener.GetComponent<UILabel>().text);
		// The cash paid can exceed the mission's cashReward, so only a lower bound is checked; the
		// profile must gain exactly what the label shows.
		Assert.True(paid >= mission.cashReward);
		Assert.Equal(cash + paid, Profile.cash);
		Assert.Equal(gold + mission.goldReward, Profile.gold);
		int grade = EndMenu.grade;
		Assert.Equal("endmenu_" + EndMenuTitle.suffix[grade], results.title.gradeSprite.spriteName);
		Assert.True(results.title.gradeSprite.gameObject.activeSelf);
		// The total exp is 550, plus the mission's xpReward, plus the exp gained during the fight.
		int exp = 550 + mission.xpReward + RuntimeProfile.experience;
		Assert.Equal(exp, Profile.currentExp);
		Assert.Equal("lv.3", results.title.levelLabel.text);

		EndMessageBox levelUp = results.messageBox; // level 3 unlocks extra 3
		Assert.True(levelUp.gameObject.activeSelf);
		Assert.Equal("C 1500", levelUp.cashLabel.text);
		Assert.Equal("G 3", levelUp.goldLabel.text);
		levelUp.OKClick();
		levelUp.OKClick(); // a second tap while it hides pays nothing
		// The level-up gift of 1500 is paid once, despite the two taps.
		Assert.Equal(cash + paid + 1500, Profile.cash);
		Assert.Empty(Engine.errors);

		Launch.Menu(false);
		Assert.Equal(cash + paid + 1500, Profile.cash);
		Assert.Equal(gold + mission.goldReward + 3, Profile.gold);
		Assert.Equal(exp, Profile.currentExp);
		Assert.False(Profile.additional_locked[3]);
		Assert.Equal(3, Profile.additional_count[3]);
		Assert.Equal(mission.killNumber, Profile.totalEnemyKill);
		Assert.Equal(1, Profile.totalMission);
		Assert.Equal(1, Profile.totalMissionRate[grade]);

		int headshots = Profile.totalHeadshot;
		Mission.Start(5, newPlayer: false); // a boss mission: the boss's kill is no headshot
		BossLevel level = Assert.IsType<BossLevel>(Mission.Level);
		Assert.True(Mission.Fight(() => level.boss != null, 600));
		AbsEnemy boss = level.boss;
		Assert.True(Mission.Fight(() => { boss.cutHp(boss.origanlHp, true, DamageType.BulletShoot); return RuntimeProfile.isMissionComplete; }, 900)); // one blow: hurt past what it bears, it would fly back
		Assert.True(Mission.TapThrough(() => Mission.Game.endMenuObj.gameObject.activeSelf));
		Assert.Equal(1, Profile.totalBossKill);
		Assert.Equal(headshots + RuntimeProfile.missionHeadShot, Profile.totalHeadshot);
	}

	/// <summary>A tap on the pause menu's button that sends function, which must be shown.</summary>
	static void Tap(string function)
	{
		// Inactive buttons are searched as well, so that a hidden button fails the assertion below
		// with the function's name.
		UIButtonMessage button = System.Array.Find(Pause.GetComponentsInChildren<UIButtonMessage>(true), b => b.functionName == function);
		Assert.True(button.gameObject.activeInHierarchy, function);
		button.SendMessage("OnClick");
		Engine.Frames(30);
	}

	/// <summary>The pause menu (the back key), then its Edit: the HUD's layout editor.</summary>
	static CUserSettings EditHud(bool newPlayer)
	{
		Mission.Start(1, newPlayer: newPlayer);
		// Sixty frames of fighting come first, so the mission is under way when the pause is asked
		// for.
		Mission.Fight(() => false, 60);
		Input.QueueKeys(KeyCode.Escape);
		Assert.True(Engine.RunUntil(() => InGameRoot.state == InGameState.PauseMenu, 60));
		Tap("OnClickEditUI");
		Assert.False(Pause.itemNode.activeInHierarchy);
		return Mission.Game.inGameUI.topbar.GetComponentInChildren<CUserSettings>();
	}

	[Fact]
	public void J57_ADraggedHudButtonKeepsItsPlaceAfterSaveAndReset()
	{
		CUserSettings layout = EditHud(true);
		CDragItem pause = layout.pause.GetComponent<CDragItem>();
		Assert.True(pause.collider.enabled);
		pause.SendMessage("OnPress", true);
		// The drag of (-100, 50) becomes the button's local position (-100, 50, 0), checked after
		// the restart.
		pause.SendMessage("OnDrag", new Vector2(-100, 50));
		Engine.Frame();
		pause.SendMessage("OnPress", false);
		Tap("DoSave");
		Tap("OnClickEditUIBack");
		Assert.False(pause.collider.enabled); // the editor left, the drag is off
		Assert.True(Engine.RunUntil(() => InGameRoot.state == InGameState.PauseMenu && Pause.itemNode.activeInHierarchy, 60));
		Assert.Empty(Engine.errors);

		// A returning player gets the saved layout back, and the reload button, which was never
		// dragged, is still at zero.
		layout = EditHud(false);
		Assert.Equal(new Vector3(-100, 50, 0), layout.pause.localPosition);
		Assert.Equal(Vector3.zero, layout.reload.localPosition);
		Tap("DoReset");
		Assert.Equal(Vector3.zero, layout.pause.localPosition);
		Launch.Menu(false);
		// After the reset, the saved layout holds the pause button at 0 0.
		Assert.Contains("<pause>0 0</pause>", PlayerPrefs.GetString("UserSetting"));
	}

	[Fact]
	public void J59_TheDataToolsWriteTheFilesTheyName()
	{
		Launch.Restart(true);
		string strings = Path.Combine(Application.dataPath, "Resources", "strings");
		Directory.CreateDirectory(strings); // the project's folder
		GameWordInspector inspector = new GameWordInspector();
		inspector.Load();
		inspector.list[3].mapType = MapType.BG_NULL; // a word without its map is not saved
		// Save returns the words it refuses and, when there are any, writes no file.
		Assert.Equal("3-1  ", inspector.Save());
		Assert.False(File.Exists(Path.Combine(strings, "gameword.txt")));

		BaseGameData data = BaseGameData.INSTANCE();
		data.weapon.weapons[0].propertys[0].dmg = 99;
		BaseGameData.SaveBaseGameData(data);
		BaseGameData saved = LitJson.JsonMapper.ToObject<BaseGameData>(File.ReadAllText(Path.Combine(strings, "gamedata.txt")));
		Assert.Equal(99, saved.weapon.weapons[0].propertys[0].dmg);
		// The last weapon's sixth level also survives the round trip, so all 14 weapons were
		// written.
		Assert.Equal(data.weapon.weapons[13].propertys[5].price, saved.weapon.weapons[13].propertys[5].price);

		GameWordManger words = GameWordManger.INSTANCE;
		words.list[1].missionName = "Hold the Station";
		words.Save();
		XmlDocument doc = new XmlDocument();
		doc.Load(Path.Combine(strings, "gameword.txt"));
		// The file has one child node per word in the list.
		Assert.Equal(words.list.Count, doc.FirstChild.ChildNodes.Count);
		GameWordItem second = new GameWordItem();
		second.FromXml(doc.FirstChild.ChildNodes[1]);
		Assert.Equal("Hold the Station", second.missionName);
		Assert.Equal(MercenaryType.Leila, second.merceneryType);
		Assert.Equal(words.list[1].surviveTime, second.surviveTime);

		int count = CharacterJsonReader.Length();
		CharacterJsonReader.Add("Zed");
		// Add writes the whole list back with the new name at the end.
		string[] names = LitJson.JsonMapper.ToObject<string[]>(File.ReadAllText(Path.Combine(strings, "characters.txt")));
		Assert.Equal(count + 1, names.Length);
		Assert.Equal("Zed", names[count]);
		Assert.Empty(Engine.errors);
	}
}
