/*
 * Emits one burst of smoke particles per Show, sized from the gun's fire rate; Awake clears and
 * stops the system and zeroes continuous emission so only these bursts appear.
 */
using UnityEngine;

public class GunSmoke : MonoBehaviour{
	
	private ParticleSystem ps;
	private float time;
	private bool _isShow;
	void Awake(){
		ps= GetComponent<ParticleSystem>();


		ps.Clear();
		ps.Stop();
		ps.emissionRate = 0;
	}
	
	
	
	void Start () {
		Dismiss();
	}
	
	void Update () {
		if(_isShow){
			if(Time.time  - time > 0.2f){
				Dismiss();
			}
		}

	}

	public void Show(){
			int value = (int)( 4 * ( GunData.gunFireRate() - 40 ) / (1000-40) + 5);
			
			_isShow = true;
			time = Time.time;
			
			int pc = (int)(1000 / GunData.gunFireRate());
			
			// Example: a rate of 520 gives value 4*480/960+5 = 7 and pc 1, so 7 particles; a rate
			// of 100 gives value 5 and pc 10, and the cap cuts it to 10/10 = 1.
			if( value * pc > 10){
				value = 10 / pc;	
			}
			ps.Emit(value);
	}
	
	public void Dismiss(){
		_isShow = false;
	}
}
