/*
 * Plays a one-shot flash animation through a SeperateAnimationSingle. Awake registers sequence "r"
 * as STAY with a callback that hides this object and calls GunFire.Dismis when "r" ends. Show
 * shrinks the object, activates it and plays "r" once.
 */
using UnityEngine;
using System.Collections.Generic;
public class GunFireSprite : MonoBehaviour {
	
	public GunFire gunFire;
	
	public SeperateAnimationSingle ani;
	
	
	private Sprite sprite;
	
	
	private static Dictionary<string,int> dd;
	// Use this for initialization
	void Awake () {
	
		if(ani.dics == null){
			ani.dics = new Dictionary<string, SeperateAnimation.CAnimation>();
		}
		// Checking first avoids the exception Dictionary.Add throws on a duplicate key.
		if(ani.dics.ContainsKey("r")){
			ani.dics["r"] = SeperateAnimation.CAnimation.STAY;	
		}else{
			ani.dics.Add("r",SeperateAnimation.CAnimation.STAY);	
		}
		ani.SetDefaultTimeFrames();
		ani.delegateSequenceEnd = delegate(string obj) {
			switch(obj){
			case "r":
				gameObject.SetActive(false);
				gunFire.Dismis();
				break;
			}
		};
		
		sprite = ani.GetComponent<Sprite>();
	}	
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Show(){
		transform.localScale = Vector3.one * 0.0015f;
		gameObject.SetActive(true);
		ani.Play("r",SpriteAnimation.PlayMode.ONCE);
	}
}
