/*
 * Restarts every TweenPosition on this object 0.2 s after SetUp. SetUp collects the tweens,
 * rewinds them and makes their sprites opaque; Update counts the delay and then replays them once.
 */
using UnityEngine;

public class HeavenFog : MonoBehaviour {
	TweenPosition[] tween;
	float timeSkip = 0;
	
	// Use this for initialization
	void Start () {
	}
	
	void Awake () {
		
	}
	
	void Update () {
		
		
		if(timeSkip >= 0){
			timeSkip += Time.deltaTime;
		}
		
		if(timeSkip > 0.2f){
			// Setting -1 stops the counter, so the replay happens only once per SetUp.
			timeSkip = -1;
			for(int i = 0 ; i < tween.Length ; i++){
				tween[i].ResetFactor();
				tween[i].ResetStart();
				tween[i].Play(true);
			}
		}
	}
	
	public void SetUp(){
		timeSkip = 0;
		
		tween = Helper.GetComponents<TweenPosition>(gameObject);
		
		for(int i = 0 ; i < tween.Length ; i++){
			tween[i].ResetFactor();
			tween[i].GetComponent<Sprite>().SetColor(1,1,1,1);
		}
		
	}
}
