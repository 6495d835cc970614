/*
 * Keeps one persistent instance that starts the ad binding and caches a "Default" interstitial
 * when enabled. It passes pause state on to the binding and destroys the binding when disabled.
 */
using UnityEngine;

public class ChartboostController : MonoBehaviour {

	public const string appID="YOUR_CHARTBOOST_APP_ID";
	public const string sig="YOUR_CHARTBOOST_APP_SIGNATURE";
	public const string appName="Storm of Darkness";

	public static ChartboostController INSTANCE;

	private void Awake(){
		// A later copy, such as one from a reloaded scene, destroys itself. The INSTANCE checks in
		// OnEnable and OnDisable stop it from touching the binding.
		if(INSTANCE!=null){
			Destroy(this.gameObject);
			return ;
		}
		INSTANCE=this;
		DontDestroyOnLoad(this.gameObject);
	}

	private void OnEnable()
	{
		if(INSTANCE!=this) return ;
		Chartboost.CBBinding.init(appID,sig);
		CacheAd();
	}

	private void OnApplicationPause(bool paused)
	{
		Chartboost.CBBinding.pause(paused);
	}
	
	private void OnDisable()
	{
		if(INSTANCE!=this) return ;
		Chartboost.CBBinding.destroy();
	}

	public bool Hide()
	{
		return Chartboost.CBBinding.onBackPressed();
	}
	
	public void Show ()
	{
		Chartboost.CBBinding.showInterstitial("Default");
	}
	
	public void CacheAd ()
	{
		Chartboost.CBBinding.cacheInterstitial("Default");
	}

}
