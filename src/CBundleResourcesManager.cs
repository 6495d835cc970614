/*
 * Keeps one registry of asset bundles for enemies, guns, maps and shared gun textures. Each bundle
 * is a BundleItem with its bundle name and the asset names inside it. Callers queue items with
 * AddTask or loadEnemyResources, then call StartLoad, which hands each queued item to a loader
 * object and moves it to loadedList; IsLoaded reports when every loader callback has run. Each
 * item's semaphore counts its users, and the release methods unload a bundle only when that count
 * falls to zero. CreateGunFromBundle builds a ready gun from a loaded prefab and the passed
 * textures.
 */
using UnityEngine;
using System.Collections.Generic;

public class CBundleResourcesManager{
	#region loads
	public BundleItem loadGunAdditionTex;
	public BundleItem loadEvoCyclone;
	public BundleItem loadTalosSprite;
	public BundleItem loadEvoTremor;
	public BundleItem loadTalosSpark;
	public BundleItem loadTalosElectra;
	public BundleItem loadEvoStriker;
	public BundleItem loadTalosThunder;
	public BundleItem loadTalosTesla;
	public BundleItem loadTalosLightning;
	public BundleItem loadTalosInferno;
	public BundleItem loadEvoQuake;
	public BundleItem loadEvoTalon;
	public BundleItem loadEvoTyphoon;
	public BundleItem loadEvoNova;

	//怪物
	public BundleItem loadHusk1;
	public BundleItem loadHuskPrime;
	public BundleItem loadHusk2;
	public BundleItem loadBurster;
	public BundleItem loadWraith;
	public BundleItem loadThumper;
	public BundleItem loadHellion;
	public BundleItem loadGoliath;
	public BundleItem loadHusk3;
	public BundleItem loadLocust;
    public BundleItem loadMeredith;
    public BundleItem loadAcolyte;

	//地图资源
	public BundleItem loadSpaceHalo;
	public BundleItem loadSpaceHost;
	public BundleItem loadSpaceMine;
	public BundleItem loadSpaceOmega;
	public BundleItem loadSpaceRoad;
	public BundleItem loadSpaceRoom;
	public BundleItem loadSpaceRuin;
	#endregion

	/// <summary>
	/// Android jar URL into the APK's assets/Android folder, computed once from
	/// Application.dataPath. Load appends the bundle name and ".assetbundle", so husk1 resolves to
	/// this prefix plus "husk1.assetbundle".
	/// </summary>
	public static readonly string LocalURL = "jar:file://" + Application.dataPath + "!/assets/" + "Android/";
	
	static readonly Color talosColor = new Color (0.26f, 0.317f, 0.792f, 0.8f);
	static readonly Color evoColor = new Color(1f , 1f, 1f, 0.56f);


