using System;
using UnityEngine;
using Xunit;

/// <summary>A mission played as the player plays it, on a new profile: the game starts anew with the first gun equipped,
/// the mission is picked as the mission globe picks it and loaded as the Ready screen's Play loads it, and its loading
/// words, talks (and a new enemy's card) are tapped through, each tap only while the game shows the panel's button. In the fight a finger held on
/// the right half of the screen fires the gun at the crosshair; the HUD's buy button refills it.</summary>
static class Mission
{
	public static InGameRoot Game { get { return InGameRoot.instance; } }
	public static BaseLevel Level { get { return Game.levelManager.currentLevel; } }

	/// <summary>Main-line mission n of the game's list (0 is the first one, which a new profile has), up to the fight; a
	/// new player has just left the tutorial with its last step, Play; a returning one plays on the saved profile.</summary>
	public static StageData Start(int n, Action bought = null, bool newPlayer = true, bool bonus = false)
	{
		StageData mission = Load(n, bought, newPlayer, bonus);
		Assert.True(TapThrough());
		return mission;
	}

	/// <summary>Taps the panel's button (words, talks) on, only while the game shows it, until done holds (by default:
	/// the fight has started).</summary>
	public static bool TapThrough(Func<bool> done = null)
	{
		return Engine.RunUntil(() =>
		{
			if (done != null ? done() : GameMockData.isGameResourcesLoaded) return true;
			if (Game != null && Game.commonPanelManager.button.activeInHierarchy) Game.commonPanelManager.SendMessage("OnClickNext");
			return false;
		}, 600);
	}

	/// <summary>Main-line mission n picked and its loading begun (the loading words show). bought: what the player bought
	/// in the menu beforehand (e.g. armor, a companion); bonus: the timed boss mission the game adds now and then instead.</summary>
	public static StageData Load(int n, Action bought = null, bool newPlayer = true, bool bonus = false)
	{
		Launch.Menu(newPlayer);
		Profile.primitive_weapon = 0; // the weapons menu's Equip
		Profile.UpdateWeapon();
		if (bought != null) { bought(); Profile.UpdateAll(); } // saved, as the menu saves a purchase
		Profile.isTutorial = false; // the tutorial's last step, Play (HelpItem), ends it as the mission loads
		StageData mission = StageDataManager.datas[0];
		if (n > 0)
		{
			LanrinixProfile.currentMainStageIndex = n; // the game makes the next main mission from this index
			mission = StageDataManager.AddStage(LevelMode.LEVEL_RESCUE, 1, "", LevelEvtabexType.LEVEL_MAIN_LINE);
		}
		if (bonus) mission = StageDataManager.AddStage(LevelMode.LEVEL_RESCUE, 1, "1", LevelEvtabexType.LEVEL_BONUS_LINE); // StageDataManager's bonus line
		StageDataManager.selectData = mission; // MissionMenuPointNew.MissionClick
		LoadingScene.ShowLoadLevel("_game"); // ReadyMenuController.PlayClick
		return mission;
	}

	/// <summary>Runs the fight until done holds, firing (Firing) and buying ammunition from the HUD whenever the gun is empty.</summary>
	public static bool Fight(Func<bool> done, int maxFrames)
	{
		return Firing(() =>
		{
			if (!Game.levelManager.isPause && GunData.gunClipBullet == 0 && GunData.gunBullet == 0)
				Game.inGameUI.topbar.OnClickBuyBullet();
			return done();
		}, maxFrames);
	}

	/// <summary>Runs frames until done holds with a finger held on the right half of the screen (the HUD's right background
	/// pressed), put down anew whenever the game has let go of it (a pause cancels the touches), then lifts it.</summary>
	public static bool Firing(Func<bool> done, int maxFrames)
	{
		Game.inGameUI.topbar.OnBgPressRight();
		bool held = Engine.RunUntil(() =>
		{
			if (done()) return true;
			if (Game != null) Input.QueueTouches(Finger(Game.gameTouchManager.state.enumState == TouchState.STATE_SHOOT ? TouchPhase.Stationary : TouchPhase.Began));
			return false;
		}, maxFrames);
		if (Game != null) { Input.QueueTouches(Finger(TouchPhase.Ended)); Game.inGameUI.topbar.OnBgReleaseRight(); }
		return held;
	}

	static Touch Finger(TouchPhase phase) { return new Touch { fingerId = 2, position = new Vector2(Screen.width * 3 / 4, Screen.height / 2), phase = phase }; }
}
