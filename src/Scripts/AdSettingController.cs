/*
 * Begins both ad-setting loads at startup and waits up to three seconds for them, then sets
 * isDone, runs follow-up setup and calls an optional callback; the instance survives scene loads.
 */
using UnityEngine;
using System.Collections;
using System;

public class AdSettingController : MonoBehaviour {
	public static bool isDone=false;
	public Action loadEndDelegate;
	
	public static AdSettingController INSTANCE =null;
	
	void Awake(){
		INSTANCE = this;
		DontDestroyOnLoad(gameObject);
	}
	void Start(){
		StartCoroutine("LoadAdSetting");
	}
	
	IEnumerator LoadAdSetting(){
		FTGameAdLoader.StartLoad(3);
				
		Lantevan.BannerAd.FTAdGlobalSetting.LoadSetting();
		
		float time = Time.realtimeSinceStartup;
		// Real time is used, so the three-second limit still holds when timeScale is zero; when it
		// runs out, loading ends even if a loader is unfinished.
		while(Time.realtimeSinceStartup - time < 3 && 
		       (!FTGameAdLoader.isDone || !Lantevan.BannerAd.FTAdGlobalSetting.isDone)) {
			yield return 0;
		}
		
		isDone = true;
		AdSettingLoadEnd();
	}
	
	
	void AdSettingLoadEnd(){
		CutOffUtil.init();		
		NotificaitonController.INSTANCE.PushAll();
		if (loadEndDelegate != null) {
			loadEndDelegate();
		}
	}
}