	/// <summary>
	/// Loaded assets keyed by the content names in allContains. GetValue reads it and Release
	/// removes an item's names from it; nothing in this class adds to it.
	/// </summary>
	public Dictionary<string , Object> allLoadedObject = new Dictionary<string, Object>();
	/// <summary>
	/// Maps every content name to the BundleItem that holds it. Load fills it with Dictionary.Add,
	/// which throws if a name is already present, so two loaded items must not share a content
	/// name.
	/// </summary>
	public Dictionary<string, BundleItem> stringBundles = new Dictionary<string, BundleItem>();
	private static CBundleResourcesManager _INSTANT;
	/// <summary>
	/// Reached only through INSTANCE; creates the three lists and one BundleItem per bundle. The
	/// content names given here become the keys of stringBundles and allLoadedObject, so they must
	/// match the asset names inside each bundle.
	/// </summary>
	private CBundleResourcesManager()
	{
		toLoadList = new List<BundleItem> ();
		loadedList = new List<BundleItem> ();
		loadingList = new List<BundleItem> ();
		
		#region loadData
		//zombies
		loadHusk1 = new BundleItem(CBundleType.Texture2D , LocalURL, "husk1" , new string[]{"husk1_0"});
		loadHuskPrime = new BundleItem(CBundleType.Texture2D , LocalURL, "huskprime" , new string[]{"huskprime_0" , "huskprime_1"});
		loadHusk2 = new BundleItem(CBundleType.Texture2D , LocalURL, "husk2" , new string[]{"husk2_0" , "husk2_1"});
		loadBurster = new BundleItem(CBundleType.Texture2D , LocalURL, "burster" , new string[]{"burster_0" , "burster_1"});
		loadWraith = new BundleItem(CBundleType.Texture2D , LocalURL, "wraith" , new string[]{"wraith_0" , "wraith_1"});
		loadThumper = new BundleItem(CBundleType.Texture2D , LocalURL, "thumper" , new string[]{"thumper_0" , "thumper_1"});
		loadHellion = new BundleItem(CBundleType.Texture2D , LocalURL, "hellion" , new string[]{"hellion_0" , "hellion_1"});
		loadGoliath = new BundleItem(CBundleType.Texture2D , LocalURL, "goliath" , new string[]{"goliath_0" , "goliath_1"});
		loadHusk3 = new BundleItem(CBundleType.Texture2D , LocalURL, "husk3" , new string[]{"husk3_0" , "husk3_1"});
		loadLocust = new BundleItem(CBundleType.Texture2D , LocalURL, "locust" , new string[]{"locust_0" , "locust_1"});
        loadMeredith = new BundleItem(CBundleType.Texture2D, LocalURL, "meredith", new string[] { "meredith_0", "meredith_1" });
        loadAcolyte = new BundleItem(CBundleType.Texture2D, LocalURL, "acolyte", new string[] { "acolyte_0", "acolyte_1" });
		
		#region Gun

		loadEvoCyclone = new BundleItem(CBundleType.GameObject , LocalURL , "EvoCyclone" ,  
		                                 new string[]{"EvoCyclone", "EvoCycloneGun"});
		loadTalosSprite = new BundleItem(CBundleType.GameObject , LocalURL , "TalosSprite" , 
		                new string[]{"TalosSprite"  , "TalosSpriteGun"});
		loadEvoTremor = new BundleItem(CBundleType.GameObject , LocalURL , "EvoTremor" , 
		            new string[]{"EvoTremor"   ,"EvoTremorGun"});
		loadTalosSpark = new BundleItem(CBundleType.GameObject , LocalURL , "TalosSpark" ,
		            new string[]{"TalosSpark" , "TalosSparkGun"});
		loadTalosElectra = new BundleItem(CBundleType.GameObject , LocalURL , "TalosElectra" , 
		            new string[]{"TalosElectra" , "TalosElectraGun"});
		loadEvoStriker = new BundleItem(CBundleType.GameObject , LocalURL , "EvoStriker" ,
		            new string[]{"EvoStriker" , "EvoStrikerGun"});
		loadTalosThunder = new BundleItem(CBundleType.GameObject ,LocalURL ,  "TalosThunder" , 
		                new string[]{"TalosThunder" , "TalosThunderGun"});
		loadTalosTesla = new BundleItem(CBundleType.GameObject , LocalURL , "TalosTesla" ,
		            new string[]{"TalosTesla" , "TalosTeslaGun"});
		loadTalosLightning = new BundleItem(CBundleType.GameObject , LocalURL ,"TalosLightning" , 
		                new string[]{"TalosLightning" , "TalosLightningGun"});
		loadTalosInferno = new BundleItem(CBundleType.GameObject , LocalURL , "TalosInferno" ,
		            new string[]{"TalosInferno" , "TalosInfernoGun"});
		loadEvoQuake = new BundleItem(CBundleType.GameObject , LocalURL , "EvoQuake" , 
		            new string[]{"EvoQuake" , "EvoQuakeGun"});
		loadEvoTalon = new BundleItem(CBundleType.GameObject , LocalURL ,"EvoTalon" ,
		            new string[]{"EvoTalon" , "EvoTalonGun"});
		loadEvoTyphoon = new BundleItem(CBundleType.GameObject , LocalURL , "EvoTyphoon" ,
		             new string[]{"EvoTyphoon" , "EvoTyphoonGun"});
		loadEvoNova = new BundleItem(CBundleType.GameObject , LocalURL , "EvoNova" , 
		             new string[]{"EvoNova" , "EvoNovaGun"});
		#endregion
		//map
		loadSpaceHalo = new BundleItem(CBundleType.Texture2D , LocalURL , "spacehalo", new string[]{"space_halo0" , "space_halo1"});
		loadSpaceHost = new BundleItem(CBundleType.Texture2D , LocalURL , "spacehost", new string[]{"space_host0" , "space_host1"});
		loadSpaceMine = new BundleItem(CBundleType.Texture2D , LocalURL , "spacemine", new string[]{"space_mine0" , "space_mine1"});
		loadSpaceOmega = new BundleItem(CBundleType.Texture2D , LocalURL , "spaceomega", new string[]{"space_omega0" , "space_omega1"});
		loadSpaceRoad = new BundleItem(CBundleType.Texture2D , LocalURL , "spaceroad", new string[]{"space_road0" , "space_road1"});
		loadSpaceRoom = new BundleItem(CBundleType.Texture2D , LocalURL , "spaceroom", new string[]{"space_room0" , "space_room1"});
		loadSpaceRuin = new BundleItem(CBundleType.Texture2D , LocalURL , "spaceruin", new string[]{"space_ruin0" , "space_ruin1"});


		//Gun
		loadGunAdditionTex = new BundleItem(CBundleType.Texture2D , LocalURL , "GunAddition" , new string[]{
		            "BRDF_dark_Tex","BRDF_light_Tex", "GunFlash_Tex","GunSmoke_Tex", "HumanHand_Tex" , "GunFlash_Tex1"});
		#endregion
	}




