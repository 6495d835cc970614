using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The fight of the _game scene (J36, J41-J50), played through the HUD's handlers and touches on Input.</summary>
public class GameFightTests
{
	/// <summary>
	/// These getters read Mission.Game on every use, so after each Mission.Start they reach the
	/// HUD, gun and panel of the scene now loaded.
	/// </summary>
	static TopBar Hud { get { return Mission.Game.inGameUI.topbar; } }
	static GunController Gun { get { return Mission.Game.chooseGun.currentGun; } }
	static CommonPanelManager Panel { get { return Mission.Game.commonPanelManager; } }

	[Fact]
	public void J36_TheTalksBeforeAndAfterTheFightShowEachLineInTurn()
	{
		StageData mission = Mission.Start(0);
		Assert.True(Mission.Fight(() => RuntimeProfile.isMissionComplete, 1500));
		// Talk returns one "talker@text" entry per talk line, in the order shown, so it must match
		// the end words split on '|' one for one.
		Assert.Equal(mission.wordItem.endWord.Split('|'), Talk(mission.wordItem.endDescripWord, () => Mission.Game.endMenuObj.gameObject.activeSelf));
		mission = Mission.Load(2);
		Assert.Equal(mission.wordItem.preWord.Split('|'), Talk(mission.wordItem.loadingWord, () => GameMockData.isGameResourcesLoaded)); // before the fight
		Assert.Empty(Engine.errors);
	}

	/// <summary>Taps the panel's button through the words and talks until done holds: each talk line as it shows whole,
	/// talker@text; the panel shows nothing else than (the start of) these words and the lines.</summary>
	static List<string> Talk(string words, Func<bool> done)
	{
		List<string> lines = new List<string>();
		Assert.True(Mission.TapThrough(() =>
		{
			if (Mission.Game == null || !Panel.label.gameObject.activeInHierarchy) return done();
			// An empty talker name means the panel shows the description words. The label only has
			// to be a prefix of them, since they may still be coming in.
			if (Panel.labelName.text.Length == 0) Assert.StartsWith(Panel.label.text, words);
			else if (Panel.label.GetComponent<TypewriterEffect>() == null)
				lines.Add(Panel.labelName.text + "@" + Panel.label.text.Substring(Panel.label.text.IndexOf(':') + 1));
			return done();
		}));
		return lines;
	}

	[Fact]
	public void J41_EnemiesHitArmorThenHealthUntilDefeatBurstersBlowUpAndRocksLand()
	{
		Mission.Start(0, () =>
		{
			Profile.isArmorLocked = false; // armor bought, level 1
			Profile.armorLevel = 1;
			Profile.armorBlood = Constants.ArmorBlood(1);
		});
		// Every attack this mission deals this one amount, which is what lets each frame's loss be
		// checked as attacks times damage.
		int damage = (int)RuntimeProfile.enemyDamage[(int)EnemyType.Husk1]; // the first mission brings Husk1 only
		int attacked = 0;
		float armor = Profile.armorBlood, hp = RuntimeProfile.playerBlood;
		Assert.True(Holding(() => // the player holds his fire
		{
			// The frame's loss over both pools: two new attacks at damage 5 must take 10 in all.
			float lost = armor - Profile.armorBlood + hp - RuntimeProfile.playerBlood;
			Assert.Equal((RuntimeProfile.missionAttacked - attacked) * damage, lost);
			// A loss that fits in the armor left must leave health as it was. A larger loss spills
			// into health and is not split here.
			if (lost <= armor) Assert.Equal(hp, RuntimeProfile.playerBlood); // armor goes first
			// The new values become the baseline for the next frame.
			attacked = RuntimeProfile.missionAttacked; armor = Profile.armorBlood; hp = RuntimeProfile.playerBlood;
			return RuntimeProfile.playerBlood <= 0;
		}, 1500));
		Assert.Equal(0, Profile.armorBlood);
		Assert.True(Mission.Game.levelManager.isPause); // defeat
		Assert.False(RuntimeProfile.isMissionComplete);
		Assert.Equal(InGameState.ExitGame, InGameRoot.state);
		Assert.Empty(Engine.errors);

		Mission.Start(4); // a new player, no armor: a Burster that reaches him blows up and hits him once
		Assert.True(Blows(() => Mission.Alive().FindAll(e => e is Burster), b => b.enemyUpdater.state == 2,
			b => b.leftBottomPoint.z <= 1 ? (int)b.damage : -1, 600));
		Assert.Equal(0, RuntimeProfile.missionEnemyKill); // not the player's kills
		Mission.Start(4); // one that his grenade kills near him hurts him by its depth, the more the nearer
		// The grenade is thrown only once a Burster has come within depth 6.
		Assert.True(Holding(() => Mission.Alive().Exists(e => e is Burster && e.leftBottomPoint.z <= 6), 600));
		Hud.OnClickGrenade();
		Assert.True(Blows(() => Mission.Alive().FindAll(e => e is Burster && e.leftBottomPoint.z <= 3), b => b.enemyUpdater.state == 2,
			b => b.leftBottomPoint.z > 1 ? (int)((3 - b.leftBottomPoint.z) * b.damage / 3f) : -1, 60));
		Mission.Start(2); // a thrown rock that lands
		Assert.True(Blows(() => Mission.Level.objectList.FindAll(o => o is Rock && ((Rock)o).state < ThrowObject.STATE_HIT).ConvertAll(o => (Rock)o), r => r.state >= ThrowObject.STATE_HIT,
			r => r.state == ThrowObject.STATE_DIE ? -1 : (int)RuntimeProfile.enemyDamage[12], 600));
		Assert.Empty(Engine.errors);
	}

