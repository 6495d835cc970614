/*
 * Pop-up whose content slides in and out by tweens while star sprites twinkle. Each star fades in
 * and back out over two seconds while spinning, then waits a random time before repeating. Show
 * activates the object, allocates the star timers on first use, resets and plays the tweens; Hide
 * plays them in reverse. FadeEnd, the tween callback, re-enables touch after showing, and after
 * hiding opens the shop menu and deactivates this object.
 */
using UnityEngine;

public class FirstPurchaseMenu : AbsMenu {

	private const float showTime = 2;
	private const float spinSpeed = 100;
	private const float interval = 2f;

	public UITweener[] contentTweeners;

	public UISprite[] stars;
	private float[] timers;
	private float[] intervals;

	/// <summary>
	/// Allocates one timer and one wait per star, only once, sized to the stars array.
	/// </summary>
	private void Check() {
		if(timers == null) {
			timers = new float[stars.Length];
			intervals = new float[stars.Length];
		}
	}

	void Update() {
		for(int i=0; i<stars.Length; i++) {
			timers[i] += Time.deltaTime;

			// t is time past the star's wait, clamped to 0..2, and f rises and falls linearly: t
			// 0.5 gives alpha 0.5, t 1 gives 1, t 2 gives 0. At t 2 the star gets a new wait of 1
			// to 3 s and a head start of 0 to 0.5 s.
			float t = timers[i]-intervals[i];
			t = Mathf.Clamp(t, 0, 2);
			float f = 1-Mathf.Abs(t-1);
			stars[i].alpha = f;
			stars[i].transform.Rotate(0, 0, Time.deltaTime*spinSpeed);
			if(t >= 2) {
				intervals[i] = 2 + Random.Range(-1f, 1f);
				timers[i] = Random.Range(0f, 0.5f);
			}
		}
	}
	
	public override void Show() {
		gameObject.SetActive(true);
		
		Check();

		ResetFactor();
		for(int i=0; i<contentTweeners.Length; i++) {
			contentTweeners[i].Play(true);
		}

		// Random waits and head starts keep the stars from blinking in step.
		for(int i=0; i<intervals.Length; i++) {
			intervals[i] = 2 + Random.Range(-1f, 1f);
			timers[i] = Random.Range(0f, 0.5f);
		}

		AudioManager.INSTANCE.Play("slide_inner" , Vector3.zero , 1 , 0.8f , false);
	}

	public override void Hide() {
		for(int i=0; i<contentTweeners.Length; i++) {
			contentTweeners[i].Play(false);
		}
		AudioManager.INSTANCE.Play("slide_inner" , Vector3.zero , 1 , 1 , false);
	}

	public void ResetFactor() {
		for(int i=0; i<contentTweeners.Length; i++) {
			contentTweeners[i].ResetFactor();
			contentTweeners[i].ResetStart();
		}
	}

	#region Tweeners delegates
	public void FadeEnd() {
		float factor = contentTweeners[0].tweenFactor;
		// A factor of exactly 0.5 matches neither branch and does nothing.
		if(factor > 0.5f) {
			if(showEndDelegate != null) {
				showEndDelegate();
			}
			Menu.SetTouchable(true);
		} else if(factor < 0.5f) {
			if(hideEndDelegate != null) {
				hideEndDelegate();
			}
			Menu.INSTANCE.shopMenu.Show();
			gameObject.SetActive(false);
		}
	}
	#endregion
}