	/// <summary>
	/// Items whose loaders have started but not yet called back; IsLoaded is true only when this is
	/// empty.
	/// </summary>
	private List<BundleItem> loadingList;
	/// <summary>
	/// Items queued by AddTask and not yet started; StartLoad empties it.
	/// </summary>
	public List<BundleItem> toLoadList;
	/// <summary>
	/// Items StartLoad has started, whether or not their bundles have finished; release methods
	/// remove entries once their semaphore reaches zero.
	/// </summary>
	public List<BundleItem> loadedList;
	/// <summary>
	/// Lazily creates the single shared manager on first access.
	/// </summary>
	public static CBundleResourcesManager INSTANCE {
		get {
			if (_INSTANT == null) {
				_INSTANT = new CBundleResourcesManager();
			}
			return _INSTANT;
		}
	}

	/// <summary>
	/// Looks up a loaded asset by content name and casts with as, so both a missing key, which is
	/// logged, and an asset of another type yield null.
	/// </summary>
	public T GetValue<T>(string name) where T : Object
	{
		if(allLoadedObject.ContainsKey(name)){
			return allLoadedObject[name] as T;
		}
		else
		{
			Debug.LogError("Failed " + name);
			Debug.LogError("Failed " + name);
			return (T)(object)null;
		}
	}

	/// <summary>
	/// Queues the enemy's bundle and returns it; the bundle is only fetched on the next StartLoad.
	/// A type without a case, such as NONE, logs an error and returns null without queuing
	/// anything.
	/// </summary>
	public BundleItem loadEnemyResources(EnemyType enemyType)
	{
		switch (enemyType) {
		case EnemyType.Husk1:
			AddTask(loadHusk1);
			return loadHusk1;
		case EnemyType.Locust:
			AddTask(loadLocust);
			return loadLocust;
		case EnemyType.Husk2:
			AddTask(loadHusk2);
			return loadHusk2;
		case EnemyType.Burster:
			
			AddTask(loadBurster);
			return loadBurster;
		case EnemyType.Wraith:
			
			AddTask(loadWraith);
			return loadWraith;
		case EnemyType.Thumper:
			
			AddTask(loadThumper);
			return loadThumper;
		case EnemyType.Hellion:
			
			AddTask(loadHellion);
			return loadHellion;
		case EnemyType.Goliath:
			AddTask(loadGoliath);
			return loadGoliath;
		case EnemyType.Husk3:
			
			AddTask(loadHusk3);
			return loadHusk3;
		case EnemyType.HuskPrime:
			
			AddTask(loadHuskPrime);
			return loadHuskPrime;
		case EnemyType.Meredith:			
			AddTask(loadMeredith);
			return loadMeredith;
		case EnemyType.Acolyte:			
			AddTask(loadAcolyte);
			return loadAcolyte;
		default:
			Debug.LogError("gun!");
			return null;
		}
	}

