// Stand-in for the maker's ad SDK (Lantevan.BannerAd: FTAdGlobalSetting, FTGameAdLoader, GameAdShow,
// FTExitDialogAdLandscape). No house ad is ever loaded or shown. The remote ad and sale settings are read from the JSON
// file named by the environment variable LANTEVAN_AD_SETTING ({"isDone", "customPayload", "tapjoyPer", "featureAdPer",
// "chartboostPer"}); with no such file there is no sale and every rate is 0.
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Lantevan.BannerAd
{
	public static class FTAdGlobalSetting
	{
		public const string PathVariable = "LANTEVAN_AD_SETTING";
		public static bool isDone;
		public static string customPayload = "";
		public static float tapjoyPer, featureAdPer, chartboostPer;

		public static void LoadSetting()
		{
			string path = Environment.GetEnvironmentVariable(PathVariable);
			JObject j = !string.IsNullOrEmpty(path) && File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
			customPayload = (string)j["customPayload"] ?? "";
			tapjoyPer = (float?)j["tapjoyPer"] ?? 0f;
			featureAdPer = (float?)j["featureAdPer"] ?? 0f;
			chartboostPer = (float?)j["chartboostPer"] ?? 0f;
			isDone = (bool?)j["isDone"] ?? true;
		}
	}

	public class GameAdShow : MonoBehaviour
	{
		public void Show() { }
	}

	/// <summary>The exit-dialog ad: it has no ad, so it stays hidden and Show answers false.</summary>
	public class FTExitDialogAdLandscape : MonoBehaviour
	{
		void Awake() { gameObject.SetActive(false); }
		public bool Show() { return false; }
		public void Hide() { gameObject.SetActive(false); }
	}
}

/// <summary>The house-ad loader (called without the namespace): it finds no ads and is done at once.</summary>
public static class FTGameAdLoader
{
	public static bool isDone;
	public static void StartLoad(int count) { isDone = true; }
}
