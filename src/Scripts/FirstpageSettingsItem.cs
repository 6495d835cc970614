/*
 * Drives one item of the settings fan. The item slides from its parent's origin to its
 * editor-placed position while fading in, and the same tweens played backward hide it. ShowDelay
 * and HideDelay queue an action that Update fires once the delay runs out. The tween end callbacks
 * reach ShowEnd and HideEnd, which read alpha to tell a finished show from a finished hide before
 * notifying the controller. OnClick toggles a Profile setting and persists it, or opens mail, the
 * market or a web page.
 */
using UnityEngine;
using System;

public class FirstpageSettingsItem : MonoBehaviour {

	private const string bgSpriteName = "BgSprite";
	private const string iconSpriteName = "IconSprite";
	
	private const float tweenPosTime = 0.3f;
	private const float tweenAlphaTime = 0.3f;
	
	public SettingType settingType;
	
	private UISprite bgSprite;
	private UISprite iconSprite;
	private TweenUIAlpha bgAlphaTweener;
	private TweenUIAlpha iconAlphaTweener;
	
	private TweenPosition posTweener;
	
	private Vector3 targetPos;
	
	private float delay;
	private bool isToShow = false;
	private bool isToHide = false;

	public Action showEndDelegate;
	public Action hideEndDelegate;

	void Awake()
	{
		// The editor position is captured before SetOrigin moves the item to zero, and it becomes
		// the tween target.
		targetPos = transform.localPosition;
		UISprite[] sprites = gameObject.GetComponentsInChildren<UISprite>();
		for(int i=0;i<sprites.Length;i++)
		{
			string name = sprites[i].gameObject.name;
			// Any child sprite not named BgSprite becomes the icon; when there are several, the
			// last one found wins.
			if(name.Equals(bgSpriteName))
			{
				bgSprite = sprites[i];
			}
			else
			{
				iconSprite = sprites[i];
			}
		}
		
		SetOrigin();
		
		bgAlphaTweener = bgSprite.gameObject.AddComponent<TweenUIAlpha>();
		bgAlphaTweener.from = 0;
		bgAlphaTweener.to = 1;
		bgAlphaTweener.duration = tweenAlphaTime;
		bgAlphaTweener.method = UITweener.Method.EaseInOut;
		// This callback fires at the end of both forward and backward plays, so ShowEnd filters
		// the case by alpha.
		bgAlphaTweener.callWhenFinished = "ShowEnd";
		bgAlphaTweener.eventReceiver = gameObject;
		bgAlphaTweener.enabled = false;
		
		iconAlphaTweener = iconSprite.gameObject.AddComponent<TweenUIAlpha>();
		iconAlphaTweener.from = 0;
		iconAlphaTweener.to = 1;
		iconAlphaTweener.duration = tweenAlphaTime;
		iconAlphaTweener.method = UITweener.Method.EaseInOut;
		iconAlphaTweener.enabled = false;
		
		posTweener = gameObject.AddComponent<TweenPosition>();
		posTweener.from = Vector3.zero;
		posTweener.to = targetPos;
		posTweener.duration = tweenPosTime;
		posTweener.method = UITweener.Method.EaseInOut;
		posTweener.callWhenFinished = "HideEnd";
		posTweener.eventReceiver = gameObject;
		posTweener.enabled = false;

		// The item starts inactive; ShowDelay or Show activates it again.
		gameObject.SetActive(false);
	}
	
	public void SetOrigin()
	{
		transform.localPosition = Vector3.zero;
		SetAlpha(0);
	}
	
	public void SetTarget()
	{
		transform.localPosition = targetPos;
		SetAlpha(1);
	}
	
	private void SetAlpha(float alpha)
	{
		bgSprite.alpha = alpha;
		iconSprite.alpha = alpha;
	}

	public void ShowDelay(float d)
	{
		gameObject.SetActive(true);
		delay = d;
		isToShow = true;
		isToHide = false;
	}

	public void HideDelay(float d)
	{
		// Unlike ShowDelay, this does not activate the object, and Unity skips Update on inactive
		// objects, so a hide queued on a hidden item waits.
		delay = d;
		isToShow = false;
		isToHide = true;
	}

