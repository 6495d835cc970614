/*
 * Drives the game's outside-service hooks through the test engine and checks what each one gives.
 * It covers the ad-settings payload that sets a bank sale, plus the shop, gift code, video, offer
 * wall and play-time flows. In each flow the test checks that nothing is granted when the service
 * does not deliver. Most tests start from MenuShopTests.Returning(0) and open menus through
 * MenuShopTests helpers. They then pump frames with Engine so that messages and timed code can
 * run, and most end by asserting that Engine.errors is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lantevan.BannerAd;
using UnityEngine;
using Xunit;

public class ServicesTests
{
	/// <summary>
	/// Writes the JSON to a new temp file and points FTAdGlobalSetting.PathVariable at it, or
	/// clears that variable when json is null. It then resets the engine, adds a fresh
	/// AdSettingController and runs one frame so the controller's startup code runs.
	/// </summary>
	static void LoadAdSettings(string json)
	{
		string path = null;
		if (json != null)
		{
			// The GUID in the file name keeps each call's file separate.
			path = Path.Combine(Path.GetTempPath(), "ad-setting-" + Guid.NewGuid().ToString("N") + ".json");
			File.WriteAllText(path, json);
		}
		Environment.SetEnvironmentVariable(FTAdGlobalSetting.PathVariable, path);
		Engine.Reset();
		new GameObject("AdSettingController").AddComponent<AdSettingController>();
		Engine.Frame();
	}

	[Fact]
	public void J3_BankSaleComesFromTheAdSettingPayload()
	{
		// The sale runs from yesterday to two days ahead, so today falls inside it and the state
		// is DURING.
		string from = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), to = DateTime.Today.AddDays(2).ToString("yyyy-MM-dd");
		// After sale;from;to come eight cutoff values, four 2s then four 3s, which land in
		// cutoffs[0] through cutoffs[7].
		LoadAdSettings("{\"customPayload\":\"sale;" + from + ";" + to + ";2;2;2;2;3;3;3;3\"}");
		Assert.True(AdSettingController.isDone);
		Assert.Equal(CutOffUtil.DURING, CutOffUtil.state);
		Assert.Equal(2f, CutOffUtil.cutoffs[0]);
		Assert.Equal(3f, CutOffUtil.cutoffs[7]);

		// With no settings file, the state becomes ERROR and no cutoff applies.
		LoadAdSettings(null);
		Assert.Equal(CutOffUtil.ERROR, CutOffUtil.state);
		Assert.False(CutOffUtil.isCutoff);
	}

	[Fact]
	public void J18_RealMoneyPurchaseIsNotPaidAndGivesNothing()
	{
		MenuShopTests.Returning(0);
		ShopMenu shop = MenuShopTests.OpenShop();
		MenuShopTests.Tap(shop.bankCheckBox);
		int cash = Profile.cash;
		MenuShopTests.Tap(MenuShopTests.Card((int)ShopItemType.CASH1));   // picked by the tab: a tap buys
		Assert.Equal(cash, Profile.cash);
		Assert.False(Profile.isPurchased);
		Assert.True(MessageBox.INSTANCE.isHiding);
		Assert.Empty(Engine.errors);
		// Relaunching the menu checks that nothing is granted for the unpaid purchase later on.
		Launch.Menu(false);
		Assert.Equal(cash, Profile.cash);
		Assert.False(Profile.isPurchased);
	}

	[Fact]
	public void J21_RefusedGiftCodeGivesNothing()
	{
		MenuShopTests.Returning(0);
		ShopMenu shop = MenuShopTests.OpenShop();
		List<string> log = new List<string>();
		// Holding the handler in a variable lets this same one be removed once the frames have
		// run.
		Action<string> keep = log.Add;
		Debug.logged += keep;
		shop.SendMessage("GiftClick");
		GiftController.INSTANCE.SendMessage("InputBoxSubmit", "FREEGOLD");   // the input box answers through UnitySendMessage
		// Ten frames give the gift request time to fail and log its toast.
		Engine.Frames(10);
		Debug.logged -= keep;
		// The gift button opens the native input box through the Android bridge, with
		// GiftController named as the receiver of its answer.
		Assert.Contains(AndroidJavaClass.calls, c => c.StartsWith("com.lantevan.unityuiplugin.InputBox.Show(") && c.EndsWith("GiftController)"));
		Assert.Contains("Log: Toast: can't get gift card from server", log);
		// The refused code adds neither cash nor gold.
		Assert.Equal(6000, Profile.cash);
		Assert.Equal(0, Profile.gold);
		Assert.True(MessageBox.INSTANCE.isHiding);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J25_NoVideoNoReward()
	{
		MenuShopTests.Returning(0);
		MenuShopTests.Open("DailytaskClick");
		DailyTaskItem video = Menu.INSTANCE.dailytaskMenu.items[(int)DailyTaskType.Video];
		Assert.False(video.goBtn.collider.enabled);    // no video to watch
		MenuShopTests.Tap(video.goBtn);
		AlmeliaAdController.ShowVungle();              // what its go button calls
		// Thirty frames give any reward callback time to run before the checks.
		Engine.Frames(30);
		Assert.False(Profile.todayVideoDailyTaskWatched);
		Assert.False(video.claimBtn.gameObject.activeSelf);
		Assert.Equal(0, Profile.gold);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J26_OfferWallGivesNoCoins()
	{
		MenuShopTests.Returning(0);
		// The event count is taken first so that only events raised in this test are counted.
		int n = Countly.Instance.events.Count;
		Menu.INSTANCE.topbar.SendMessage("FreegoldClick");
		MenuShopTests.Open("DailytaskClick");
		DailyTaskItem offerwall = Menu.INSTANCE.dailytaskMenu.items[(int)DailyTaskType.Offerwall];
		MenuShopTests.Tap(offerwall.goBtn);
		AlmeliaAdController.RequestOfferwallPoints();
		Engine.Frames(30);
		// Exactly two free_gold_click events must follow the top bar tap and the offer wall flow.
		Assert.Equal(2, Countly.Instance.events.GetRange(n, Countly.Instance.events.Count - n).FindAll(e => e.Key == "free_gold_click").Count);
		Assert.Equal(0, Profile.gold);
		Assert.False(Profile.todayOfferwallDailyTaskFinished);
		Assert.False(offerwall.claimBtn.gameObject.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void J58_PlayTimeIsAddedUpAndReachesCountly()
	{
		Launch.Menu(true);
		int n = Countly.Instance.events.Count;
		Engine.Seconds(11);      // AlmeliaAdController records the play time every 10 s
		// Only events at or after index n are searched, so play_time events from earlier tests are
		// ignored.
		CountlyEvent played = Countly.Instance.events.Find(e => Countly.Instance.events.IndexOf(e) >= n && e.Key == "play_time");
		Assert.Equal("0-5", played.Segmentation["range"]);
		float time = Profile.totalGameTime;
		Assert.True(time >= 10f);

		// The total must survive a menu relaunch and keep growing from there.
		Launch.Menu(false);
		Assert.Equal(time, Profile.totalGameTime);
		Engine.Seconds(11);
		Assert.True(Profile.totalGameTime >= time + 10f);
		Assert.Equal(1, Profile.gaTimeRecord);   // the 0-5 minute bucket is sent once
		Assert.Empty(Engine.errors);
	}
}
