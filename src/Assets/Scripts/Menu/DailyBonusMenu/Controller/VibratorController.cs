/*
 * Static bridge to an Android Java helper whose static shake method is called with the current
 * Unity activity and a duration in milliseconds. Both Java handles are created on first use and
 * cached in static fields.
 */
using UnityEngine;

public class VibratorController
{
	static AndroidJavaObject _currentActivity;

	static AndroidJavaObject currentActivity {
		get {
			if (_currentActivity == null) {
				AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				_currentActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			}
			return _currentActivity;
		}
	}

	static AndroidJavaClass _vibratorUtil;

	static AndroidJavaClass vibratorUtil {
		get {
			if (_vibratorUtil == null) {
				_vibratorUtil = new AndroidJavaClass ("com.lantevan.additional.VibratorUtil");
			}
			return _vibratorUtil;
		}
	}

	public static void Shake (long ms)
	{
		vibratorUtil.CallStatic ("shake", currentActivity, ms);
	}
}
