// Stand-in for the maker's Android bridge (Toast, AndroidSystem, MailUtil; global namespace as the game calls them).
// There is no device: a toast is written to the log, the UI-thread action runs at once, and no mail or store page opens.
using System;
using UnityEngine;

public static class Toast
{
	public static void Show(string text, int duration) { Debug.Log("Toast: " + text); }
}

public static class AndroidSystem
{
	public static void RunOnUiThread(Action action) { action(); }
}

public static class MailUtil
{
	public static void SendMail() { }
	public static void OpenMarket() { }
}
