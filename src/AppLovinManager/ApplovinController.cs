/*
 * Starts the ad SDK once on wake, preloads an interstitial and registers this object's name as the
 * listener for the SDK's event strings. Those strings arrive in onAppLovinEventReceived. A
 * REWARDAPPROVED event marks the daily video task as watched, then refreshes the daily task menu
 * and shows a message.
 */
using UnityEngine;

public class ApplovinController : MonoBehaviour {
	public static ApplovinController INSTANCE;
	
	//
	// Unity Interface
	//
	void Awake()
	{
		INSTANCE = this;

		DontDestroyOnLoad(gameObject);
		
		// Initialize the AppLovin SDK
		AppLovin.InitializeSdk();
		
		// Pre-load an Interstitial ad
		AppLovin.PreloadInterstitial();
		AppLovin.SetUnityAdListener(gameObject.name);
	}

	public void Show(){
		AppLovin.ShowInterstitial();
	}
	
	//
	// Events
	//
	
	public void onAppLovinEventReceived(string evt){
		switch(evt){
		case "VIDEOBEGAN":
			break;
		case "VIDEOSTOPPED":
			break;
		case "REWARDAPPROVED":
			Profile.todayVideoDailyTaskWatched=true;
			Profile.UpdateDailyTask();
				
			// Each UI update is guarded by null checks because the menu or message box may not
			// exist when the reward arrives.
			if(Menu.INSTANCE!=null 
			   && Menu.INSTANCE.gameObject!=null
			   && Menu.INSTANCE.dailytaskMenu!=null ){
				Menu.INSTANCE.dailytaskMenu.items[8].Refresh();
			}
			if(Menu.INSTANCE!=null
			   && Menu.INSTANCE.dailytaskMenu!=null
			   && Menu.INSTANCE.dailytaskMenu.gameObject!=null)
			{
				Menu.INSTANCE.dailytaskMenu.Refresh();
			}
			
			if(MessageBox.INSTANCE!=null && MessageBox.INSTANCE.gameObject!=null){
				
				MessageBox.INSTANCE.Show(MessageBox.TAG_VUNGLE_WATCHED,0,0,0);
			}
			break;
		case "LOADED":
			Debug.Log ("Applovin Load Ok");
			break;
		case "LOADFAILED":
			// Ad load failed 
			Debug.Log ("Applovin Load Failed");
			break;
		}
	}
}
