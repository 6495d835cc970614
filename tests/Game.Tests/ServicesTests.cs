using System;
using System.IO;
using Lantevan.BannerAd;
using UnityEngine;
using Xunit;

public class ServicesTests
{
	static void LoadAdSettings(string json)
	{
		string path = null;
		if (json != null)
		{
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
		string from = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), to = DateTime.Today.AddDays(2).ToString("yyyy-MM-dd");
		LoadAdSettings("{\"customPayload\":\"sale;" + from + ";" + to + ";2;2;2;2;3;3;3;3\"}");
		Assert.True(AdSettingController.isDone);
		Assert.Equal(CutOffUtil.DURING, CutOffUtil.state);
		Assert.Equal(2f, CutOffUtil.cutoffs[0]);
		Assert.Equal(3f, CutOffUtil.cutoffs[7]);

		LoadAdSettings(null);
		Assert.Equal(CutOffUtil.ERROR, CutOffUtil.state);
		Assert.False(CutOffUtil.isCutoff);
	}
}