	void Update () {
		if(isToShow || isToHide){
			// With a delay of 0.1, the action fires on the first frame where the summed deltaTime
			// reaches 0.1.
			delay -= Time.deltaTime;
			if(delay <= 0){
				if(isToShow){
					isToShow = false;
					Show();
				}else{
					isToHide = false;
					Hide();
				}
			}
		}
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		
		Refresh();
		
		bgAlphaTweener.ResetStart();
		
		// Show fades more slowly than Hide: the background waits 0.2 s and fades over 0.5 s, while
		// Hide takes 0.12 s for the background and 0.2 s for the icon.
		bgAlphaTweener.duration = 0.5f;
		bgAlphaTweener.delay = 0.2f;
		iconAlphaTweener.duration = 0.5f;
		posTweener.duration = tweenPosTime;
		
		bgAlphaTweener.Play(true);
		iconAlphaTweener.Play(true);
		posTweener.Play(true);
	}
	
	public void Hide()
	{
		bgAlphaTweener.duration = tweenAlphaTime*0.4f;
		iconAlphaTweener.duration = 0.2f;
		posTweener.duration = tweenPosTime;
		
		bgAlphaTweener.Play(false);
		iconAlphaTweener.Play(false);
		posTweener.Play(false);
	}
	
	public void ResetFactor()
	{
		bgAlphaTweener.ResetFactor();
		iconAlphaTweener.ResetFactor();
		posTweener.ResetFactor();
		gameObject.SetActive(false);
	}
	
	public void ShowEnd()
	{
		// After a forward play the background is at 1; after a backward play it is near 0, so that
		// case is ignored.
		if(bgSprite.alpha > 0.5f){
			if(showEndDelegate != null){
				showEndDelegate();
			}
		}
	}

	public void HideEnd()
	{
		// The position tween ends after both show and hide; only after a hide is the icon nearly
		// transparent, so only then is the item deactivated and the controller notified.
		if(iconAlphaTweener.alpha < 0.5f){
			gameObject.SetActive(false);
			if(hideEndDelegate != null){
				hideEndDelegate();
			}
		}
	}

	private void Refresh(){
		switch(settingType){
		case SettingType.MUSIC:
			if(Profile.musicEnable){
				iconSprite.spriteName = "firstpage_setting_music_on";
			}else{
				iconSprite.spriteName = "firstpage_setting_music_off";
			}
			iconSprite.MakePixelPerfect();
			break;
		case SettingType.SOUND:
			if(Profile.soundEnable){
				iconSprite.spriteName = "firstpage_setting_sound_on";
			}else{
				iconSprite.spriteName = "firstpage_setting_sound_off";
			}
			iconSprite.MakePixelPerfect();
			break;
		case SettingType.NOTIFICATION:
			if(Profile.notificationEnable){
				iconSprite.spriteName = "firstpage_setting_noti_on";
			}else{
				iconSprite.spriteName = "firstpage_setting_noti_off";
			}
			iconSprite.MakePixelPerfect();
			break;
		}
	}
	
	public void OnClick()
	{
		AudioManager.INSTANCE.Play("set");
		
		switch(settingType){
		case SettingType.MUSIC:
			// Each toggle flips the flag, saves it, updates the icon and shows a toast; music also
			// starts or stops the background track.
			Profile.musicEnable = !Profile.musicEnable;
			Profile.UpdateSettings();
			if(Profile.musicEnable){
				AudioManager.INSTANCE.PlayBG("firstpage");
			}else{
				AudioManager.INSTANCE.StopBG();
			}
			Refresh();
			if(Profile.musicEnable){
				Toast.Show("Music On", 5);
			}else{
				Toast.Show("Music Off", 5);
			}
			break;
		case SettingType.SOUND:
			Profile.soundEnable = !Profile.soundEnable;
			Profile.UpdateSettings();
			Refresh();
			if(Profile.soundEnable){
				Toast.Show("Sound On", 5);
			}else{
				Toast.Show("Sound Off", 5);
			}
			break;
		case SettingType.NOTIFICATION:
			Profile.notificationEnable = !Profile.notificationEnable;
			Profile.UpdateSettings();
			Refresh();
			if(Profile.notificationEnable){
				Toast.Show("Notification On", 5);
			}else{
				Toast.Show("Notification Off", 5);
			}
			break;
		case SettingType.MAIL:
			MailUtil.SendMail();
			break;
		case SettingType.HELP:
			MailUtil.OpenMarket();
			break;
		case SettingType.FACEBOOK:
			Application.OpenURL("https://www.facebook.com/pages/Example-Page/000000000000");
			break;
		}
	}
}
