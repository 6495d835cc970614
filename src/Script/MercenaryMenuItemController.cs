/*
 * Animates one mercenary item. It can fade its panel, or slide the head sprite and intro object in
 * from opposite sides, or out to them, while fading. CheckTweener adds the tweeners the first time
 * any animation runs and records the rest positions that every slide starts from or returns to.
 * Each hide names FadeEnd as its finish callback, which deactivates the object. Each show clears
 * that callback so a fade-in never deactivates the item.
 */
using UnityEngine;

public class MercenaryMenuItemController : MonoBehaviour {
	
	public UISprite headSprite;
	public GameObject introObj;
	
	private TweenUIPanel panelTweener;
	
	private TweenPosition headPosTweener;
	private Vector3 preHeadPos;
	
	private TweenPosition introPosTweener;
	private Vector3 preIntroPos;
	
	private void CheckTweener(){
		// panelTweener is the only guard, so the three tweeners and the rest positions are set up
		// just once.
		if (panelTweener == null) {
			panelTweener = gameObject.AddComponent<TweenUIPanel>();
			panelTweener.cachedPanel.alpha = 1;
			// Full alpha and a disabled tweener stop the newly added component from starting its
			// own animation.
			panelTweener.enabled = false;
			
			preHeadPos = headSprite.transform.localPosition;
			preIntroPos = introObj.transform.localPosition;
			
			headPosTweener = headSprite.gameObject.AddComponent<TweenPosition>();
			// Writes back the position read before the tweener was added, so the item stays at its
			// layout position.
			headSprite.transform.localPosition = preHeadPos;
			headPosTweener.enabled = false;
			
			introPosTweener = introObj.gameObject.AddComponent<TweenPosition>();
			introObj.transform.localPosition = preIntroPos;
			introPosTweener.enabled = false;
		}
	}
	
	public void Show(){
		gameObject.SetActive (true);
		CheckTweener ();
		
		headSprite.transform.localPosition = preHeadPos;
		// introPosTweener sits on introObj, so this resets the intro object's position.
		introPosTweener.transform.localPosition = preIntroPos;
		
		panelTweener.from = 0;
		panelTweener.to = 1;
		panelTweener.delay = 0;
		panelTweener.duration = .4f;
		panelTweener.method = UITweener.Method.Linear;
		// ResetFactor and ResetStart let each call replay from its from value, even if an earlier
		// tween is still running.
		panelTweener.ResetFactor ();
		panelTweener.ResetStart ();
		panelTweener.eventReceiver = gameObject;
		// An empty callback clears the FadeEnd left by an earlier Hide.
		panelTweener.callWhenFinished = string.Empty;
		panelTweener.Play (true);
	}
	
	public void Hide(){
		CheckTweener ();
		
		headSprite.transform.localPosition = preHeadPos;
		introPosTweener.transform.localPosition = preIntroPos;
		
		// Starting from the current alpha lets a hide that cuts into a show fade from the alpha
		// reached so far.
		panelTweener.from = panelTweener.cachedPanel.alpha;
		panelTweener.to = 0;
		panelTweener.delay = 0;
		panelTweener.duration = .2f;
		panelTweener.method = UITweener.Method.Linear;
		panelTweener.ResetFactor ();
		panelTweener.ResetStart ();
		panelTweener.eventReceiver = gameObject;
		panelTweener.callWhenFinished = "FadeEnd";
		panelTweener.Play (true);
	}
	
	public void ShowFromSide(){
		gameObject.SetActive (true);
		CheckTweener ();
		
		// After a 0.2 s delay, the head slides in from 800 units left over 0.6 s and the intro
		// from 2000 right over 0.7 s. The panel fade lasts 0.8 s, so it ends at 1.0 s, after both
		// slides.
		headPosTweener.from = new Vector3 (-800, 0, 0) + preHeadPos;
		headPosTweener.to = preHeadPos;
		headPosTweener.delay = .2f;
		headPosTweener.duration = .6f;
		headPosTweener.method = UITweener.Method.EaseInOut;
		headPosTweener.ResetFactor ();
		headPosTweener.ResetStart ();
		headPosTweener.Play (true);
		
		introPosTweener.from = new Vector3 (2000, 0, 0) + preIntroPos;
		introPosTweener.to = preIntroPos;
		introPosTweener.delay = .2f;
		introPosTweener.duration = .7f;
		introPosTweener.method = UITweener.Method.EaseInOut;
		introPosTweener.ResetFactor ();
		introPosTweener.ResetStart ();
		introPosTweener.Play (true);
		
		panelTweener.from = 0;
		panelTweener.to = 1;
		panelTweener.delay = .2f;
		panelTweener.duration = .8f;
		panelTweener.method = UITweener.Method.Linear;
		panelTweener.ResetFactor ();
		panelTweener.ResetStart ();
		panelTweener.eventReceiver = gameObject;
		panelTweener.callWhenFinished = string.Empty;
		panelTweener.Play (true);
	}
	
	public void HideToSide(){
		// Activated so the tweeners can run even if the item was inactive.
		gameObject.SetActive (true);
		CheckTweener ();
		
		// Both parts leave from where they are now: the head to 1000 units left of rest and the
		// intro to 1300 right. The 0.25 s fade outlasts the 0.2 s slides, so FadeEnd deactivates
		// the item only after they finish.
		headPosTweener.to = new Vector3(-1000, 0, 0) + preHeadPos;
		headPosTweener.from = headSprite.transform.localPosition;
		headPosTweener.delay = 0;
		headPosTweener.duration = .2f;
		headPosTweener.method = UITweener.Method.EaseInOut;
		headPosTweener.ResetFactor ();
		headPosTweener.ResetStart ();
		headPosTweener.Play (true);
		
		introPosTweener.to = new Vector3(1300, 0, 0) + preIntroPos;
		introPosTweener.from = introObj.transform.localPosition;
		introPosTweener.delay = 0;
		introPosTweener.duration = .2f;
		introPosTweener.method = UITweener.Method.EaseInOut;
		introPosTweener.ResetFactor ();
		introPosTweener.ResetStart ();
		introPosTweener.Play (true);
		
		panelTweener.from = panelTweener.cachedPanel.alpha;
		panelTweener.to = 0;
		panelTweener.delay = 0;
		panelTweener.duration = .25f;
		panelTweener.method = UITweener.Method.Linear;
		panelTweener.ResetFactor ();
		panelTweener.ResetStart ();
		panelTweener.eventReceiver = gameObject;
		panelTweener.callWhenFinished = "FadeEnd";
		panelTweener.Play (true);
	}
	
	/// <summary>
	/// Called by name through callWhenFinished on eventReceiver.
	/// </summary>
	public void FadeEnd(){
		gameObject.SetActive (false);
	}
}
