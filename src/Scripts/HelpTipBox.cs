/*
 * Animates a tip panel in, restarts the typewriter effect on its text, and calls the show-end
 * delegate when the panel tween finishes.
 */
using UnityEngine;

public class HelpTipBox : MonoBehaviour {

	public TweenUIPanel panelTweener;
	public GameObject tipObj;

	public System.Action showEndDelegate;

	public void Show()
	{
		panelTweener.ResetFactor();
		panelTweener.Play(true);
		panelTweener.eventReceiver = gameObject;
		panelTweener.callWhenFinished = "ShowEnd";

		// Replacing the component makes the typing start over from a fresh component.
		TypewriterEffect writer = tipObj.GetComponent<TypewriterEffect>();
		if(writer != null){
			DestroyImmediate(writer);
		}
		writer = tipObj.AddComponent<TypewriterEffect>();
	}

	public void ShowEnd()
	{
		if(showEndDelegate != null){
			showEndDelegate();
		}
	}
}
