/*
 * Drives the _game scene through whole missions. Each test starts a mission with Mission.Start,
 * then advances frames with Engine, Mission.Fight or Mission.TapThrough until a condition holds
 * within a frame limit. It then checks the level, RuntimeProfile and the HUD. Each test ends by
 * asserting that Engine.errors is empty, so any error logged during the run fails it. The last
 * test goes back to the menu and reloads with Launch.Menu to check what the profile kept.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameSceneTests
{
	[Fact]
	public void J35_AMissionLoadsAndTheFightStarts()
	{
		StageData mission = Mission.Start(0);
		Assert.Equal("_game", Application.loadedLevelName);
		RescueLevel level = Assert.IsType<RescueLevel>(Mission.Level);
		Assert.Same(mission, level.stageData);
		Assert.Equal(GunState.STATE_EQUIP, Mission.Game.chooseGun.currentGun.state);
		Assert.Equal(100f, RuntimeProfile.playerBlood);
		Assert.False(Mission.Game.levelManager.isPause);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J40_WavesSpawnEnemiesFromThePoolThatWalkTowardThePlayer()
	{
		Mission.Start(0);
		// Waits up to 120 frames for the first wave to put an object into the level's list.
		Assert.True(Engine.RunUntil(() => Mission.Level.objectList.Count > 0, 120));
		AbsEnemy enemy = Assert.IsAssignableFrom<AbsEnemy>(Mission.Level.objectList[0]);
		Assert.Same(GameObject.Find("PoolNode").transform, enemy.transform.parent);
		List<float> z = new List<float>();
		// Samples the enemy's z for 30 frames: each sample must be no greater than the one before,
		// and the last must be more than one unit below the first.
		for (int i = 0; i < 30; i++) { Engine.Frame(); z.Add(enemy.leftBottomPoint.z); }
		for (int i = 1; i < z.Count; i++) Assert.True(z[i] <= z[i - 1]);
		Assert.True(z[29] < z[0] - 1);
		Assert.True(Engine.RunUntil(() => Mission.Level.objectList.Count >= 5, 300));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J38_ARescueLevelEndsWhenItsKillCountIsReached()
	{
		StageData mission = Mission.Start(0);
		Assert.True(Mission.Fight(() =>
		{
			// Checked on every frame: the mission may only count as complete once the kill count
			// has reached the stage's killNumber.
			Assert.True(RuntimeProfile.missionEnemyKill >= mission.killNumber || !RuntimeProfile.isMissionComplete);
			return RuntimeProfile.isMissionComplete;
		}, 1500));
		// Equality, not at-least, shows that no kill is counted past killNumber once the mission
		// completes.
		Assert.Equal(mission.killNumber, RuntimeProfile.missionEnemyKill);
		Assert.True(Mission.Game.levelManager.isPause);
		Assert.True(Mission.TapThrough(() => Mission.Game.endMenuObj.gameObject.activeSelf)); // its end talk, then the results
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J39_ABossLevelBringsItsBossAndEndsWhenItDies()
	{
		StageData mission = Mission.Start(5);
		BossLevel level = Assert.IsType<BossLevel>(Mission.Level);
		// Fights up to 600 frames for the boss to appear. It must then be one of the level's
		// objects, of the stage's bossType.
		Assert.True(Mission.Fight(() => level.boss != null, 600));
		Assert.True(level.boss.isBoss);
		Assert.Equal(mission.bossType, level.boss.enemyType);
		Assert.Contains(level.boss, level.objectList);
		// The boss is kept in a local so that the lambda below keeps hitting the same enemy.
		AbsEnemy boss = level.boss;
		Assert.True(Mission.Fight(() => { boss.cutHp(boss.origanlHp, true, DamageType.BulletShoot); return RuntimeProfile.isMissionComplete; }, 900)); // one blow: hurt past what it bears, it would fly back
		Assert.Equal(1, RuntimeProfile.missionBossKill);
		Assert.Empty(Engine.errors);

		mission = Mission.Start(0, null, true, bonus: true); // a bonus boss escapes when its 90 s are up, the last 10 s pulsing
		level = Assert.IsType<BossLevel>(Mission.Level);
		Assert.True(Mission.Fight(() => level.boss != null, 60));
		BigCallBossUpdater updater = Assert.IsType<BigCallBossUpdater>(level.boss.enemyUpdater);
		// The boss's health before the strike, used as the baseline for the damage check.
		float hp = level.boss.hp;
		Assert.True(Mission.Fight(() => // the gun hurts it while it stops and comes to strike
		{
			if (updater.state == EnemyState.BOSS_FLY_DOWN || updater.state == EnemyState.BOSS_ENTER_WAIT) return true;
			// hp follows the boss's health except in the strike states, so when the loop ends it
			// still holds the value from before the strike began.
			if (updater.state != EnemyState.BOSS_CALL_ATTACK_START && updater.state != EnemyState.BOSS_ENTER_WAIT_DISAPPEAR) hp = level.boss.hp;
			return false;
		}, 900));
		// The damage dealt since the strike began must exceed the updater's maxDamage.
		Assert.True(hp - level.boss.hp > updater.maxDamage);
		Assert.Equal(EnemyState.BOSS_FLY_DOWN, updater.state); // hurt more than it bears, it flies back instead of striking
		TopBar hud = Mission.Game.inGameUI.topbar;
		// Runs up to 2800 frames until the countdown shows 00:09, inside its last 10 s, where the
		// scale and colour effects must both be on.
		Assert.True(Mission.Fight(() => hud.bossTime[0].text == "00:09", 2800));
		Assert.True(hud.bonusBossTimeScale[0].enabled && hud.bonusBossTimeColor[1].enabled);
		Assert.True(Mission.Fight(() => InGameRoot.state == InGameState.ExitGame, 400));
		Assert.Equal("00:00", hud.bossTime[1].text);
		// The boss escaped alive, and the mission does not count as complete.
		Assert.True(level.boss.hp > 0);
		Assert.Equal((int)level.boss.origanlHp / 5, mission.cashReward); // its win would pay a fifth of its hp
		Assert.False(RuntimeProfile.isMissionComplete);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J37_PauseStopsTheSurvivalCountdownAndResumeGoesOn()
	{
		Mission.Start(1);
		SurvivalLevel level = Assert.IsType<SurvivalLevel>(Mission.Level);
		// Fights 90 frames first, so that objectList[0] exists when it is read below.
		Mission.Fight(() => false, 90);
		Mission.Game.inGameUI.topbar.OnClickPause();
		int live = level.liveTime;
		float z = level.objectList[0].leftBottomPoint.z;
		// Ninety paused frames must leave both the survival time and the first object's position
		// unchanged.
		Engine.Frames(90);
		Assert.Equal(live, level.liveTime);
		Assert.Equal(z, level.objectList[0].leftBottomPoint.z);
		Mission.Game.inGameUI.pauseMenu.OnClickResume();
		Assert.True(Engine.RunUntil(() => !Mission.Game.levelManager.isPause, 60));
		Mission.Fight(() => false, 90);
		// After the resume and 90 more frames, liveTime must have grown by at least 2.
		Assert.True(level.liveTime >= live + 2);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J56_TheEndOfAMissionPlaysItsCinematicReturnsToTheMenuAndMakesTheNextMissions()
	{
		StageData mission = Mission.Start(0);
		Assert.Equal(CinemaExistType.EndCinema, mission.wordItem.cinemaExistType);
		// The end cinematic's text is split on '|' into pages, which the movie scene shows one at
		// a time.
		string[] pages = mission.wordItem.cinematicsWord.Split('|');
		Assert.Equal(2, pages.Length);
		Assert.True(Mission.Fight(() => RuntimeProfile.isMissionComplete, 1500));
		// Totals before the results screen, compared after the return to the menu.
		int cash = Profile.cash, gold = Profile.gold, exp = Profile.currentExp;
		Assert.True(Mission.TapThrough(() => Mission.Game.endMenuObj.gameObject.activeSelf));
		Engine.Frames(120); // the results count up
		Assert.Empty(Engine.errors);
		Mission.Game.endMenuObj.GetComponentInChildren<EndMenu>().ContinueClick(); // the Continue button
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "_movie", 120));
		MovieController movie = Object.FindObjectOfType<MovieController>();
		Engine.Frame();
		Assert.Equal(pages[0], movie.label.text);
		Assert.True(Engine.RunUntil(() => movie.label.text == pages[1], 120)); // a page at a time
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "_menu", 120));
		// Cash and exp may grow by more than the mission's reward, but gold must grow by exactly
		// its reward.
		Assert.True(Profile.cash >= cash + mission.cashReward);
		Assert.Equal(gold + mission.goldReward, Profile.gold);
		Assert.True(Profile.currentExp >= exp + mission.xpReward);

		Launch.Menu(false);
		Assert.Equal(gold + mission.goldReward, Profile.gold);
		// After a reload, the saved missions hold only the next one: mission 2, in survival mode.
		StageData next = Assert.Single(StageDataManager.datas);
		Assert.Equal("2", next.wordItem.missionIndex);
		Assert.Equal(LevelMode.LEVEL_SURVIVE, next.mode);

		Launch.Menu(true); // a new player: mission 1 at place 0
		// The six stages added here plus mission 1 make seven saved missions, so the random
		// mission made by the win brings the count to 8.
		for (int place = 2; place < 8; place++) StageDataManager.AddStage(LevelMode.LEVEL_RESCUE, place, "1", LevelLineType.LEVEL_BONUS_LINE);
		StageDataManager.SaveStageData(); // saved missions on all places but one
		Mission.Start(4, () => Profile.gold = 30, false); // mission 4, at place 1: its win makes a random mission
		Assert.True(GameEndTests.FightOn(() => RuntimeProfile.isMissionComplete, 3000));
		Assert.True(Mission.TapThrough(() => Mission.Game.endMenuObj.gameObject.activeSelf));
		Engine.Frames(120);
		Mission.Game.endMenuObj.GetComponentInChildren<EndMenu>().ContinueClick();
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "_menu", 120));
		Launch.Menu(false);
		Assert.Equal(8, StageDataManager.datas.Count); // it took the free place: the saved ones are kept
		Assert.Empty(Engine.errors);
	}
}