	/// <summary>Holds the fire until a blow of one of the coming objects has been checked: in a frame where one of them
	/// strikes (and no enemy attack comes), the player loses what it deals (-1: not a blow to check).</summary>
	static bool Blows<T>(Func<List<T>> coming, Predicate<T> struck, Func<T, int> deals, int maxFrames) where T : AbsGameObject
	{
		// The baselines are taken before the first frame, so the first comparison covers that
		// frame alone.
		List<T> before = coming();
		int attacked = RuntimeProfile.missionAttacked;
		float hp = RuntimeProfile.playerBlood;
		return Holding(() =>
		{
			List<T> blows = before.FindAll(struck);
			// A frame is checked only if exactly one object strikes and no enemy attack is
			// counted. Otherwise the losses would mix and could not be told apart.
			bool checkedOne = blows.Count == 1 && RuntimeProfile.missionAttacked == attacked && deals(blows[0]) >= 0;
			if (checkedOne) Assert.Equal(hp - deals(blows[0]), RuntimeProfile.playerBlood);
			// coming() is read again each frame, so objects that arrive later join in and those no
			// longer matched drop out.
			before = coming(); attacked = RuntimeProfile.missionAttacked; hp = RuntimeProfile.playerBlood;
			return checkedOne;
		}, maxFrames);
	}

