/*
 * Shows a floating head-shot label above an enemy's bar. show places it and sets a target higher
 * up; Update, every 0.02 s, eases it toward that target, holds full opacity for 45 ticks, then
 * fades it and returns it to Pool.
 */
using UnityEngine;

public class HeadShot : MonoBehaviour {
	
	public HeadShot(){}
	
	private Sprite _headShot;
	public Sprite headShot{
		get{
			if(_headShot == null){
				
				_headShot = GetComponent(typeof(Sprite)) as Sprite;
			}
			return _headShot;	
		}
	}
	
	
	Vector3 des;
	float preTime;
	
	
	public void show(AbsEnemy enemy,bool isBingo){
		
		headShot.setVisible(true);
		headShot.Refresh();
		
		alpha = 1;
		
		position = enemy.bar.transform.position;
		position.z -= 3;
		
		// Bingo hits rise 60 units instead of 85, and both start 10 units above the bar.
		if(!isBingo){
			des = position;
			des.y += 85;
			desmissCount = 45;
			position.y += 10f;
		}else{
			des = position;
			des.y += 60;
			desmissCount = 45;
			position.y += 10f;
		}
		
		headShot.SetColor(1,1,1,1);
		// Uses the backing field directly, which the headShot getter has already filled above.
		this._headShot.gameObject.transform.position = this.position;
		
	}
	
	Sprite crossNode;
	
	Vector3 position = new Vector3();
	private int desmissCount;
	void Start () {
		crossNode = null;
		
	}
	
	float alpha = 1;
	// Update is called once per frame
	void Update () {
		
		if(Time.time - preTime > 0.02f){
				
			if(desmissCount > 0){
				desmissCount--;
			}else{
				// Dropping 0.03 per tick from 1, alpha goes below zero on the 34th tick.
				alpha -= 0.03f;
				if(alpha < 0){
					
					alpha = 0;
					
					Pool.INSTANCE.Free(this.gameObject);
					headShot.setVisible(false);
				}
			}
			
			Helper.Damp(position,des, ref position,0.8f,1);
			
			this.gameObject.transform.position = position;
			headShot.SetColor(1,1,1,alpha);
			preTime = Time.time;
		}
	}
}
