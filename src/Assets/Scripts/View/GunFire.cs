/*
 * Shows a short muzzle flash. Show activates this object with a random spin and a white tint and
 * lights the current gun's light position; Update hides both again about 0.05 seconds later
 * through Dismis.
 */
using UnityEngine;

public class GunFire : MonoBehaviour {
	
	
	private Quaternion q;
	
	private float showTime ;
	
	private Vector3 storeScale;
	
	public GunFireSprite gunFireSprite;
	
	public Renderer gunFireRender;	
	public Texture2D gunFireTexture;
	// Use this for initialization
	void Awake () {
		q = Quaternion.identity;
		gameObject.SetActive(false);
		
		storeScale = this.transform.localScale;
		
		gunFireTexture = CBundleResourcesManager.INSTANCE.GetValue<Texture2D>("GunFlash_Tex1");
		gunFireRender = Helper.GetComponent<Renderer>(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// Update only runs while the object is active, so this timer is checked only after Show;
		// the window is measured in scaled time.
		if(Time.time - showTime > 0.05f){
			Dismis();
		}
	}
	
	public void Show(bool isEvo){
		showTime = Time.time;
		
		gameObject.SetActive(true);
		 
		if(isEvo){
			// Rotate is relative, so each flash adds a whole-degree turn of 0 to 359 to the
			// previous angle.
			gunFireRender.transform.Rotate(Vector3.forward,Random.Range(0,360),Space.World);
			gunFireRender.material.SetColor("_Color", Color.white);
		}else{
			gunFireRender.transform.Rotate(Vector3.forward,Random.Range(0,360),Space.World);
			gunFireRender.material.SetColor("_Color", Color.white );
			gunFireRender.material.SetTexture("_MainTex",gunFireTexture); 
		}
		
		SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.lightPosition.gameObject.SetActive(true);
	}
	
	public void Dismis(){
		gameObject.SetActive(false);
		
		SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.lightPosition.gameObject.SetActive(false);
	}
}