	/// <summary>
	/// Returns the gun's BundleItem without queuing it, so callers must pass the result to AddTask
	/// themselves; unlisted types fall back to the EvoCyclone item.
	/// </summary>
	public BundleItem LoadGunResources(GunType type)
	{
		switch (type) {
		case GunType.TalosSprite:
			return loadTalosSprite;
		case GunType.EvoTremor:
			return loadEvoTremor;
		case GunType.TalosSpark:
			return loadTalosSpark;
		case GunType.TalosElectra:
			return loadTalosElectra;
		case GunType.EvoStriker:
			return loadEvoStriker;
		case GunType.TalosThunder:
			return loadTalosThunder;
		case GunType.TalosTesla:
			
			return loadTalosTesla;
		case GunType.TalosLightning:
			return loadTalosLightning;
		case GunType.TalosInferno:
			return loadTalosInferno;
		case GunType.EvoQuake:
			return loadEvoQuake;
		case GunType.EvoCyclone:
			return loadEvoCyclone;
		case GunType.EvoTalon:
			return loadEvoTalon;
		case GunType.EvoTyphoon:
			return loadEvoTyphoon;
		case GunType.EvoNova:
			return loadEvoNova;
		default:
			return loadEvoCyclone;
		}
	}

	/// <summary>
	/// Instantiates the prefab stored under name in allLoadedObject, so its bundle must already be
	/// loaded and the prefab registered. It then replaces materials by renderer and particle names,
	/// adds UniqueKey, GunJump, GunSmoke, GunFire and GunController, and wires the particle systems
	/// into the controller. The prefab must contain a gunSmoke node with a ParticleSystem, a
	/// gunFireNode, a gunfireparticle system and at least one child, since each is used without a
	/// null check.
	/// </summary>
	public static GameObject CreateGunFromBundle(string name, Texture2D BRDFTexture, 
	                                             Texture2D handTexture, Texture2D gunFireTexture, Texture2D fireGunTexture,
	                                             Texture2D gunSmokeTexture, Texture2D gunFireParticleTexture)
	{
		
		GameObject o = null;
		
		o =  GameObject.Instantiate (INSTANCE.GetValue<GameObject> (name)) as GameObject;
		
		// Collects renderers in the whole hierarchy. The weapon renderer and every renderer not
		// matched by name below all get the one shared mat, so the _MainTex copied from the weapon
		// shows on all of them.
		Renderer [] render = o.GetComponentsInChildren<Renderer>();
		//copy new materials
		Material mat = new Material (Shader.Find("Mobile/BRDFLit (Supports Backlight)"));
		
		CAndroidDebuger.Log ("1");
		// Diagnostic logging only, reporting when the unlit shader cannot be found.
		if (Shader.Find ("Unlit/Texture") == null) {
			CAndroidDebuger.Log ("Unlit/Texture");
		}
		Material handMat = new Material (Shader.Find ("Unlit/Texture"));
		handMat.SetTexture ("_MainTex", handTexture);
		
		Material gunFireMat = new Material (Shader.Find ("Particles/Additive"));
		gunFireMat.SetTexture ("_MainTex", gunFireTexture);
		
		//apply material
		for (int i = 0; i < render.Length;i++) {
			// Renderers are matched by exact GameObject name; hands get the unlit hand texture and
			// gunFire gets the additive flash.
			if(render[i].name == "handleft" ||render[i].name == "handright"){
				render[i].material = handMat;
			}else if(render[i].name == "gunFire"){
				render[i].material = gunFireMat;
			}else if(render[i].name == "weapon"){
				// Reads _MainTex and _Influence from the prefab's own weapon material before
				// replacing it, so the bundle's texture and influence value carry over to the new
				// shader.
				Material text = render[i].material;
				Texture mainTex = text.GetTexture("_MainTex");
				mat.SetTexture ("_MainTex", mainTex);
				mat.SetTexture ("_BRDFTex", BRDFTexture);
				mat.SetFloat ("_Influence" , text.GetFloat ("_Influence"));
				render[i].material = mat;
			} else if (render[i].name =="gunSmoke") {
				
			}else{
				// Any renderer not named above shares mat. gunSmoke was skipped above because its
				// material is set separately near the end.
				render[i].material = mat;
			}
		}
		//fire
		Material fireMat = new Material (Shader.Find ("Particles/Additive"));
		fireMat.SetTexture ("_MainTex", gunFireParticleTexture);

		Material fireGunMat = new Material (Shader.Find ("Particles/Additive"));
		fireGunMat.SetTexture ("_MainTex", fireGunTexture);
		
		//findFire
		
		Component [] fireParticles = Helper.GetComponents(o , typeof(ParticleSystem));
		// Holds up to two FireGunEffect systems; a prefab with more than two would index past this
		// array.
		ParticleSystem[] infernoParticles = new ParticleSystem[2];
		int infernoParticlesNum = 0;
		
		ParticleSystem gunfireparticle = null;
		
		// Additive materials go onto the FireGunEffect systems and the gunfireparticle system by
		// name; if several systems are named gunfireparticle, the last one found is kept.
		for (int i = 0; i < fireParticles.Length; i++) {
			if(fireParticles[i].name == "FireGunEffect"){
				
				fireParticles[i].renderer.material = fireGunMat;
				infernoParticles [infernoParticlesNum] = fireParticles [i] as ParticleSystem;
				infernoParticlesNum++;
			}else if(fireParticles[i].name == "gunfireparticle"){
				fireParticles[i].renderer.material = fireMat;
				gunfireparticle = fireParticles[i] as ParticleSystem;
			}
		}
		//unique key!
		UniqueKey uk = o.AddComponent<UniqueKey> ();
		// Stores the prefab name on the instance.
		uk.key = name;

		//add jump!
		GunJump gj = o.AddComponent<GunJump> ();
		// Jump limits come from the GunPositionXml entry under the same name; the item is used
		// without a null check, so every gun name needs an entry.
		DataItem item = GunPositionXml.INSTANCE.getItem (name);
		gj.minAngle = (float)(item.minAngle);
		gj.maxAngle = (float)(item.maxAngle);

		Transform gunSmokeTransform = Helper.GetComponent (o , "gunSmoke", typeof(Transform)) as Transform;
		gunSmokeTransform.gameObject.AddComponent<GunSmoke> ();
		Transform gunmouth = Helper.GetComponent (o , "gunFireNode", typeof(Transform)) as Transform;
		gunmouth.gameObject.AddComponent<GunFire> ();

		// The controller goes on the first child of the root, not on the root itself.
		GunController gunController = o.transform.GetChild (0).gameObject.AddComponent<GunController> ();
		// With two FireGunEffect systems, the second goes first whenever the first has
		// gravityModifier >= 0; gravities 0.5 and -0.2 give the order [-0.2, 0.5]. Both are
		// cleared, kept from playing on awake and stopped only in that swapped case. With fewer
		// than two, the controller's infernoParticles is left unset.
		if (infernoParticlesNum >= 2) {
			ParticleSystem a = infernoParticles[0];
			ParticleSystem b = infernoParticles[1];
			if(a.gravityModifier >= 0){
				infernoParticles[0] = b;
				infernoParticles[1] = a;
				infernoParticles[0].Clear();
				infernoParticles[1].Clear();
				infernoParticles[0].playOnAwake = false;
				infernoParticles[1].playOnAwake = false;
				infernoParticles[0].Stop();
				infernoParticles[1].Stop();
			}
			gunController.infernoParticles = infernoParticles;
		}
		// Zero emission keeps the muzzle particles from emitting on their own until the rate is
		// raised.
		gunfireparticle.playOnAwake = false;
		gunfireparticle.emissionRate = 0;
		
		gunController.gunFireParticle = gunfireparticle;
		
		// The smoke system is found by the same gunSmoke name that got the GunSmoke component;
		// sharedMaterial assigns the new material without making a per-renderer copy.
		ParticleSystem gunSmoke = Helper.GetComponent (o , "gunSmoke" , typeof(ParticleSystem)) as ParticleSystem;
		Material smokeMat = new Material (Shader.Find ("Particles/Additive"));
		smokeMat.SetTexture ("_MainTex", gunSmokeTexture);
		
		gunSmoke.renderer.sharedMaterial = smokeMat;
		
		return o;
	}

