/*
 * Fires one shot from the aim point. Each bullet rolls its damage, casts a ray along +z from the
 * jittered aim at camera depth, and passes the hit to the nearest objects that accept it; a miss
 * goes to the map border instead. The resulting point places the pooled impact effect and the
 * optional bullet line, and for damage type 1 also starts an area explosion through
 * calculateExplosion.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ShootingGun : MonoBehaviour {
	
	public Vector3 original=new Vector3();
	public Vector3 direction=new Vector3();
	public float time;
	public float dmg= 20f;

	RaycastHit[] hits;
	RaycastHit raycastHit;

	public Vector3 hitedPoint = new Vector3 ();
	//	用于生成爆炸特效,可能是第一个撞击到子弹的物体，即使第一个得分小也要弹出。也有可能是地面
	public AbsGameObject hitedObject;

	/// <summary>
	/// Scratch vector reused by the coordinate overload of calculateExplosion.
	/// </summary>
	public Vector3 tmpV = new Vector3 ();

	GameObject crossNode;

	List <RaycastHit> hitList;
	void Awake(){
		hitList = new List<RaycastHit> ();
	}

	void Start () {
		crossNode=null;
	}


	public void fire(){

		for(int i = 0, bulletNum = GunData.GunBulletOneShot(); i < bulletNum; i ++){
			float damage = GunData.gunDamage();
			// Scales the damage by a random factor between 0.9 and 1.1.
			damage = UnityEngine.Random.Range(1.1f, 0.9f) * damage;

			// Cleared for each bullet, so a miss effect shows only if the border's hit call sets
			// it again.
			MapBorderManager.INSTANCE.currentMapBorder.isShowHitEffect = false;

			direction = Vector3.forward;
			Vector3 camera = SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.transform.position;
			original = SingletonMonoBehaviour<InGameRoot>.instance.aim.transform.position;

			float accur = GunData.gunAccur();
			original.x += UnityEngine.Random.Range(accur, -accur);
			original.y += UnityEngine.Random.Range(accur, -accur);
			// The ray starts at camera depth and runs along +z for up to 1000 units.
			original.z = camera.z;

			hitList.Clear();
			hits = Physics.RaycastAll(original, direction,1000); 
			
			int hited_cnt = hits.Length;
			
			for (int k = 0; k < hited_cnt; k++) {
				hitList.Add(hits[k]);
			}
			
			// Ascending z puts the nearest hit first, since the ray travels toward +z.
			hitList.Sort(delegate(RaycastHit h1, RaycastHit h2) { 
				
				if (h1.point.z > h2.point.z)
					return 1;
				else if (h1.point.z < h2.point.z)
					return -1;
				return 0;
			});

			// Number of objects one bullet may damage: 1, or 2 when RuntimeProfile.IsEquip(1) is
			// true; only hits that return true count.
			int dmgScore = 1;
			if( RuntimeProfile.IsEquip( 1 ) ){
				dmgScore += 1;
			}
			int damageType = GunData.gunDamageType();
			bool isHited = false;

			bool isCrit = GunData.IsCrit();
			for (int k = 0; k < hited_cnt; k++) {
				Collider collider = hitList[k].collider;
				
				if (collider != null) {
					AbsGameObject tt = (AbsGameObject)collider.gameObject.GetComponent(typeof(AbsGameObject));
					Vector3 point = hitList[k].point;
					SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel.isCritic = isCrit;
					if(tt.hit(point.x,point.y, damageType, damage ) ){
						// Ends as the last object that accepted the hit, which gives realHitPoint.
						hitedObject = tt;
						isHited = true; 
						dmgScore -= 1;
						if(dmgScore <= 0 ){
							break;
						}
					}
				}
			}
			if(!isHited){
				Vector3 initPostion = original - SingletonMonoBehaviour<InGameRoot>.instance.bgSettor.transform.position;
				MapBorderManager.INSTANCE.hit(initPostion.x + 1000,initPostion.y + 500);
				hitedPoint = TrianglePlane.crossPoint;
			}else{
				hitedPoint = hitedObject.realHitPoint;
			}

			if(GunData.CanShowbulletLine()){
				ShowBulletRay(original);
			}

			//正行显示撞出特效
			if(!isHited || isHited && damageType == 1){

				// Effects show on a miss, or on a hit only for damage type 1; on a miss the pool
				// key follows the border's currentMatrialType, where 0 picks the air variant.
				GameObject item = null;
				if(isHited){

					if(damageType == 1){
						item = Pool.INSTANCE.GetItem("grenadeair");
					}
				}else {
					if(damageType == 1){
						if(MapBorderManager.INSTANCE.currentMapBorder.currentMatrialType == 0){
							item = Pool.INSTANCE.GetItem("grenadeair");
						}else{
							item = Pool.INSTANCE.GetItem("grenadeland");
						}
					}else{
						if(MapBorderManager.INSTANCE.currentMapBorder.currentMatrialType == 0){
							item = Pool.INSTANCE.GetItem("bulletair");
						}else{
							item = Pool.INSTANCE.GetItem("bulletland");
						}
					}
				}
				if(item != null && (isHited || MapBorderManager.INSTANCE.currentMapBorder.isShowHitEffect)){
					ShootEffect eff = (ShootEffect)item.GetComponent(typeof(ShootEffect));
					eff.getInitInfoOnce ();

					original.z = SingletonMonoBehaviour<InGameRoot>.instance.bgSettor.transform.position.z - 60;
					// 计算子弹方向
					eff.show( hitedPoint.x,hitedPoint.y,hitedPoint.z, original);
				}
			}
		
			int dis =10;
			// The radius 10 and its square 100 are passed to isCloseTo.
			if(damageType ==1 ){
				calculateExplosion(hitedPoint, true, dis, dis * dis, damage);
			}
		}
	}
	
	public bool IsAimed(){
		// Always returns false.
		return false;
	}

	void ShowBulletRay(Vector3 position){
		// The line is placed at the current gun's fire point and aimed at the screen position of
		// the shot's origin.
		Vector3 pixelPos = SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.camera.WorldToScreenPoint(position);

		GameObject obj = Pool.INSTANCE.GetItem("bulletline");

		obj.gameObject.SetActive(true);
		BulletLine line = obj.GetComponent<BulletLine>();
		obj.transform.position = SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.gunFire.transform.position;
		line.Shoot(0.1f, pixelPos);

	}

	void OnDrawGizmos(){
	}

	// 计算爆炸对周围的伤害
	public void calculateExplosion(float x,float y, float z, bool isPlayerCause, float dis, float dis2, float explosionDamage){
		tmpV.Set(x, y, z);
		calculateExplosion(tmpV, isPlayerCause, dis, dis2, explosionDamage);
	}
	
	/// <summary>
	/// Damages every object in the current level that is close to hitPoint, skipping Boss and
	/// category 3; isPlayerCause is passed through to handleExplosionHurt.
	/// </summary>
	public static void calculateExplosion(Vector3 hitPoint, bool isPlayerCause, float dis, float dis2, float explosionDamage){
		List<AbsGameObject> charactersInScene = SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel.objectList;
		
		for(int i = 0, colCount = charactersInScene.Count; i < colCount; i ++){
			AbsGameObject obj = SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel.objectList[i];
			if(obj.category != GameObjectCategory.Boss && obj.category != 3 
			   && obj.isCloseTo( hitPoint, dis,dis2 )){
				obj.handleExplosionHurt( explosionDamage, isPlayerCause );
			}
		}
	}
}
