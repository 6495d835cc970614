/*
 * Coordinates ad and offerwall display with play-time analytics. Static helpers pick one offerwall
 * provider at random against a configured rate, and a once-per-run routine shows a delayed
 * first-page ad chosen among three providers by cumulative probability. A persistent instance also
 * samples every ten seconds, adds elapsed real time to the stored play total, and walks a ladder
 * of play-time milestones, sending each one to both analytics controllers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lantevan;
using Lantevan.BannerAd;

public class AlmeliaAdController : MonoBehaviour 
{
	public static AlmeliaAdController INSTANCE = null;
	
	/// <summary>
	/// Static, so the first-page ad is shown at most once per process even if ShowFirstpageAd runs
	/// again or the instance is recreated.
	/// </summary>
	public static bool isFirstpageAdShown;

	void Awake ()
	{
		INSTANCE = this;
		DontDestroyOnLoad (gameObject);
		gameStart = Time.realtimeSinceStartup;
	}

	public static void ShowOfferwall()
	{
		HelpController.Hide (HelpType.FPRANDOM);

		// A draw below the rate picks the first controller, e.g. rate 0.3 and seed 0.2; otherwise,
		// or when that controller has no instance, the second is used if it exists.
		float seed=UnityEngine.Random.Range (0.0f,1.0f);
		float rate=FTAdGlobalSetting.tapjoyPer;

		if(seed<rate && TapjoyController.INSTANCE!=null){
			TapjoyController.INSTANCE.Show ();
		}else if(SponsorPayController.INSTANCE!=null){
			SponsorPayController.INSTANCE.Show ();
		}
		
		CountlyController.recordEvent("free_gold_click");
		GAController.recordEvent("offerwall","open");
	}

	public static void RequestOfferwallPoints()
	{
		TapjoyPlugin.GetTapPoints();
		SponsorPayController.INSTANCE.requestNewCoins();
	}
	
	public void ShowFirstpageAd()
	{
		if (isFirstpageAdShown) {
			return;
		}
		isFirstpageAdShown = true;

		//show
		StartCoroutine("ShowRoutine");
	}

	IEnumerator ShowRoutine()
	{
		yield return new WaitForSeconds (4);
		
		// Thresholds are cumulative: with banner rate 0.5 and second rate 0.3, seeds below 0.5
		// show the banner, 0.5 up to 0.8 the second provider, and the rest the third.
		float seed=UnityEngine.Random.Range (0.0f,1.0f);
		float bannerRate=FTAdGlobalSetting.featureAdPer;
		float cbRate=FTAdGlobalSetting.chartboostPer;
		
		if(seed<bannerRate){
			BannerAdController.INSTANCE.Show ();
		}else if(seed<(bannerRate+cbRate) ){
			ChartboostController.INSTANCE.Show ();
		}else{
			ApplovinController.INSTANCE.Show();
		}
		yield return 0;

	}

	private float timer=0.0f;
	private static float gameStart=0.0f;
	private static float gameEnd=0.0f;

	public static void ShowVungle()
	{
		VungleController.INSTANCE.Show ();
	}
	
	void Update(){
		timer+=Time.deltaTime;
		// Samples play time every ten seconds of frame time rather than every frame.
		if(timer>=10.0f){
			timer=0.0f;
			RecordGameTime();	
		}
	}
	
	public void RecordGameTime(){

		// gaTimeRecord is the index of the next milestone; once all ten (0 to 9) are sent, nothing
		// more is added to the stored total.
		if (Profile.gaTimeRecord > 9) {
			return;
		}

		gameEnd = Time.realtimeSinceStartup;
		// Real seconds since the previous sample, clamped at zero, are added, and gameStart then
		// moves forward so no interval is counted twice.
		Profile.totalGameTime+=Mathf.Max(0,(gameEnd-gameStart));
		Profile.UpdateOthers ();
		gameStart = gameEnd;
		// Checks run in order on the updated index, so several milestones can fire in one call:
		// with index 1 and a total of 12 minutes, the 5-10 and 10-20 events are both sent.
		// Thresholds are in seconds, so the labels are minutes.
		if(Profile.gaTimeRecord==0 && Profile.totalGameTime>=0){
			Profile.gaTimeRecord++;
			Profile.UpdateOthers();
			GAController.recordEvent("Play","0-5");
			Dictionary<string,string> seg=new Dictionary<string, string>();
			seg.Add("range","0-5");
			CountlyController.recordEvent("play_time",seg);
		}
		if(Profile.gaTimeRecord==1 && Profile.totalGameTime>=5f*60f){
			Profile.gaTimeRecord++;
			Profile.UpdateOthers();
			GAController.recordEvent("Play","5-10");
			Dictionary<string,string> seg=new Dictionary<string, string>();
			seg.Add("range","5-10");
			CountlyController.recordEvent("play_time",seg);
		}
		if(Profile.gaTimeRecord==2 && Profile.totalGameTime>=10f*60f){
			Profile.gaTimeRecord++;
			Profile.UpdateOthers();
			GAController.recordEvent("Play","10-20");
			Dictionary<string,string> seg=new Dictionary<string, string>();
			seg.Add("range","10-20");
			CountlyController.recordEvent("play_time",seg);
		}
		if(Profile.gaTimeRecord==3 && Profile.totalGameTime>=20f*60f){
			Profile.gaTimeRecord++;
			Profile.UpdateOthers();
			GAController.recordEvent("Play","20-30");
			Dictionary<string,string> seg=new Dictionary<string, string>();
			seg.Add("range","20-30");
			CountlyController.recordEvent("play_time",seg);
		}
		if(Profile.gaTimeRecord==4 && Profile.totalGameTime>=30f*60f){
			Profile.gaTimeRecord++;
			Profile.UpdateOthers();
			GAController.recordEvent("Play","30-45");
			Dictionary<string,string> seg=new Dictionary<string, string>();
			seg.Add("range","30-45");
			CountlyController.recordEvent("play_time",seg);
		}
		if(Profile.gaTimeRecord==5 && Profile.totalGameTime>=45f*60f){
			Profile.gaTimeRecord++;
			Profile.UpdateOthers();
			GAController.recordEvent("Play","45-60");
			Dictionary<string,string> seg=new Dictionary<string, string>();
			seg.Add("range","45-60");
			CountlyController.recordEvent("play_time",seg);
		}
		if(Profile.gaTimeRecord==6 && Profile.totalGameTime>=60f*60f){
			Profile.gaTimeRecord++;
			Profile.UpdateOthers();
			GAController.recordEvent("Play","60-120");
			Dictionary<string,string> seg=new Dictionary<string, string>();
			seg.Add("range","60-120");
			CountlyController.recordEvent("play_time",seg);
		}
		if(Profile.gaTimeRecord==7 && Profile.totalGameTime>=120f*60f){
			Profile.gaTimeRecord++;
			Profile.UpdateOthers();
			GAController.recordEvent("Play","120-300");
			Dictionary<string,string> seg=new Dictionary<string, string>();
			seg.Add("range","120-300");
			CountlyController.recordEvent("play_time",seg);
		}
		if(Profile.gaTimeRecord==8 && Profile.totalGameTime>=300f*60f){
			Profile.gaTimeRecord++;
			Profile.UpdateOthers();
			GAController.recordEvent("Play","300-600");
			Dictionary<string,string> seg=new Dictionary<string, string>();
			seg.Add("range","300-600");
			CountlyController.recordEvent("play_time",seg);
		}
		if(Profile.gaTimeRecord==9 && Profile.totalGameTime>=600f*60f){
			Profile.gaTimeRecord++;
			Profile.UpdateOthers();
			GAController.recordEvent("Play","600-");
			Dictionary<string,string> seg=new Dictionary<string, string>();
			seg.Add("range","600-");
			CountlyController.recordEvent("play_time",seg);
		}
	}
}
