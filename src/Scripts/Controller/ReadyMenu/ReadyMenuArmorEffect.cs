/*
 * Fades a particle effect's material in, holds it for a given time, then fades it out and
 * deactivates the object. Show plays a 0.2s alpha tween from 0 to 0.5. When it finishes, ShowEnd
 * starts the Update timer. When the timer reaches the requested time, the same tweener plays
 * backwards and HideEnd deactivates the object.
 */
using UnityEngine;

public class ReadyMenuArmorEffect : MonoBehaviour {
	
	private TweenMatAlpha matTweener;

	private float lastTime;
	private float timer;
	private bool startTimer;
	
	private void CheckTweener() {
		if(matTweener == null) {
			matTweener = gameObject.AddComponent<TweenMatAlpha>();
			ParticleSystem ps = gameObject.GetComponent<ParticleSystem>();
			matTweener.mat = ps.renderer.material;
		}
		matTweener.enabled = false;
	}
	
	public void Show(float time) {
		gameObject.SetActive(true);
		lastTime = time;
		timer = 0;
		startTimer = false;
		CheckTweener();
		matTweener.from = 0;
		matTweener.to = 0.5f;
		matTweener.duration = 0.2f;
		matTweener.eventReceiver = gameObject;
		matTweener.callWhenFinished = "ShowEnd";
		matTweener.ResetFactor();
		matTweener.ResetStart();
		matTweener.Play(true);
	}
	
	public void ShowEnd() {
		startTimer = true;
	}
	
	public void HideEnd() {
		gameObject.SetActive(false);
	}
	
	void Update() {
		if(startTimer) {
			timer += Time.deltaTime;
			if(timer >= lastTime) {
				timer = 0;
				startTimer = false;
				
				matTweener.callWhenFinished = "HideEnd";
				matTweener.Play(false);
			}
		}
	}
}
