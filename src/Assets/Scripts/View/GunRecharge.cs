/*
 * Fills a UISprite from empty to full over the duration passed to Show, then deactivates itself.
 */
using UnityEngine;


public class GunRecharge:MonoBehaviour{
	public UISprite sprite;
	
	private bool isRecharge;
	
	private float totalTime;
	
	private float currentTime;

	void Awake(){
		sprite.fillAmount = 0;
	}
	
	void Start () {
		
		
	}
	
	///<summary>
	/// 超过原定时间 0.1f 就隐藏
	/// </summary>	
	void Update () {
		if(isRecharge){
			currentTime += Time.deltaTime;
			float ration = currentTime / totalTime;
			// Clamped so the fill stays at 1 during the extra 0.1 s; with time 2, the fill is 0.5
			// at 1 s and the object hides once currentTime passes 2.1.
			if(ration > 1){
				ration = 1;
			}
			sprite.fillAmount = ration;
			
			if(currentTime > totalTime + 0.1f){
				this.gameObject.SetActive(false);
			}
			
		}
	}
	
	public void Show(float time){
		isRecharge = true;
		gameObject.SetActive(true);
		sprite.fillAmount = 0;
		totalTime = time;
		currentTime = 0;
	}
}
