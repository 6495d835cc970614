/*
 * Drives a drifting ash sprite in a loop. It waits, tweens from the right edge of rect toward its
 * left side while shrinking to 0.6 scale, fades in over about a second, fades out over the last
 * second of the tween, and waits again. A state machine in Update uses realTimeDelta from
 * IgnoreTimeScale, and tmpTimeCount holds the tween time left.
 */
using UnityEngine;

//This class is just for space level only!
public class SpaceRuinAsh : IgnoreTimeScale {
	
	public Rectangle rect; //This hold the flow area
	TweenPosition tp;
	TweenScale ts;

	Sprite sprite;
	Color color;
	public Sprite assist;

    /// <summary>
    /// With the default 0, the first Update with a positive delta shoots.
    /// </summary>
    public float waitTime = 0;		//Time to wait before show and shoot this.
	
	CShowDismissState state;

	float tmpTimeCount;

	void Awake(){

		tp = GetComponent<TweenPosition>();
		ts = GetComponent<TweenScale>();
		sprite = GetComponent<Sprite>();
		color = Color.white;

		color.a = 0;

		ChangeState(CShowDismissState.Dismiss);
		sprite.SetImageRegion(sprite.imageRegion);
		// Starts invisible in Dismiss while assist is shown fully opaque.
		sprite.SetColor(1,1,1,0);
		if(assist != null){
			assist.SetImageRegion(assist.imageRegion);
			assist.SetColor(1,1,1,1);
		}
	}
	

	//Here we born right edge outside
	Vector3 bornPosition(){
		float x = (rect.transform.localPosition.x  + rect.Size.x / 2);
		float flyad = rect.Size.y - sprite.rectangle.Size.y;
		// y stays within the rect's height less the sprite's, so the sprite fits vertically.
		float y = rect.transform.localPosition.y+ UnityEngine.Random.Range(flyad/2 , -flyad/2);
		
		return new Vector3(x,y,0);
	}
	
	//Here we destry left edge outside
	Vector3 destryPosition(){
		float flyad = rect.Size.x - sprite.rectangle.Size.x;
		// x is the rect's left edge plus half the sprite width, jittered by about 50 either way.
		float x = rect.transform.localPosition.x - flyad/2 + UnityEngine.Random.Range(50,-50);
		//在上下剪辑精灵弹道
		float y = rect.transform.localPosition.y + UnityEngine.Random.Range(rect.Size.y / 2 , -rect.Size.y / 2);
		return new Vector3 ( x,y,0);
	}
	
	
	void Start(){
		
	}
	
	//Move ash via tweenposition component, change size via tweenscale
	void Shoot(){
	
		float z = transform.localPosition.z;

		Vector3 p1 = bornPosition();
		p1.z = z;
		Vector3 p2 = destryPosition();
		p2.z = z;

		float dis = Vector3.Distance(p1, p2);
		// Duration grows with distance: 500 units take 50 seconds.
		float duration = dis / 10;

		tp.from = p1;
		tp.to = p2;

		tp.duration = duration;
		tp.ResetPlay();
		tp.ResetFactor();
		tp.Play(true);

		ts.from = Vector3.one;
		ts.to = 0.6f * Vector3.one;
		ts.duration = duration;
		ts.ResetPlay();
		ts.ResetFactor();
		ts.Play(true);
		ChangeState(CShowDismissState.Showing);
		tmpTimeCount = duration;
	}

	void ChangeState(CShowDismissState state){
		this.state = state;
	}
	
	void Update () {
			this.UpdateRealTimeDelta();
		tmpTimeCount -= realTimeDelta;
		
			switch(state){
			
			case CShowDismissState.Dismiss:
				waitTime -=realTimeDelta;
				if(waitTime < 0 ){
					Shoot();
				}
				break;
			case CShowDismissState.Showing:
			color.a +=realTimeDelta;
			if(color.a > 1f ){
				color.a = 1f;
				ChangeState(CShowDismissState.Show);
			}
				break;
			case CShowDismissState.Dismissing:
			// Alpha follows the remaining tween time, so it fades over the tween's last second.
			color.a =tmpTimeCount;
			if(color.a < 0 ){
				// Integer Range excludes the maximum, so the next wait is 10 to 29 whole seconds.
				waitTime =UnityEngine.Random.Range(10,30);
				ChangeState(CShowDismissState.Dismiss);
			}
				break;
			case CShowDismissState.Show:
			if(tmpTimeCount < 1){

				ChangeState(CShowDismissState.Dismissing);
			}
				break;
			}
			sprite.SetColor(color.r, color.g, color.b, color.a);
	}
}
