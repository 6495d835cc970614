/*
 * Runs a timed highlight over the icons using the real-time delta from IgnoreTimeScale: every 0.1
 * s it calls Do on the next icon, and after 3 s it calls Finish on all of them.
 */
using UnityEngine;

public class IconControlers : IgnoreTimeScale {

	public IconControl[] icons;
	
	float time;
	
	public int index = 0;
	public float finishTime = 3f;


	private bool isAnimating = true;
	void Awake(){
		for(int i = 0 ; i < icons.Length; i++){
			icons[i].Set(1,i * 60);
		}
	}
	
	private float k = 10;
	public void Show(){
		
		isAnimating = true;
		// Starting at 1 makes the first Update pass the 0.1 s check at once.
		time = 1;
		finishTime = 3f;
		
	}
	
	void Update () {
		
		UpdateRealTimeDelta();
		
		if(isAnimating){
			
			finishTime -= realTimeDelta;
			time += realTimeDelta;
			if(time > 0.1f){
				time = 0;
				
				index ++;
				// index cycles from 0 to 5, so six icons are addressed whatever icons.Length is.
				if(index > 5){
				index = 0;
				}
				icons[index].Do();
			}
			
			if(finishTime < 0){
				isAnimating = false;
				for(int i = 0 ; i < icons.Length;i++){
				
				icons[i].Finish();
			}
			}
			
			
		}
	}
}
