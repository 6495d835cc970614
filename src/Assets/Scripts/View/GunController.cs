/*
 * Runs the gun's equip, unequip, reload and shoot phases as a state machine over its Animation
 * component. Other code sets the isReload or unEquip flags, or the shoot finish times, and Update
 * polls them each frame. Update then starts a crossfade, changes state and launches a coroutine by
 * name. Those coroutines wait for the clip lengths cached in Awake and then move the state on.
 * Unequip ends in STATE_WAIT_TIME, where the gun chooser swaps guns, and doEquip brings a gun back
 * to STATE_IDLE.
 */
using UnityEngine;
using System.Collections;



/// <summary>
/// 枪需要状态机会轻松很多。
/// </summary>
public class GunController:MonoBehaviour{

	public bool isReload = false;
	private GameObject controllNode;
	private float preTime = 0f;
	private GameObject root;
	
	public bool unEquip = false;
	public bool equip = false;
	
	private float preShootTime;
	
	private ShootingGun gun;
	

	
	private float shootTime = 0f;
	public GunState state = GunState.STATE_IDLE;
	private string _gunName;
	
	private float unequipLength;
	private float equipLength;
	
	private float reloadLength;
	
	public GunFire gunFire;
	public GunSmoke gunSmoke;
	
	private GunJump _gunJump;
	public GunJump gunJump{
		get{
			if(_gunJump == null){
				// Found lazily on the parent object and cached after the first lookup.
				_gunJump = transform.parent.gameObject.GetComponent<GunJump>();
			}
			return _gunJump;
		}

	}
	public Transform bulletFrom;
	public Transform bulletTo;
	
	public ParticleSystem[] infernoParticles;
	
	public Transform lightPosition;
	
	public bool isEvoGun = false;
	public ParticleSystem gunFireParticle;

	public Light gunLight;

	private float value1;

	void Awake(){
		gun = SingletonMonoBehaviour<InGameRoot>.instance.levelManager.gameObject.GetComponentInChildren<ShootingGun>();
		
		animation["shoot"].speed = 1;
		animation["unequip"].speed = 1;
		animation["equip"].speed = 1;
		animation.cullingType = AnimationCullingType.AlwaysAnimate;
		
		// The cached clip lengths are the wait times used by the equip, unequip and reload
		// coroutines.
		unequipLength = animation["unequip"].length;
		equipLength =  animation["equip"].length;
		
		animation.wrapMode = WrapMode.Loop;
		
		animation["unequip"].wrapMode = WrapMode.Once;
		animation["equip"].wrapMode = WrapMode.Once;
		
		ChangeState(GunState.STATE_UNEQUIP);
		
		controllNode = GameObject.Find("staticnode");
		
		_gunName = ((UniqueKey)this.transform.parent.gameObject.GetComponent(typeof(UniqueKey))).key;
		
		AnimationEvent evt = new AnimationEvent();
	
		// Calls onShootFinish at the start of each shoot playback.
		evt.time = 0f;
		evt.functionName = "onShootFinish";
		
		animation["shoot"].clip.AddEvent(evt);
		
		// Jumping to the end of the unequip clip puts the gun straight into its finished unequip
		// pose, matching STATE_UNEQUIP.
		animation.Play("unequip");
		animation["unequip"].normalizedTime = 1;
		
		gunFire = Helper.GetComponent(this.gameObject,"gunFireNode",typeof(GunFire)) as GunFire;
		gunSmoke = Helper.GetComponent(this.gameObject,"gunSmoke",typeof(GunSmoke)) as GunSmoke;
		
		lightPosition = Helper.GetComponent(this.gameObject,"lightNode",typeof(Transform)) as Transform;
		lightPosition.gameObject.SetActive(false);
		
		bulletFrom = Helper.GetComponent(this.gameObject,"bulletPosition",typeof(Transform)) as Transform;
		bulletTo = Helper.GetComponent(this.gameObject,"bulletDest",typeof(Transform)) as Transform;

			
		gunLight = Helper.GetComponent<Light>(this.gameObject);
		
		isEvoGun = false;
		if(_gunName.Contains("Evo")){
			isEvoGun = true;
		}
	}
	
	void Start(){
		StopFire();
	}
	
	public void StartGunFireParticle(){
		gunFireParticle.Emit(10);
	}
	
	private bool isFireStart;
	
	public bool StartFire(){
		// Returns true only on the first call after StopFire, so the particles are started once
		// per burst. Expects at least two entries in infernoParticles.
		if(!isFireStart){
			isFireStart = true;
			infernoParticles[0].Play();
			infernoParticles[1].Play();
			return true;
		}
		return false;
	}
	
	public void StopFire(){
		// This guard lets Start call StopFire before two particle systems are assigned.
		if( infernoParticles != null &&
		    infernoParticles.Length >= 2 &&
			infernoParticles[0] != null && 
			infernoParticles[1] != null){
			isFireStart = false;
			infernoParticles[0].Stop();
			infernoParticles[1].Stop();
		}
	}
	
	public void onShootFinish(){
		
	}
	
