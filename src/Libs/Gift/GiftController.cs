/*
 * Redeems gift codes. Show opens a native Android input box on the UI thread and passes it this
 * object's name for replies. InputBoxSubmit starts a coroutine that fetches the gift through
 * AdsTransport. It credits cash when type is 0 and gold for any other type, then shows a received
 * message.
 */
using UnityEngine;
using System.Collections;
using Lantevan.Transport.Data;
using Lantevan.Transport;

public class GiftController : MonoBehaviour {

	public static GiftController INSTANCE=null;
	
	private Gift gift;
	
	private AndroidJavaObject _currentActivity;
	private AndroidJavaObject currentActivity{
		get{
			if(_currentActivity==null){
				AndroidJavaClass player=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				_currentActivity=player.GetStatic<AndroidJavaObject>("currentActivity");
			}
			return _currentActivity;
		}
	}
	
	private AndroidJavaClass _inputbox;
	private AndroidJavaClass inputbox{
		get{
			if(_inputbox==null){
				_inputbox=new AndroidJavaClass("com.lantevan.unityuiplugin.InputBox");
			}
			return _inputbox;
		}
	}
	
	private void Awake(){
		if(INSTANCE!=null){
			Destroy(this.gameObject);
			return ;
		}
		INSTANCE=this;
		DontDestroyOnLoad(gameObject);
	}
	
	public void Show(){
		AndroidSystem.RunOnUiThread(ShowInputBox);
	}
	
	private void ShowInputBox(){
		inputbox.CallStatic("Show",currentActivity,this.gameObject.name);
	}
	
	private void RequestGift(string code)
	{
		StartCoroutine(RoutineLoad(
			GiftRemote.Create ("com.lantevan.sod","",code)
			));
	}
	
	private IEnumerator RoutineLoad(GiftRemote remote)
	{
		yield return AdsTransport.StartGetGift(remote);
		// The result comes from a shared static field and is cleared at once, so a later request
		// can't reuse this gift.
		this.gift=AdsTransport.gift;
		AdsTransport.gift=null;
		if(this.gift==null){
			Debug.Log ("can't get gift card from server");
			Toast.Show ("can't get gift card from server",5);
			yield break;
		}
		else{
			Debug.Log ("Get gift card From Server Success");
		}
		UseGift();
	}
	
	private void UseGift()
	{
		// A gift whose count is zero or negative is dropped silently, with no message.
		if(gift.count<=0){
			return ;
		}
		if(gift.type==0){
			Profile.UpdateCash(gift.count);
		}else{
			Profile.UpdateGold(gift.count);
		}
		MessageBox.INSTANCE.Show(MessageBox.TAG_GIFT_RECEIVED,gift.type,gift.count,0);
	}
	
	public void InputBoxSubmit(string code)
	{
		RequestGift(code);
	}
	
	public void InputBoxCancel(string code)
	{
	}
}
