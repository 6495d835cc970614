/*
 * Activates a start-of-game alert and attaches a finish callback to the first TweenScale on it
 * whose delay exceeds one second. That callback restores normal time scale, cancels current touch
 * input and calls the supplied listener.
 */
using UnityEngine;
public class GameStartAlert : MonoBehaviour {

	public TweenScale[] scale;
	private System.Action endLis;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Show(System.Action tendLis){
		gameObject.SetActive(true);
		endLis = tendLis;
		scale = Helper.GetComponents<TweenScale>(gameObject);
		float maxDuration=1;
		for(int i = 0 ;i < scale.Length; i ++){
			if(scale[i].delay >  maxDuration){
				scale[i].onFinished = delegate(UITweener ui) {
		    	Time.timeScale = 1;
		    	SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.OnCancel ();
				if (endLis != null)
				{
					endLis();
				}
		     
			};
			break;
			}
		}
        
	}
}
