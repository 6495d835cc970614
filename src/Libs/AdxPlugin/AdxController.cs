/*
 * Starts an Android ad-tracking plugin three seconds after the component wakes, then forwards sale
 * events carrying a cost string to it through JNI. The single instance is exposed statically and
 * survives scene loads.
 */
using UnityEngine;
using System.Collections;

public class AdxController : MonoBehaviour {
	public static AdxController INSTANCE=null;
	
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
	
	private static AndroidJavaClass _adxPlugin;
	private static AndroidJavaClass adxPlugin{
		get{
			if(_adxPlugin==null){
				_adxPlugin=new AndroidJavaClass("com.lantevan.adxplugin.AdxWrapper");
			}
			return _adxPlugin;
		}
	}
	
	void Awake () {
		AndroidJNI.AttachCurrentThread();
		
		INSTANCE=this;

		DontDestroyOnLoad(this.gameObject);
		StartCoroutine("init");
	}

	IEnumerator init(){
		yield return new WaitForSeconds(3);
		
		adxPlugin.CallStatic("init",currentActivity);
		adxPlugin.CallStatic("launch",currentActivity);
		
		isInited=true;
	}
	

	
	private static bool isInited=false;
	/// <summary>
	/// Calls made before the delayed init coroutine finishes are dropped, because the plugin has
	/// not yet been initialised and launched.
	/// </summary>
	public void recordEvent(string cost){
		if(!isInited){
			return;
		}

		adxPlugin.CallStatic("sale",currentActivity,cost);
	}
}