	[Fact]
	public void J42_AimedShotsHurtAnEnemyHeadshotsDoubleItDiesAndPaysAnEmptyGunDoesNotShoot()
	{
		Mission.Start(0);
		Assert.True(Engine.RunUntil(() => Mission.Level.objectList.Count > 0, 150));
		// The first listed object is taken as the target enemy.
		AbsEnemy enemy = (AbsEnemy)Mission.Level.objectList[0];
		Engine.Frames(30);
		Assert.Equal(0, RuntimeProfile.missionBulletCost); // no finger on the screen: the gun holds its fire
		GunJump jump = Gun.gunJump;
		// moved = -1 means no recoil step has been seen yet.
		float angle = jump.angle, moved = -1;
		Assert.True(Shoot(() => // at the middle of the screen: body shots; the recoil moves the gun a step at most each 0.04 s
		{
			// Two recoil steps must always be more than 0.04 s apart.
			if (jump.angle != angle) { Assert.True(moved < 0 || Time.time - moved > 0.04f); moved = Time.time; angle = jump.angle; }
			return RuntimeProfile.missionBulletCost >= 3;
		}, 60, false));
		Assert.True(moved > 0);
		Assert.Equal(0, RuntimeProfile.missionEnemyHeadshot);
		// The crosshair is moved by the offset from the aim to the enemy's head, so the next shots
		// hit the head.
		Drag(Mission.HeadOf(enemy) - Mission.Game.aim.transform.position);
		Assert.True(Shoot(() => enemy.hp <= 0, 300, false));
		Assert.True(RuntimeProfile.missionEnemyHeadshot > 0);
		// The kill is counted at the enemy's next update after its HP reaches 0, not in the frame
		// of the blow.
		Assert.True(Shoot(() => RuntimeProfile.missionEnemyKill > 0, 30, false));
		Assert.True(Shoot(() => GunData.gunClipBullet == 0 && GunData.gunBullet == 0, 600, false));
		int shots = RuntimeProfile.missionBulletCost; // the mistake: firing on with no bullet left
		// done never holds, so Shoot must run out its 30 frames and return false. What counts is
		// that no bullet is spent.
		Assert.False(Shoot(() => false, 30, false));
		Assert.Equal(shots, RuntimeProfile.missionBulletCost);
		Assert.NotEqual(GunState.STATE_RELOAD, Mission.Game.chooseGun.currentGun.state);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J43_KillsInARowCountAComboThatLapsesAfterAPauseAndFivePay50Cash()
	{
		Mission.Start(0);
		int cash = Profile.cash, kills = 0, combo = 0, lapses = 0;
		// combo holds the previous frame's comboNum; last is the time of the latest kill.
		float last = 0;
		Func<bool> check = () =>
		{
			// A drop from 2 or more to 0 with no kill in between is a lapse.
			if (RuntimeProfile.comboNum == 0 && combo >= 2) lapses++; // the banner faded, no kill came: the combo ended
			if (RuntimeProfile.missionEnemyKill > kills)
			{
				int more = RuntimeProfile.missionEnemyKill - kills;
				// A kill more than 8 s after the last one starts a new combo at 1. Otherwise the
				// new kills add on: combo 3 plus 2 kills gives 5.
				Assert.Equal(combo > 0 && Time.time - last > 8 ? 1 : combo + more, RuntimeProfile.comboNum);
				if (RuntimeProfile.comboNum > 1) Assert.Equal(RuntimeProfile.comboNum + " kills", Mission.Game.comboEffect.text.text);
				kills = RuntimeProfile.missionEnemyKill;
				last = Time.time;
			}
			combo = RuntimeProfile.comboNum;
			// Below a combo of 5 the cash only moves through the ammo bought below, and that is
			// taken off the expected cash.
			if (combo < 5) Assert.Equal(cash, Profile.cash);
			if (!Mission.Game.levelManager.isPause && GunData.gunClipBullet == 0 && GunData.gunBullet == 0)
			{
				Hud.OnClickBuyBullet();
				// price[0] is what one purchase costs, so the expected cash follows each buy.
				cash -= GunData.gunBulletPrice()[0];
			}
			return combo == 5;
		};
		// The first stretch ends as soon as a combo of 2 has begun, so that the pause that follows
		// can let it lapse.
		Assert.True(Mission.Firing(() => check() || combo >= 2, 900, Mission.Aim()));
		Assert.True(Engine.RunUntil(() => check() || lapses > 0, 300)); // the player holds his fire
		Assert.True(Mission.Firing(check, 900, Mission.Aim()));
		Assert.True(lapses > 0);
		Assert.Equal(cash + 50, Profile.cash); // the bonus of a 5-kill combo, saved at once
		// The bonus must be in PlayerPrefs too, not only in memory.
		Assert.Equal(cash + 50, PlayerPrefs.GetInt("cash"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J44_ReloadFillsTheClipFromTheReserveByHandAndWhenTheClipRunsOut()
	{
		Mission.Start(0);
		Assert.Equal(GunData.gunClipMaxBullet + "/0", Hud.energyNum.text); // the fight begins with the clip loaded from the reserve
		Assert.Equal(GunData.gunClipMaxBullet, GunData.gunClipBullet);
		Assert.Equal(0, GunData.gunBullet); // the mistake: a reload with no spare bullet does nothing
		Hud.OnClickReload();
		Engine.Frame();
		Assert.NotEqual(GunState.STATE_RELOAD, Gun.state);
		Hud.OnClickBuyBullet();
		// Firing goes on until at most 25 bullets are left in the clip, so the reload has
		// something to fill.
		Assert.True(Shoot(() => GunData.gunClipBullet <= 25, 60, false));
		int clip = GunData.gunClipBullet, reserve = GunData.gunBullet, max = GunData.gunClipMaxBullet;
		Hud.OnClickReload(); // the button
		Engine.Frame();
		Assert.Equal(GunState.STATE_RELOAD, Gun.state);
		int shots = RuntimeProfile.missionBulletCost;
		Assert.True(Mission.Firing(() =>
		{
			if (Gun.state != GunState.STATE_RELOAD) return true;
			Assert.Equal(shots, RuntimeProfile.missionBulletCost); // no shot while reloading, though the finger fires
			return false;
		}, (int)(GunData.gunReloadTime() / Engine.frameStep) + 5));
		// Shots fired after the reload come out of a full clip.
		Assert.Equal(max - (RuntimeProfile.missionBulletCost - shots), GunData.gunClipBullet); // the gun fires on as the reload ends
		// The reserve gives exactly what the clip lacked: a clip at 25 of 30 takes 5.
		Assert.Equal(reserve - (max - clip), GunData.gunBullet);
		Assert.Equal(GunData.gunClipBullet + "/" + GunData.gunBullet, Hud.energyNum.text);
		reserve = GunData.gunBullet;
		Assert.True(Shoot(() => Gun.state == GunState.STATE_RELOAD, 600, false)); // the clip runs out: it reloads itself
		Assert.Equal(0, GunData.gunClipBullet);
		shots = RuntimeProfile.missionBulletCost;
		Assert.True(Engine.RunUntil(() => Gun.state != GunState.STATE_RELOAD, (int)(GunData.gunReloadTime() / Engine.frameStep) + 5));
		Assert.Equal(max - (RuntimeProfile.missionBulletCost - shots), GunData.gunClipBullet);
		// The clip was empty, so a whole clip comes out of the reserve.
		Assert.Equal(reserve - max, GunData.gunBullet);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J45_TheChangeButtonSwitchesToTheSecondGunAndBackButNotWhileReloading()
	{
		Mission.Start(0, () => { GunData.upgradeGun(7); Profile.secondary_weapon = 7; Profile.UpdateWeapon(); }); // Talos Spark bought and equipped
		Hud.OnClickBuyBullet();
		Assert.True(Shoot(() => RuntimeProfile.missionBulletCost > 0, 30, false));
		Hud.OnClickReload();
		// A reload is under way when the hint for changing guns shows.
		Assert.True(Engine.RunUntil(() => Mission.Game.ingameTutorial.isTutorialShow(CTutorialHint.ChangeGun), 150)); // its hint stops the game
		Assert.True(Mission.Game.levelManager.isPause);
		GunController first = Gun;
		Assert.Equal(GunState.STATE_RELOAD, first.state);
		Hud.OnClickChangeGun(); // the mistake: while the gun reloads, the hint closes and the gun stays
		Assert.False(Mission.Game.levelManager.isPause);
		Assert.True(Engine.RunUntil(() => GunData.gunClipBullet == GunData.gunClipMaxBullet, 150)); // the reload ends
		Assert.Equal(0, RuntimeProfile.currentGunID);
		// The change is tried only once the gun is idle.
		Assert.True(Holding(() => Gun.state == GunState.STATE_IDLE, 15));
		Hud.OnClickChangeGun();
		// The switch takes frames, so it is awaited rather than asserted at once.
		Assert.True(Holding(() => RuntimeProfile.currentGunID == 7, 60));
		Assert.NotSame(first, Gun);
		Assert.False(first.gameObject.activeInHierarchy);
		Assert.True(Gun.gameObject.activeInHierarchy);
		Assert.False(LanrinixProfile.isPreEvoGun);
		Assert.True(Shoot(() => GunData.gunClipBullet > 0 && RuntimeProfile.missionBulletCost > 0, 150, false)); // its own clip, loaded from its own reserve
		Assert.Equal(GunData.gunClipBullet + "/" + GunData.gunBullet, Hud.energyNum.text);
		Assert.True(Holding(() => Gun.state == GunState.STATE_IDLE, 15));
		Hud.OnClickChangeGun();
		Assert.True(Holding(() => RuntimeProfile.currentGunID == 0, 60));
		Assert.Same(first, Gun);
		Assert.True(LanrinixProfile.isPreEvoGun);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J46_BuyingAmmoInTheFightCostsCashAndWithoutCashAsksAndResumes()
	{
		Mission.Start(0, () => Profile.cash = 150);
		int[] price = GunData.gunBulletPrice();
		Assert.True(Shoot(() => GunData.gunClipBullet == 0 && GunData.gunBullet == 0 && RuntimeProfile.missionBulletCost > 0, 600, false));
		Hud.OnClickBuyBullet();
		// One purchase adds price[1] bullets and costs price[0] cash.
		Assert.Equal(price[1], GunData.gunBullet);
		Assert.Equal(150 - price[0], Profile.cash);
		// The new reserve is saved at once.
		Assert.Equal(price[1], PlayerPrefs.GetInt("gunBullet0"));
		Assert.True(Engine.RunUntil(() => GunData.gunClipBullet > 0, 150)); // an empty gun reloads at once
		int ammo = GunData.gunClipBullet + GunData.gunBullet;
		Hud.OnClickBuyBullet(); // the mistake: 50 C left
		Assert.Equal(150 - price[0], Profile.cash);
		Assert.Equal(ammo, GunData.gunClipBullet + GunData.gunBullet);
		Assert.True(Mission.Game.levelManager.isPause);
		Assert.Equal("cash not enough", MessageBox.INSTANCE.titleLabel.text);
		MessageBox.INSTANCE.CancelClick();
		// Cancelling the message box lets the fight go on.
		Assert.False(Mission.Game.levelManager.isPause);
		Engine.Frames(30);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J47_AGrenadeKillsTheEnemiesOnScreenForThePlayerAndWithNoneLeftOffersToBuy()
	{
		Mission.Start(0);
		// At least 3 enemies must be on screen before the throw.
		Assert.True(Engine.RunUntil(() => Mission.Alive().Count >= 3, 300));
		List<AbsEnemy> enemies = Mission.Alive();
		int kills = RuntimeProfile.missionEnemyKill, coins = RuntimeProfile.coinReward, grenades = Profile.grenadeNum;
		Hud.OnClickGrenade();
		Assert.Equal(grenades - 1, Profile.grenadeNum);
		Assert.Equal(1, RuntimeProfile.missionGrenadeCost);
		Assert.Equal(grenades - 1, PlayerPrefs.GetInt("grenadeNum"));
		Assert.Equal((grenades - 1).ToString(), Hud.grenadeNumber.text);
		Hud.OnClickGrenade(); // the blast is on screen: a second tap does nothing
		Assert.Equal(grenades - 1, Profile.grenadeNum);
		// state 2 is the same state that Tally counts as a kill.
		Assert.True(Engine.RunUntil(() => enemies.TrueForAll(e => e.enemyUpdater.state == 2), 60));
		// At least, since enemies that appear later may also be killed.
		Assert.True(RuntimeProfile.missionEnemyKill >= kills + enemies.Count); // the player's kills, and they pay
		// Each enemy pays its full HP/12. The first one's HP stands for all of them.
		Assert.True(RuntimeProfile.coinReward >= coins + enemies.Count * ((int)enemies[0].origanlHp / 12));
		// Each next throw waits until canClickGrenade holds again.
		Assert.True(Engine.RunUntil(() => Mission.Game.grenadeControl.canClickGrenade, 60));
		Hud.OnClickGrenade();
		Assert.Equal(grenades - 2, Profile.grenadeNum);
		Assert.True(Engine.RunUntil(() => Mission.Game.grenadeControl.canClickGrenade, 90));
		Hud.OnClickGrenade(); // none left: the game stops and offers grenades
		Assert.Equal(0, Profile.grenadeNum);
		Assert.True(Mission.Game.levelManager.isPause);
		Assert.True(Mission.Game.inGameUI.inGameBuyGrenadeBlood.gameObject.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J48_AMedGelHealsToFullButNotAtFullHealthAndWithNoneLeftOffersToBuy()
	{
		Mission.Start(0);
		int gels = Profile.bloodboxNum;
		Hud.OnClickBlood(); // the mistake: at full health it is kept
		Assert.Equal(gels, Profile.bloodboxNum);
		for (int used = 1; used <= gels; used++)
		{
			// Each gel is used only after the player has been hurt.
			Assert.True(Engine.RunUntil(() => RuntimeProfile.playerBlood < 100, 900));
			Hud.OnClickBlood();
			// The gel heals to exactly 100, whatever was lost.
			Assert.Equal(100f, RuntimeProfile.playerBlood);
			Assert.Equal(gels - used, Profile.bloodboxNum);
			Assert.Equal(used, RuntimeProfile.missionBloodboxCost);
			Assert.Equal(gels - used, PlayerPrefs.GetInt("bloodboxNum"));
			Assert.Equal((gels - used).ToString(), Hud.bloodNumber.text);
		}
		Hud.OnClickBlood(); // none left: the game stops and offers med gels
		Assert.True(Mission.Game.levelManager.isPause);
		Assert.True(Mission.Game.inGameUI.inGameBuyGrenadeBlood.gameObject.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J49_TheInGameShopSellsGrenadesForGoldAndWithoutGoldSaysSo()
	{
		// With no grenades, the tap opens the shop.
		Mission.Start(0, () => { Profile.gold = 20; Profile.grenadeNum = 0; });
		Hud.OnClickGrenade();
		InGameBuyGrenadeBlood shop = Mission.Game.inGameUI.inGameBuyGrenadeBlood;
		Assert.True(Engine.RunUntil(() => InGameRoot.state == InGameState.BuyGrenadeBlood, 60));
		InGameBuyGrenadeBloodClick buy = shop.GetComponentInChildren<InGameBuyGrenadeBloodClick>();
		Assert.Equal("4G", buy.buttonPrice.text);
		buy.items[2].OnClick(); // 5 grenades
		Assert.Equal("18G", buy.buttonPrice.text);
		// SendMessage calls BuyClick by name, as the shop's button would.
		buy.SendMessage("BuyClick");
		MessageBox.INSTANCE.OKClick();
		// 20 gold minus 18 for 5 grenades leaves 2.
		Assert.Equal(2, Profile.gold);
		Assert.Equal(5, Profile.grenadeNum);
		Assert.Equal(5, PlayerPrefs.GetInt("grenadeNum"));
		Assert.Equal("5", Hud.grenadeNumber.text);
		Engine.Frames(30);
		buy.SendMessage("BuyClick"); // the mistake: 2 G left
		Assert.Equal("gold not enough", MessageBox.INSTANCE.titleLabel.text);
		MessageBox.INSTANCE.OKClick();
		Assert.Equal(2, Profile.gold);
		Assert.Equal(5, Profile.grenadeNum);
		Input.QueueKeys(KeyCode.Escape); // the back key leaves the shop as its Back does, and the fight goes on
		Assert.True(Engine.RunUntil(() => InGameRoot.state == InGameState.Game, 60));
		Assert.False(Mission.Game.levelManager.isPause);
		// Leaving the shop restores the normal time scale.
		Assert.Equal(1f, Time.timeScale);
		Hud.OnClickGrenade();
		// One of the 5 bought grenades is used: 4 are left.
		Assert.Equal(4, Profile.grenadeNum);
		Engine.Frames(30);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J50_TheCompanionShootsKillsForThePlayerReloadsAndTakesHitsFromTheLeft()
	{
		Mission.Start(1, () => { Profile.mercenary_level[0] = 1; Profile.mercenary_current = 0; }); // Leila hired
		Mercenary leila = Mercenary.INSTANCE;
		Assert.Equal(MercenaryType.Leila, leila.type);
		// The values of the hired level, which her starting HP and clip must equal.
		CMercenaryProperty hired = BaseGameData.INSTANCE().mercenary.datas[0].property[0];
		Assert.Equal(hired.survive, leila.currentHp);
		Assert.Equal(hired.clipBullet, leila.currentBullet);
		float hp = 100, companion = leila.currentHp;
		int attacked = 0, bullets = leila.currentBullet, reloads = 0, shields = 0;
		Tally kills = new Tally();
		float emptied = 0;
		Assert.True(Holding(() => // the player holds his fire: the kills are hers, and count for him
		{
			// Each frame she fires at most once, or refills her clip to full.
			Assert.True(leila.currentBullet == bullets || leila.currentBullet == bullets - 1 || leila.currentBullet == hired.clipBullet);
			// The time her clip ran dry, from which her reload is timed.
			if (leila.currentBullet == 0 && bullets > 0) emptied = Time.time;
			if (leila.currentBullet > bullets)
			{
				// reloadTime is in milliseconds: 1500 gives 1.5 s.
				Assert.True(Time.time - emptied >= hired.reloadTime / 1000f); // a full clip after her reload time
				reloads++;
			}
			if (leila.currentBullet < bullets) Assert.Equal(leila.currentBullet + "/" + hired.clipBullet, Hud.merenaryBullet.text); // a shot
			if (leila.currentHp < companion) // she takes the hit instead of the player
			{
				// A hit on her takes the damage of enemy type 0 or 1. The player's attack count
				// and health stay as they were.
				Assert.Contains(companion - leila.currentHp, new float[] { (int)RuntimeProfile.enemyDamage[0], (int)RuntimeProfile.enemyDamage[1] });
				Assert.Equal(attacked, RuntimeProfile.missionAttacked);
				Assert.Equal(hp, RuntimeProfile.playerBlood);
				shields++;
			}
			kills.Check();
			hp = RuntimeProfile.playerBlood; companion = leila.currentHp; attacked = RuntimeProfile.missionAttacked; bullets = leila.currentBullet;
			// The hold ends only after at least one reload and one hit she took.
			return reloads > 0 && shields > 0;
		}, 900));
		Assert.True(RuntimeProfile.missionEnemyKill > 5);
		// The player fired no bullet, so every kill was hers.
		Assert.Equal(0, RuntimeProfile.missionBulletCost);
		Assert.Empty(Engine.errors);
	}

	/// <summary>Runs the fight until done, firing (Mission.Firing), checking each frame's shot by the rules: the gun loses a
	/// bullet; the enemy hit loses the gun's damage (±10 %), twice that on a headshot, 5-10 times its full HP on a crit; the
	/// kills pay (Tally). buy: the HUD's buy button refills an empty gun.</summary>
	static bool Shoot(Func<bool> done, int maxFrames, bool buy)
	{
		// The damage is read once, so the gun must not change during one Shoot.
		float damage = GunData.gunDamage();
		Tally kills = new Tally();
		List<AbsEnemy> enemies = null;
		List<float> hp = null;
		int ammo = 0, shots = 0, heads = 0, crits = 0;
		return Mission.Firing(() =>
		{
			// The lists are null only on the first call, before any frame has run.
			if (enemies != null) // the frame just run
			{
				// The total ammo falls by exactly the shots counted, with no buy in between.
				Assert.Equal(ammo - (RuntimeProfile.missionBulletCost - shots), GunData.gunClipBullet + GunData.gunBullet);
				for (int k = 0; k < enemies.Count; k++)
				{
					AbsEnemy e = enemies[k];
					float lost = hp[k] - e.hp;
					if (lost == 0) continue;
					// An enemy loses HP only in a frame where one shot was fired.
					Assert.Equal(shots + 1, RuntimeProfile.missionBulletCost);
					if (RuntimeProfile.missionCrits > crits) Assert.InRange(lost, 5 * e.origanlHp, 10 * e.origanlHp);
					else if (RuntimeProfile.missionEnemyHeadshot > heads) Assert.InRange(lost, 2 * (int)(0.9f * damage), 2 * (int)(1.1f * damage));
					else Assert.InRange(lost, (int)(0.9f * damage), (int)(1.1f * damage));
				}
				kills.Check();
			}
			// done is asked only after the frame has been checked, so the last frame is checked
			// too.
			if (done()) return true;
			if (buy && GunData.gunClipBullet == 0 && GunData.gunBullet == 0) Hud.OnClickBuyBullet();
			// Snapshot for the check after the next frame.
			enemies = Mission.Alive();
			hp = enemies.ConvertAll(e => e.hp);
			ammo = GunData.gunClipBullet + GunData.gunBullet; shots = RuntimeProfile.missionBulletCost;
			heads = RuntimeProfile.missionEnemyHeadshot; crits = RuntimeProfile.missionCrits;
			return false;
		}, maxFrames);
	}

	/// <summary>The kills as the rules count them: each enemy that dies by the player's (or his companion's) hand counts,
	/// pays its full HP/12 in coins and 1 exp, at its next update.</summary>
	class Tally
	{
		/// <summary>
		/// The field initializers take the baselines when the Tally is made.
		/// </summary>
		List<AbsEnemy> alive = Mission.Alive();
		int kills = RuntimeProfile.missionEnemyKill, coins = RuntimeProfile.coinReward, exp = RuntimeProfile.experience;
		public void Check()
		{
			foreach (AbsEnemy e in alive)
				if (e.enemyUpdater.state == 2 && e.lastDamageFromUser) { kills++; coins += (int)e.origanlHp / 12; exp++; }
			Assert.Equal(kills, RuntimeProfile.missionEnemyKill);
			Assert.Equal(coins, RuntimeProfile.coinReward);
			Assert.Equal(exp, RuntimeProfile.experience);
			// Taken again, so the next Check sees only the enemies alive now.
			alive = Mission.Alive();
		}
	}

	/// <summary>A finger on the left half of the screen (the HUD's left background pressed) drags the view so that the
	/// crosshair moves by the given amount, and lifts; the view follows over a few frames.</summary>
	static void Drag(Vector3 by)
	{
		Vector2 to = Mission.DragTo(by);
		// The HUD press comes before the touches, so the drag moves the view instead of firing.
		Hud.OnBgPressLeft();
		Input.QueueTouches(Finger(TouchPhase.Began, Mission.Left));
		Input.QueueTouches(Finger(TouchPhase.Moved, to));
		Input.QueueTouches(Finger(TouchPhase.Ended, to));
		// The view follows the drag over these frames.
		Engine.Frames(3);
		Hud.OnBgReleaseLeft();
	}

	/// <summary>Runs frames with a finger held still on the left half of the screen (the view's drag: the gun holds its
	/// fire), then lifts it.</summary>
	static bool Holding(Func<bool> done, int maxFrames)
	{
		Hud.OnBgPressLeft();
		Input.QueueTouches(Finger(TouchPhase.Began, Mission.Left));
		// A Stationary touch is queued before each frame, so the finger stays down for the whole
		// run.
		bool held = Engine.RunUntil(() => { Input.QueueTouches(Finger(TouchPhase.Stationary, Mission.Left)); return done(); }, maxFrames);
		Input.QueueTouches(Finger(TouchPhase.Ended, Mission.Left));
		// Two frames let the lift take effect before the HUD is released.
		Engine.Frames(2);
		Hud.OnBgReleaseLeft();
		return held;
	}

	/// <summary>
	/// All touches use finger 1, so their phases make up one touch.
	/// </summary>
	static Touch Finger(TouchPhase phase, Vector2 at) { return new Touch { fingerId = 1, position = at, phase = phase }; }
}
