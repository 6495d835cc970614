using System;
using System.Collections.Generic;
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
		// The 600-frame limit covers loading the scene and tapping through every panel before the
		// fight.
		return Engine.RunUntil(() =>
		{
			// Done is checked before any tap, so no tap lands once done holds. By default it is
			// done when the game resources have loaded.
			if (done != null ? done() : GameMockData.isGameResourcesLoaded) return true;
			// Game is null while the scene loads. Tapping only while the button is active keeps
			// taps from landing between panels.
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
		// Mission 0 is the first entry of the list, which a new profile already has.
		StageData mission = StageDataManager.datas[0];
		if (n > 0)
		{
			// This must be set before AddStage, which builds the main mission from this index.
			LanrinixProfile.currentMainStageIndex = n; // the game makes the next main mission from this index
			mission = StageDataManager.AddStage(LevelMode.LEVEL_RESCUE, 1, "", LevelLineType.LEVEL_MAIN_LINE);
		}
		// A bonus mission replaces the main-line one chosen above.
		if (bonus) mission = StageDataManager.AddStage(LevelMode.LEVEL_RESCUE, 1, "1", LevelLineType.LEVEL_BONUS_LINE); // StageDataManager's bonus line
		StageDataManager.selectData = mission; // MissionMenuPointNew.MissionClick
		LoadingScene.ShowLoadLevel("_game"); // ReadyMenuController.PlayClick
		return mission;
	}

	/// <summary>Runs the fight until done holds, firing (Firing) at the nearest enemy (Aim) and buying ammunition from the
	/// HUD whenever the gun is empty.</summary>
	public static bool Fight(Func<bool> done, int maxFrames)
	{
		return Firing(() =>
		{
			// Ammunition is bought only when both the clip and the reserve are empty, and not
			// while paused.
			if (!Game.levelManager.isPause && GunData.gunClipBullet == 0 && GunData.gunBullet == 0)
				Game.inGameUI.topbar.OnClickBuyBullet();
			return done();
		}, maxFrames, Aim());
	}

	/// <summary>A finger on the left half that drags the view, a touch a frame, so that the crosshair lands on the head of
	/// the nearest enemy: down, moved, up, then a few frames while the view follows.</summary>
	public static Func<Touch?> Aim()
	{
		int step = 0;
		Vector2 to = Left;
		return () =>
		{
			if (step == 0)
			{
				List<AbsEnemy> alive = Alive();
				if (alive.Count == 0) return null;
				// The enemy with the smallest z is the one taken as nearest.
				alive.Sort((a, b) => a.leftBottomPoint.z.CompareTo(b.leftBottomPoint.z));
				Vector3 by = HeadOf(alive[0]) - Game.aim.transform.position;
				// Within 10 units the crosshair is already on the head, so no drag starts. Step
				// stays 0, so the target is checked again next frame.
				if (by.magnitude < 10) return null;
				to = DragTo(by);
			}
			// Eight calls make a cycle. The first gives Began at Left and the second gives Moved
			// to the target. Steps 4 to 7 give no touch, and the rest give Ended. The target is
			// computed anew only when step is back at 0.
			step = (step + 1) % 8;
			return step > 3 ? (Touch?)null : new Touch { fingerId = 1, position = step == 1 ? Left : to, phase = step == 1 ? TouchPhase.Began : step == 2 ? TouchPhase.Moved : TouchPhase.Ended };
		};
	}

	/// <summary>Runs frames until done holds with a finger held on the right half of the screen (the HUD's right background
	/// pressed), put down anew whenever the game has let go of it (a pause cancels the touches), then lifts it. drag: a
	/// second finger's touch in the frame, on the left half (the HUD's left background pressed).</summary>
	public static bool Firing(Func<bool> done, int maxFrames, Func<Touch?> drag = null)
	{
		Game.inGameUI.topbar.OnBgPressRight();
		if (drag != null) Game.inGameUI.topbar.OnBgPressLeft();
		bool held = Engine.RunUntil(() =>
		{
			if (done()) return true;
			if (Game == null) return false;
			// Stationary keeps the finger held while the touch manager is shooting. Any other
			// state means the finger was let go, so it goes down again with Began.
			Touch fire = Finger(Game.gameTouchManager.state.enumState == TouchState.STATE_SHOOT || Game.gameTouchManager.state.enumState == TouchState.STATE_SHOOT_DRAG ? TouchPhase.Stationary : TouchPhase.Began);
			// The drag finger is added only once the touch manager has left STATE_NULL.
			Touch? second = drag != null && Game.gameTouchManager.state.enumState != TouchState.STATE_NULL ? drag() : null;
			if (second == null) Input.QueueTouches(fire); else Input.QueueTouches(fire, second.Value);
			return false;
		}, maxFrames);
		// Game is null when the scene has gone, and then nothing is released.
		if (Game != null) { Input.QueueTouches(Finger(TouchPhase.Ended)); Game.inGameUI.topbar.OnBgReleaseRight(); Game.inGameUI.topbar.OnBgReleaseLeft(); }
		return held;
	}

	/// <summary>The enemies on the field that are not dead.</summary>
	public static List<AbsEnemy> Alive()
	{
		return Level.objectList.FindAll(o => o is AbsEnemy && ((AbsEnemy)o).enemyUpdater.state != 2).ConvertAll(o => (AbsEnemy)o);
	}

	/// <summary>The middle of the enemy's head, as its own head border places it on screen.</summary>
	public static Vector3 HeadOf(AbsEnemy e)
	{
		Borders borders = BorderManager.INSTANCE.getBorder(0, (int)e.enemyType).getBorders(e.ani.currentSequenceName);
		Vector3 at = e.transform.position;
		List<float> ys = new List<float>();
		// This scans upward one unit at a time, up to 1000 times the enemy's vertical scale.
		for (float y = at.y; y < at.y + 1000 * e.transform.lossyScale.y; y++)
		{
			// This call sets disToLeft and disToBottom, which the next line reads, so the order
			// matters.
			e.getDistanceToFootAndLeftBottom(at.x, y);
			if (borders.getHead(e.ani.currentFrameIndex).contain(e.disToLeft, e.disToBottom)) ys.Add(y);
		}
		// This is the middle of the first and last head hit: hits from 150 to 170 give 160. With
		// no hit it falls back to the enemy's own y.
		return new Vector3(at.x, ys.Count > 0 ? (ys[0] + ys[ys.Count - 1]) / 2 : at.y, at.z);
	}

	public static readonly Vector2 Left = new Vector2(200, 300);

	/// <summary>Where a finger put down at Left moves to so that the view's drag (GameTouchManager.handleDrag) moves the
	/// crosshair by the given amount.</summary>
	public static Vector2 DragTo(Vector3 by) { return Left + new Vector2(by.x, by.y) / (0.2f + Profile.moveSensitivity * 0.5f); }
	/// <summary>
	/// Finger id 2 stays apart from Aim's id 1. Integer division puts it at three quarters of the
	/// width, in the right half.
	/// </summary>
	static Touch Finger(TouchPhase phase) { return new Touch { fingerId = 2, position = new Vector2(Screen.width * 3 / 4, Screen.height / 2), phase = phase }; }
}
