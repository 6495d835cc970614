/*
 * Blinks an icon made of an inner and an outer sprite by driving their alphas. Set seeds both
 * alphas. Update moves them each frame and writes them to the sprites. Do lights a flash, and
 * Finish stops Update and lets two alpha tweens fade both sprites fully in.
 */
using UnityEngine;


public class IconControl : IgnoreTimeScale {

	public UISprite inSprite;
	public UISprite outSprite;
	private bool isFinish;
	
	
	public Color inColor;
	public Color outColor;
	
	private bool isSet;
	
	private float timeDelay;
	
	private bool isPlanB;
	
	private float inAlphaSpeed;
	
	private float outAlphaSpeed;
	
	
	private TweenAlpha inAlphaTween;
	private TweenAlpha outAlphaTween;
	/// <summary>
	/// Spring stiffness. Its square root, 4, is the swing rate in radians per second, so Set's
	/// speed of 1.8 sin θ and offset of 0.45 cos θ give a swing of 0.45 around 0.55, keeping alpha
	/// between 0.1 and 1.
	/// </summary>
	static float k = 16;
	///外侧上有两个最基础的图形 
	///先一起 闪一下
	public void Set(float initValue,float angle){
		isFinish = false;
		inColor = Color.white;
		outColor = Color.white;
		
		// Only the alpha is replaced below, so each sprite keeps its own RGB.
		inColor = inSprite.color;
		outColor = outSprite.color;
		
		if(!isPlanB){
			inColor.a = initValue;
			outColor.a = initValue;
			Update();
		}else{
			float A = Mathf.Sqrt(k) * 0.45f;
			
			//自己想吧  – 计算速度 
			//push and pull
			// dvelocity = power * delta time
			inAlphaSpeed = A * Mathf.Sin(Mathf.Deg2Rad*angle);
			inColor.a = (0.55f + 0.45f * Mathf.Cos(Mathf.Deg2Rad*angle));
			outAlphaSpeed = A * Mathf.Sin(Mathf.Deg2Rad*(angle + 20));
			outColor.a = (0.55f + 0.45f * Mathf.Cos(Mathf.Deg2Rad*(angle+ 20)));
		}
	}
	
	public void Finish()
	{
		isFinish = true;
		// Relies on Start having added the tweens. Each tween fades from the current alpha to 1
		// over 0.3 s.
		inAlphaTween.from = inColor.a;
		inAlphaTween.to = 1;
		inAlphaTween.duration = 0.3f;
		inAlphaTween.ResetFactor();
		inAlphaTween.ResetStart();
		inAlphaTween.Play(true);
		
		outAlphaTween.from = outColor.a;
		outAlphaTween.to = 1;
		outAlphaTween.duration = 0.3f;
		outAlphaTween.ResetFactor();
		outAlphaTween.ResetStart();
		outAlphaTween.Play(true);
	}
	
	void Start(){

		inAlphaTween = inSprite.gameObject.AddComponent<TweenAlpha>();
		outAlphaTween = outSprite.gameObject.AddComponent<TweenAlpha>();	
		inAlphaTween.enabled = false;
		outAlphaTween.enabled = false;
	}
	
	public void Do(){
		if(!isPlanB){
			// The outer sprite lights at once. Update lights the inner one after more than 0.1 s
			// has built up in timeDelay, which staggers the flash.
			outColor.a = 1;
			isSet = true;
		}
	}
	
	void Update(){
		
		if(isFinish){
			return;	
		}
		
		if(!isPlanB){
			
			// Both alphas fade at 1 per second and are then floored at 0.1.
			inColor.a -= 1 * Time.deltaTime;
			outColor.a -= Time.deltaTime;
			
			if(isSet)
			{
				timeDelay += Time.deltaTime;
				if(timeDelay > 0.1f)
				{
					timeDelay = 0;
				
					isSet = false;
					inColor.a = 1;
				}
			}
			
			if(inColor.a < 0.1f){
				inColor.a = 0.1f;
			}
			
			if(outColor.a < 0.1f){
				outColor.a = 0.1f;
			}
			
			
			inSprite.color = inColor;
			outSprite.color = outColor;
		}else{
			outAlphaSpeed +=  (0.55f-outColor.a)*k * Time.deltaTime;
			outColor.a += outAlphaSpeed * Time.deltaTime;
			
			inAlphaSpeed += (0.55f-inColor.a)*k * Time.deltaTime;
			inColor.a += inAlphaSpeed * Time.deltaTime;
			
			
			if(outColor.a < 0.1f){
				outColor.a = 0.1f;
			}
			
			if(inColor.a < 0.1f){
				inColor.a = 0.1f;
			}
			inSprite.color = inColor;
			outSprite.color = outColor;
		}
	}

}
