/*
 * Forwards analytics events from Unity to an Android Java helper class through JNI, caching the
 * class handle and the current activity in static fields on first use. Shorter overloads pass an
 * empty label and a zero value, and the component persists across scenes and reports pause as a
 * stop call and resume as a start call.
 */
using UnityEngine;

public class GAController : MonoBehaviour {

	/* Class Method */
	public static void recordEvent(string category,string action,string label,long value){
		// Exceptions from the Java call are caught and dropped, so event logging cannot interrupt
		// the caller.
		try{
			if(ga==null){
				return ;
			}
			ga.CallStatic("recordEvent",currentActivity,category,action,label,value);
		}
		catch(System.Exception e){
			
		}
	}
	
	public static void recordEvent(string category,string action,string label){
		recordEvent (category,action,label,0);
	}
	
	public static void recordEvent(string category,string action){
		recordEvent (category,action,string.Empty,0);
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

	private static AndroidJavaClass _ga;
	private static AndroidJavaClass ga{
		get{
			if(_ga==null){
				_ga=new AndroidJavaClass("com.lantevan.gawrapper.GAUtil");
			}
			return _ga;
		}
	}


	void Awake(){
		DontDestroyOnLoad(gameObject);
	}

	void OnApplicationPause(bool isPaused){
		if(isPaused){
			try{
				ga.CallStatic("OnStop",currentActivity);
			}catch(System.Exception e){}
		}else{
			try{
				ga.CallStatic("OnStart",currentActivity);
			}catch(System.Exception e){}
		}
	}



}
