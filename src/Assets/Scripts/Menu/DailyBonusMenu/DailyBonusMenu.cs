/*
 * Daily bonus popup. Show clears the new-day flag, highlights today's item, rewinds the tweeners
 * and plays them forward. Hide plays them in reverse and plays sounds. FadeEnd reads the first
 * tweener's factor to tell which of the two animations just finished.
 */
using UnityEngine;

public class DailyBonusMenu : AbsMenu
{
	public UITweener[] contentTweeners;
	public DailyBonusItem[] items;

	public override void Show ()
	{
		Constants.isNewDay = false;

		gameObject.SetActive (true);
		Refresh ();
		// Rewinding first makes each Show animate from the start.
		ResetFactor ();
		
		for (int i = 0; i < contentTweeners.Length; i++){
			contentTweeners[i].Play (true);	
		}
	}

	private void Refresh() {
		for (int i = 0; i < items.Length; i++) {
			items[i].ReleaseCheck();
		}
		
		// The day is made zero-based and clamped: day 1 gives index 0, and day 7 gives index 4.
		// Items therefore needs at least five entries.
		int day = Mathf.Clamp (Profile.currentDay - 1, 0, 4);
		items [day].SetCheck ();
	}
	
	public override void Hide ()
	{
		for (int i = 0; i < contentTweeners.Length; i++){
			contentTweeners[i].Play (false);	
		}

		AudioManager.INSTANCE.Play ("claim");
		AudioManager.INSTANCE.Play ("slide_in", Vector3.zero, 1f, 1f);
	}
	
	public void ResetFactor ()
	{
		for (int i = 0; i < contentTweeners.Length; i++){
			contentTweeners[i].ResetFactor ();
			contentTweeners[i].ResetStart ();
		}
	}

	public void FadeEnd() {
		// Near 1 after the forward play and near 0 after the reverse play; exactly 0.5 does
		// nothing.
		float tweenFactor = contentTweeners [0].tweenFactor;
		
		if (tweenFactor > 0.5f) {
			if (showEndDelegate != null) {
				showEndDelegate ();
			}
			Menu.SetTouchable (true);
		} else if (tweenFactor < 0.5f) {
			if (hideEndDelegate != null) {
				hideEndDelegate ();
			}
			Menu.INSTANCE.firstpageMenu.Show ();
			gameObject.SetActive (false);
		}
	}
}
