/*
 * Checks that the player's profile survives a save and a reload through PlayerPrefs, that an
 * experience total maps to a level and progress, and that the daily counters reset only when the
 * stored date is a different day. All three tests read and write shared static state in Profile,
 * Constants and PlayerPrefs, so each one first sets every value it later asserts on. Setup turns
 * off parallel test runs, which keeps these tests from overwriting each other's values.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class ProfileTests
{
	[Fact]
	public void J2_ProfileIsSavedAndLoadedThroughPlayerPrefs()
	{
		Launch.Restart(true); // nothing saved yet
		Profile.LoadAll();
		Assert.Equal(30, GunData.gunsBullet[0]); // each gun keeps its first 30 bullets

		Profile.cash = 1234;
		Profile.currentExp = 789;
		Profile.mercenary_level[2] = 3;
		Profile.achieveRewardState[17] = true;
		Profile.musicEnable = false;
		Constants.SHOP_CHECKED_INDEX[2] = 1;
		Constants.WEAPONMENU_SELECTED[1] = 9;
		// UpdateAll writes the changed values to PlayerPrefs, including the Constants arrays, so
		// LoadAll can bring them back later.
		Profile.UpdateAll();

		// The second pass runs after PlayerPrefs.Reload, so the values must also come back through
		// a reload of the stored prefs.
		for (int run = 0; run < 2; run++)
		{
			// Each field is set to something other than the saved value, so an assertion passes
			// only if LoadAll overwrote it.
			Profile.cash = 0;
			Profile.currentExp = 0;
			Profile.mercenary_level[2] = 0;
			Profile.achieveRewardState[17] = false;
			Profile.musicEnable = true;
			Constants.SHOP_CHECKED_INDEX[2] = 0;
			Constants.WEAPONMENU_SELECTED[1] = 7;
			Profile.LoadAll();
			Assert.Equal(1234, Profile.cash);
			Assert.Equal(789, Profile.currentExp);
			Assert.Equal(3, Profile.mercenary_level[2]);
			Assert.True(Profile.achieveRewardState[17]);
			Assert.False(Profile.musicEnable);
			Assert.Equal(1, Constants.SHOP_CHECKED_INDEX[2]);
			Assert.Equal(9, Constants.WEAPONMENU_SELECTED[1]);
			PlayerPrefs.Reload();
		}
	}

	[Fact]
	public void J55_LevelFromExpCrossesALevelBoundary()
	{
		// At 0 exp the result is level 1, a second entry of 0, the exp the level needs, and 0 exp
		// into the level; at need - 1 that second entry reaches 99.
		int[] first = Constants.GetLevelInfomation(0);
		int need = first[2];
		Assert.Equal(new int[] { 1, 0, need, 0 }, first);
		int[] last = Constants.GetLevelInfomation(need - 1);
		Assert.Equal(new int[] { 1, 99, need, need - 1 }, last);
		// With need = 100, an exp of 105 gives level 2 with 5 exp into it.
		int[] next = Constants.GetLevelInfomation(need + 5);
		Assert.Equal(2, next[0]);
		Assert.Equal(5, next[3]);
		// The overload without arguments reads Profile.currentExp, so it must return the same
		// array.
		Profile.currentExp = need + 5;
		Assert.Equal(next, Constants.GetLevelInfomation());
	}

	[Fact]
	public void J23_NewDayResetsTheDailyCounters()
	{
		// A stored date one day back makes Refresh treat today as a new day: the counters reset,
		// the free spin returns and currentDay goes from 3 to 4.
		PlayerPrefs.SetInt("isDateStored", 1);
		PlayerPrefs.SetString("lastDate", DateTime.Now.AddDays(-1).ToString());
		Profile.currentDay = 3;
		Profile.todayEnemyKill = 40;
		Profile.todayMissionDailyTaskIndex = 2;
		Profile.todayVideoDailyTaskWatched = true;
		Profile.todayFreeSpin1 = 0;
		Constants.isNewDay = false;
		DateUtil.Refresh();
		Assert.True(Constants.isNewDay);
		Assert.Equal(0, Profile.todayEnemyKill);
		Assert.Equal(0, Profile.todayMissionDailyTaskIndex);
		Assert.False(Profile.todayVideoDailyTaskWatched);
		Assert.Equal(1, Profile.todayFreeSpin1);
		Assert.Equal(4, Profile.currentDay);
		Assert.Equal(0, PlayerPrefs.GetInt("todayEnemyKill"));

		// A second Refresh on the same day must leave isNewDay false and keep the counter at 5.
		Profile.todayEnemyKill = 5;
		Constants.isNewDay = false;
		DateUtil.Refresh();
		Assert.False(Constants.isNewDay);
		Assert.Equal(5, Profile.todayEnemyKill);

		// The date is stored under the Thai locale and then read under en-US on the same day, so
		// Refresh must not take a locale change for a new day.
		CultureInfo locale = CultureInfo.CurrentCulture;
		try
		{
			CultureInfo.CurrentCulture = new CultureInfo("th-TH"); // the device's locale, with its Buddhist years
			PlayerPrefs.SetString("lastDate", DateTime.Now.AddDays(-1).ToString()); // as it was stored before
			DateUtil.Refresh();
			Assert.True(Constants.isNewDay);
			Profile.todayEnemyKill = 5;
			Constants.isNewDay = false;
			PlayerPrefs.Reload();
			CultureInfo.CurrentCulture = new CultureInfo("en-US"); // the player changes the locale the same day
			DateUtil.Refresh();
			Assert.False(Constants.isNewDay);
			Assert.Equal(5, Profile.todayEnemyKill);
		}
		finally { CultureInfo.CurrentCulture = locale; }
	}
}
