/*
 * Exposes Android device information to Unity code: build fields read straight from the platform's
 * Build class, plus an ID, OS version and carrier string obtained from Java helper classes. Class
 * handles and the current activity are created lazily and cached in static fields, while each
 * property getter makes a fresh JNI call.
 */
using UnityEngine;

public class AndroidSettings : MonoBehaviour {

	/**
	 * Android Settings
	 */ 
	
	private static AndroidJavaClass _build=null;
	private static AndroidJavaClass build{
		get{
			if(_build==null){
				_build=new AndroidJavaClass("android.os.Build");
			}
			return _build;
		}
	}
	
	private static AndroidJavaClass _settings;
	private static AndroidJavaClass settings{
		get{
			if(_settings==null){
				_settings=new AndroidJavaClass("com.lantevan.additional.AndroidSettings");
			}
			return _settings;
		}
	}
	
	private static AndroidJavaObject _currentActivity;
	private static AndroidJavaObject currentActivity{
		get{
			if(_currentActivity==null){
				AndroidJavaClass player=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				_currentActivity=player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			return _currentActivity;
		}
	}
	
	private static AndroidJavaClass _uuidUtil;
	private static AndroidJavaClass uuidUtil{
		get{
			if(_uuidUtil==null){
				_uuidUtil=new AndroidJavaClass("com.lantevan.additional.UuidUtil");
			}
			return _uuidUtil;
		}
	}

	public static string uuid{
		get{
			// No value is cached here, so every read of uuid crosses JNI again.
			return uuidUtil.CallStatic<string>("getMyUUID",currentActivity);
		}
	}
	
	
	/**
	 * Build Info
	 */ 
	public static string MODEL{
		get{
			// MODEL, BRAND and MANUFACTURER are static string fields of android.os.Build, read
			// without any activity.
			return build.GetStatic<string> ("MODEL");
		}
	}
	
	public static string BRAND{
		get{
			return build.GetStatic<string>("BRAND");
		}
	}
	
	public static string MANUFACTURER{
		get{
			return build.GetStatic<string>("MANUFACTURER");
		}
	}
	
	/**
	 * OS Version string
	 */
	public static string OSVersion{
		get{
			return settings.CallStatic<string>("getOSVersion");
		}
	}
	/**
	 * carrier string
	 */
	public static string Carrier{
		get{
			return settings.CallStatic<string>("getCarrier",currentActivity);
		}
	}
}
