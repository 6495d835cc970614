// Stand-in for the AppLovin Unity plugin (the legacy static AppLovin class). No ad is ever loaded or shown: showing an
// interstitial answers the listener object with "LOADFAILED", and "REWARDAPPROVED" never comes.
using UnityEngine;

public static class AppLovin
{
	static string listener;
	public static void InitializeSdk() { }
	public static void PreloadInterstitial() { }
	public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }
	public static void ShowInterstitial()
	{
		GameObject go = listener == null ? null : GameObject.Find(listener);
		if (go != null) go.SendMessage("onAppLovinEventReceived", "LOADFAILED", SendMessageOptions.DontRequireReceiver);
	}
}