	/// <summary>
	/// True when no started load is still waiting for its callback, and also true before any
	/// StartLoad.
	/// </summary>
	public bool IsLoaded()
	{
		return loadingList.Count <= 0;
	}
	
	/// <summary>
	/// Starts every queued item. If a previous batch is still in progress, it only logs and
	/// returns.
	/// </summary>
	public void StartLoad()
	{
		if (loadingList.Count > 0) {
			Debug.LogError("All ready loaded");
			return ;
		}
		// loadingList is filled before any Load call, so each completion callback finds its item
		// to remove.
		loadingList.Clear ();
		loadingList.AddRange (toLoadList);
		int count = toLoadList.Count;
		for (int i = 0; i < count;i++) {
			Load(toLoadList[i]);
		}

		// Moves items to loadedList as soon as their loads start, in reverse order: a queue of A,
		// B, C appends C, B, A. Walking backwards keeps the RemoveAt indices valid. Wait for
		// IsLoaded before using the assets.
		for (int i = count - 1; i >= 0;i--) {
			loadedList.Add(toLoadList[i]);
			toLoadList.RemoveAt(i);
		}
	}
	
	/// <summary>
	/// Releases every loaded item not in unReleaseList, then unloads unreferenced assets and runs a
	/// full GC. Each Release lowers the count by one, so an item with two users survives one call.
	/// </summary>
	public void StartReleaseExcept (List<BundleItem> unReleaseList)
	{
		int count = loadedList.Count;
		// Walks backwards because Release can remove the current entry from loadedList.
		for(int i = count - 1; i >= 0;i--){
			if(!unReleaseList.Contains(loadedList[i])){
				Release(loadedList[i]);
			}
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// Releases every loaded item once; items whose count stays above zero remain loaded.
	/// </summary>
	public void StartRelease(){
		int count = loadedList.Count;
		for(int i = count - 1; i >= 0;i--){
			Release(loadedList[i]);
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// Releases only the loaded items that appear in list, with the same backward walk and cleanup.
	/// </summary>
	public void StartRelease(List<BundleItem> list)
	{
		int count = loadedList.Count;
		for(int i = count - 1; i >= 0;i--){
			if(list.Contains(loadedList[i])){
				Release(loadedList[i]);
			}
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	/// <summary>
	/// Forces every loaded item to zero users first, so the following StartRelease unloads all of
	/// them; each assignment also notifies the item's listener.
	/// </summary>
	public void DoReleaseAll()
	{
		int count = loadedList.Count;
		if(count > 0){
			for (int i = count - 1 ; i >= 0;i--) {
				loadedList[i].semaphore = 0;
			}
		}
		StartRelease ();
	}


	/// <summary>
	/// Queues each item in turn under the single-item rules below.
	/// </summary>
	public void AddTask(List<BundleItem> item)
	{
		int count  = item.Count;
		for (int i =  0; i < count ; i++) {
			AddTask(item[i]);
		}
	}
	
	/// <summary>
	/// Counts a new user. A loaded item gets its semaphore raised and capped at 2: 2 becomes 3 and
	/// is then reset to 2, which notifies the listener twice. A new item gets its count raised and
	/// is queued. An item that is already queued is left unchanged, so repeated requests before
	/// StartLoad count as one.
	/// </summary>
	public BundleItem AddTask(BundleItem item)
	{
		if(loadedList.Contains(item)){
			item.semaphore += 1;
			if(item.semaphore > 2){
				item.semaphore = 2;
			}
		}else if (!toLoadList.Contains(item)){
			item.semaphore += 1;
			toLoadList.Add(item);
		}
		return item;
	}

	/// <summary>
	/// Creates a loader GameObject named after the bundle and points it at path + name +
	/// ".assetbundle". The callback removes the item from loadingList, which is what IsLoaded waits
	/// on. Content names are registered in stringBundles right away, before the bundle arrives.
	/// </summary>
	private void Load(BundleItem item)
	{
		GameObject go = new GameObject ("Load " + item.name);
		CBundleLoader loader = go.AddComponent<CBundleLoader> ();
		loader.SetData1 (item.path + item.name + ".assetbundle", item);
		loader.Load1 (() => 
		              {
			loadingList.Remove (item);
		}
		              );
		for (int i = 0; i < item.allContains.Length;i++) {
			stringBundles.Add(item.allContains[i] , item);
		}
	}

	/// <summary>
	/// Drops one user. At zero or below, the count is clamped to 0, the item's names leave both
	/// dictionaries and the bundle is unloaded with Unload(true), which also destroys assets
	/// already loaded from it. item.bundle must be set by then, since it is used without a check.
	/// </summary>
	private void Release(BundleItem item){
		item.semaphore += -1;
		if(item.semaphore <= 0){
			item.semaphore = 0;
			//clean bundle contains!
			string [] arr = item.allContains;
			if(arr != null){
				for (int i = 0, n = arr.Length; i < n;i++) {
					allLoadedObject.Remove(arr[i]);
					stringBundles.Remove(arr[i]);
				}
			}
			item.bundle.assetBundle.Unload(true);
			item.bundle = null;
			loadedList.Remove(item);
		}
	}
}