	public string gunName{
		get{
			return _gunName;
		}
	}
	
	public float shootFinishTime = 0;
	public float shootAnimationFinishTime = 0;
	
	void Update(){
		
		switch(state){
		case GunState.STATE_IDLE:
			// A pending reload wins over a pending unequip when both flags are set.
			if(isReload){
				isReload = false;
				resetOthers();
				animation.CrossFade("unequip");
				ChangeState(GunState.STATE_RELOAD);
				GameAudioAssist.PlayReload();
				StartCoroutine("onFinishReload");
			}else if(unEquip){
				AudioManager.INSTANCE.PlayDelay("game_gun_change",0.8f);
				animation.CrossFade("unequip");
				ChangeState(GunState.STATE_UNEQUIP);
				unEquip = false;
				resetOthers();
				StartCoroutine("onFinshUnEquip");	
			}
			break;
		case GunState.STATE_SHOOT:
			if(isReload){
				resetOthers();
				animation.CrossFade("unequip");
				ChangeState(GunState.STATE_RELOAD);
				GameAudioAssist.PlayReload();
				StartCoroutine("onFinishReload");
			}else if(Time.time > shootFinishTime || Time.time > shootAnimationFinishTime){
				
				animation.Play("idle");
				if(Time.time > shootFinishTime){
					ChangeState(GunState.STATE_IDLE);
				}
			}
			break;	
		case GunState.STATE_LONG_SHOOT:
			break;	
		case GunState.STATE_UNEQUIP:
			break;		
		case GunState.STATE_RELOAD:
			break;
		case GunState.STATE_EQUIP:
			break;
		case GunState.STATE_WAIT_TIME:
			// This holds from the first frame after onFinshUnEquip stamped preTime, and it repeats
			// each frame while the state stays here.
			if(Time.time - preTime > 0){
				SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.gunSmoke.Dismiss();
				SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.ChangeGun();
			}
			
			break;
		}
	}
	
	public void SetGunCameraPositionAndRotqtion(){

		// Places the gun camera at the cameraPosition object and aims it at lookPosition.
		SingletonMonoBehaviour<InGameRoot>.instance.gunCamera.transform.position = Helper.GetGameObject(this.gameObject,"cameraPosition").transform.position;
		Vector3 direction = Helper.GetGameObject(this.gameObject,"lookPosition").transform.position - Helper.GetGameObject(this.gameObject,"cameraPosition").transform.position;
		Quaternion rotation = Quaternion.LookRotation(direction);
		SingletonMonoBehaviour<InGameRoot>.instance.gunCamera.transform.rotation = rotation;
		
	
	}
	
	public float currentShootCostTime(){
		// Gives the seconds for one shoot playback at its current speed; for example, length 0.5
		// at speed 2 gives 0.25. A near-zero speed falls back to 2 rather than dividing by it.
		if(animation["shoot"].speed > 0.001f){
			return animation["shoot"].length / animation["shoot"].speed;
		}
		return 2f;
	}
	
	void OnGUI(){
	}

	private IEnumerator OnFinshEquip(){
		yield return new WaitForSeconds(equipLength);
		ChangeState(GunState.STATE_IDLE);
		
		animation.CrossFade( "idle" );
	} 
	
	private IEnumerator onFinshUnEquip(){
		

		
		yield return new WaitForSeconds(unequipLength);
		ChangeState(GunState.STATE_WAIT_TIME);
		preTime = Time.time;
	}
	
	Rect r = new Rect(0,100,15,100);
	private int cout;

	
	private IEnumerator onFinishReload(){
		// Pads the wait so the whole reload lasts GunData.gunReloadTime(). For example, 2.0 with
		// unequip 0.5 and equip 0.6 waits 0.5 + 0.9, then 0.6. A shorter reload time clamps the
		// pad to 0, so the two clips set the minimum length.
		float deltaTime = GunData.gunReloadTime() - (unequipLength + equipLength);
			if(deltaTime < 0){
				deltaTime = 0;
			}
			
			yield return new WaitForSeconds(unequipLength + deltaTime);
  			animation.CrossFade("equip");
		
			yield return new WaitForSeconds(equipLength);
			
			ChangeState(GunState.STATE_IDLE);
			animation.CrossFade("idle");
			GunData.gunReload();
	}
	
	
	
	
	public void resetOthers(){
		
		// Clears every request flag so that one left set cannot start another transition from the
		// next state.
		isReload = false;
		unEquip = false;
		equip = false;
	}
	
	public void doEquip(){
		animation.Stop();
		ChangeState(GunState.STATE_EQUIP);
		
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.SetPreScale();
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.RefreshGunBullet();
		animation.Play("equip",PlayMode.StopAll);
		StartCoroutine("OnFinshEquip");
	}
	
	public void UnEquipAll(){
		
		// Cancels any pending equip, unequip or reload coroutine so none of them can change the
		// state later.
		StopAllCoroutines();
		ChangeState(GunState.STATE_UNEQUIP);
		animation.Play("unequip",PlayMode.StopAll);
	}
	
	public void ChangeState(GunState newState){
		state = newState;
	}
}
