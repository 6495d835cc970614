/*
 * Makes a lens flare flash at random intervals. It waits a random delay, fades brightness up to
 * 0.5, plays the object's first animation clip, fades brightness back to 0, then disables the
 * flare and starts the wait again. Each frame, Update advances whichever step the current state
 * names.
 */
using UnityEngine;

/*
 * 不规则闪光效果
 */
public class SimpleLensController : MonoBehaviour {

	LensFlare lens;
	float start;
	
	bool isAnimating;
	LensState state;
	string clipName;
	// Use this for initialization
	void Awake () {
		lens = GetComponent<LensFlare>();
		animation.enabled = false;
		lens.brightness = 0;
		state = LensState.Null;
		clipName = getStateName();
		lens.enabled = false;
	}
	
	void Start () {
		// Integer Random.Range excludes its maximum, so the delay is a whole number of seconds
		// from 1 to 9.
		start = Random.Range(1,10);
	}
	

	/// <summary>
	/// Returns the name of the first clip in the Animation component, or empty if it has none.
	/// </summary>
	string getStateName(){
		foreach(AnimationState state in animation){
			return state.name;
		}
		return string.Empty;
	}
	
	void Update () {
		switch(state){
		
		case LensState.Dismissing:
			// Brightness falls one unit per second, so fading out from 0.5 takes about half a
			// second.
			float toDismissBrightness = lens.brightness - Time.deltaTime;
			if(toDismissBrightness<0){
				toDismissBrightness = 0;
				ChangeState(LensState.Null);
				lens.enabled = false;		
			}
			lens.brightness = toDismissBrightness;
			break;
		case LensState.Moving:
			//change to dismissing
			if(animation[clipName].normalizedTime > 0.99f ){			
				animation.Stop();
				ChangeState(LensState.Dismissing);
			}
			break;
		case LensState.Null:
			start -= Time.deltaTime;
			if(start<0){
				lens.enabled = true;
				animation.enabled=true;
				ChangeState(LensState.Showing);
				// Rewinding before playing makes every cycle replay the clip from its start.
				animation[clipName].normalizedTime = 0;
				animation.Play(clipName);
				start = Random.Range(1,10);		
			}
			break;
		case LensState.Showing:
			// Brightness rises one unit per second, reaching the 0.5 cap in about half a second.
			float toShowLight = lens.brightness + Time.deltaTime;
			if(toShowLight > 0.5f){
				toShowLight = 0.5f;
				ChangeState(LensState.Moving);		
			}
			lens.brightness = toShowLight;			
			break;
		}
	}
	
	void ChangeState(LensState newState){
		state = newState;
	}

}
