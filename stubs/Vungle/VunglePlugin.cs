// Stand-in for the Vungle Unity plugin (VunglePlugin, VungleAndroidPlugin). No video is ever available; displaying one
// only reports a video not watched, so the ad-end event that pays the reward never fires.
using System;

public static class VunglePlugin
{
	public static event Action onAndroidVungleAdStart;
	public static event Action onAndroidVungleAdEnd;
	public static event Action<bool, int, int> onAndroidVungleView;
	public static void Setup(string appId) { }
	public static void Pause() { }
	public static void Resume() { }
	public static void DisplayAdvert()
	{
		if (onAndroidVungleView != null) onAndroidVungleView(false, 0, 0);
	}
}

public static class VungleAndroidPlugin
{
	public static bool isVideoAvailable { get { return false; } }
}
