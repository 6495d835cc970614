/*
 * Queues everything a stage needs, and builds the player's guns once their bundles arrive.
 * AddLoadResources is the entry point: it resets settings and level objects and reads the selected
 * stage file into fileData and ufileData. It then has LoadGameBundle append asset bundles to the
 * caller's bundle list, and chooseLoadFile append LanrinixResourceManager tasks to the caller's
 * task list, before DoLoad starts loading. Both queuing steps read fileData.enemyTypes, so
 * FileReader.read must run first. LoadGameBundle keeps the gun bundles in loadList, and
 * OnBundleLoaded later builds one gun per entry of that list, in the same order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class LevelResourceLoader : MonoBehaviour
{
	/// <summary>
	/// Static, so every loader shares it. While it is false, AddLoadResources calls InitOnce to
	/// allocate new stage data objects.
	/// </summary>
	private static bool isInitOnce;

	public StageFileData fileData;

	public StageFileJsonData ufileData;

	public Texture2D fire;

	public Texture2D gunFireParticle;

	public AbsEnemy[] Enemys;

	public List<BundleItem> bgList;

	public bool isLoad = false;

	private List<BundleItem> loadList;

	private Texture2D handTexture;

	private Texture2D BRDFTexture;

	private Texture2D gunFireTexture;

	private Texture2D fireGunTexture;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void InitData()
	{
		// Falls back to 2.5 when no sensitivity is saved; PauseMenu reads the same key with the
		// same default.
		Profile.moveSensitivity = PlayerPrefs.GetFloat("moveSensitivity", 2.5f);
	}

	public void AddLoadResources(List<LoadTask> taskToLoad, List<BundleItem> bundleToLoad)
	{
        GameData.init();
		this.InitData();
		base.gameObject.SetActive(true);
		if (!LevelResourceLoader.isInitOnce)
		{
			this.InitOnce();
		}
		// New level objects are created for each load, so nothing carries over from the previous
		// stage before ChooseLevel runs.
		SingletonMonoBehaviour<InGameRoot>.instance.levelManager.survival = new SurvivalLevel();
		SingletonMonoBehaviour<InGameRoot>.instance.levelManager.rescure = new RescueLevel();
		SingletonMonoBehaviour<InGameRoot>.instance.levelManager.bosslevel = new BossLevel();
		SingletonMonoBehaviour<InGameRoot>.instance.levelManager.ChooseLevel();
		FileReader.read(StageDataManager.selectData.fileIndex, this.fileData, this.ufileData);
		// The per-wave enemy cap comes from the stage file just read.
		StageDataManager.selectData.maxEnemyNumPerWave = this.fileData.maxWaveEnemyNum;
		this.LoadGameBundle(bundleToLoad);
		SingletonMonoBehaviour<InGameRoot>.instance.levelManager.resList = this.chooseLoadFile(taskToLoad);
        if (StageDataManager.selectData.mode == LevelMode.LEVEL_CALL_BOSS)
		{
		}
		LanrinixResourceManager.DoLoad();
		this.isLoad = true;
	}

	public BundleItem GetBundleBg()
	{
		// Maps the selected map type to its background bundle. An unlisted type returns null, and
		// LoadGameBundle passes that null to AddTask as well.
		switch (StageDataManager.selectData.mapType)
		{
		case MapType.BG_Road:
			return CBundleResourcesManager.INSTANCE.loadSpaceRoad;
		case MapType.BG_Omega:
			return CBundleResourcesManager.INSTANCE.loadSpaceOmega;
		case MapType.BG_Host:
			return CBundleResourcesManager.INSTANCE.loadSpaceHost;
		case MapType.BG_Mine:
			return CBundleResourcesManager.INSTANCE.loadSpaceMine;
		case MapType.BG_Ruins:
			return CBundleResourcesManager.INSTANCE.loadSpaceRuin;
		case MapType.BG_Halo:
			return CBundleResourcesManager.INSTANCE.loadSpaceHalo;
		case MapType.BG_Room:
			return CBundleResourcesManager.INSTANCE.loadSpaceRoom;
		default:
			return null;
		}
	}

	private void InitOnce()
	{
		this.fileData = new StageFileData();
		this.ufileData = new StageFileJsonData();
	}

	public void LoadGameBundle(List<BundleItem> bundles)
	{
		// bgList and levelManager.enemyLoaded are rebuilt on every call, so they drop entries from
		// an earlier stage.
		this.bgList = new List<BundleItem>();
		this.bgList.Add(CBundleResourcesManager.INSTANCE.AddTask(this.GetBundleBg()));
		bundles.AddRange(this.bgList);
		SingletonMonoBehaviour<InGameRoot>.instance.levelManager.enemyLoaded = new List<BundleItem>();
		bundles.Add(CBundleResourcesManager.INSTANCE.AddTask(CBundleResourcesManager.INSTANCE.loadGunAdditionTex));
		// The gun bundles go into the caller's list and to AddTask as one batch. They also stay in
		// loadList for OnBundleLoaded.
		this.loadList = this.ChooseLoadGun();
		bundles.AddRange(this.loadList);
		CBundleResourcesManager.INSTANCE.AddTask(this.loadList);
		List<EnemyItem> list = this.fileData.enemyTypes;
		int count = list.Count;
		if (StageDataManager.selectData.mode == LevelMode.LEVEL_BOSS || StageDataManager.selectData.mode == LevelMode.LEVEL_BOSS)
		{
			// In boss mode the boss bundle is queued ahead of the stage's own enemy types.
			SingletonMonoBehaviour<InGameRoot>.instance.levelManager.enemyLoaded.Add(CBundleResourcesManager.INSTANCE.loadEnemyResources(StageDataManager.selectData.bossType));
		}
		for (int i = 0; i < count; i++)
		{
			List<DivisionLine> behaviours = list[i].behaviours;
			int count2 = behaviours.Count;
			EnemyType type = list[i].type;
			// Requests one enemy bundle per enemy item in the stage file, in file order.
			SingletonMonoBehaviour<InGameRoot>.instance.levelManager.enemyLoaded.Add(CBundleResourcesManager.INSTANCE.loadEnemyResources(type));
			for (int j = 0; j < count2; j++)
			{
				if (behaviours[j].lineType == 0)
				{
					if (type == EnemyType.Husk1 || type == EnemyType.Husk2)
					{
						continue;
					}
					if (list[i].type == EnemyType.Burster)
					{
					}
				}
			}
		}
		// Enemy bundles are appended to the caller's list last, after the background, the gun
		// texture and the gun bundles.
		bundles.AddRange(SingletonMonoBehaviour<InGameRoot>.instance.levelManager.enemyLoaded);
	}

	public void OnBundleLoaded()
	{
		// Looks up the shared textures by key; every gun built below receives them.
		Texture2D handTex = CBundleResourcesManager.INSTANCE.GetValue<Texture2D>("HumanHand_Tex");
		Texture2D brdfTex = CBundleResourcesManager.INSTANCE.GetValue<Texture2D>("BRDF_light_Tex");
		Texture2D gunFlashTex = CBundleResourcesManager.INSTANCE.GetValue<Texture2D>("GunFlash_Tex");
		Texture2D gunSmokeTex = CBundleResourcesManager.INSTANCE.GetValue<Texture2D>("GunSmoke_Tex");
		if (handTex == null)
		{
			CAndroidDebuger.Log("handTexture");
		}
		int count = this.loadList.Count;
		// gunTransforms is sized to loadList, so index i here matches the i-th weapon that
		// ChooseLoadGun picked.
		SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.gunTransforms = new Transform[count];
		for (int i = 0; i < count; i++)
		{
			GameObject gun = CBundleResourcesManager.CreateGunFromBundle(this.loadList[i].name, brdfTex, handTex, gunFlashTex, this.fire, gunSmokeTex, this.gunFireParticle);
			SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.gunTransforms[i] = gun.transform;
			gun.transform.parent = SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.transform;
			Helper.SetChildLayer(gun, "Gun");
		}
		if (handTex != null)
		{
		}
	}

	public LoadTask GetSceneAdd()
	{
		// Unlike GetBundleBg, this also queues the task. An unlisted map type logs an error and
		// returns null, and chooseLoadFile adds that null to taskToLoad.
		switch (StageDataManager.selectData.mapType)
		{
		case MapType.BG_Road:
			return LanrinixResourceManager.AddTask(LanrinixResourceManager.loadSpaceRoad);
		case MapType.BG_Omega:
			return LanrinixResourceManager.AddTask(LanrinixResourceManager.loadSpaceOmega);
		case MapType.BG_Host:
			return LanrinixResourceManager.AddTask(LanrinixResourceManager.loadSpaceHost);
		case MapType.BG_Mine:
			return LanrinixResourceManager.AddTask(LanrinixResourceManager.loadSpaceMine);
		case MapType.BG_Ruins:
			return LanrinixResourceManager.AddTask(LanrinixResourceManager.loadSpaceRuin);
		case MapType.BG_Halo:
			return LanrinixResourceManager.AddTask(LanrinixResourceManager.loadSpaceHalo);
		case MapType.BG_Room:
			return LanrinixResourceManager.AddTask(LanrinixResourceManager.loadRoom);
		default:
			Debug.LogError("Failed " + StageDataManager.selectData.mapType);
			return null;
		}
	}

	public List<LoadTask> chooseLoadFile(List<LoadTask> taskToLoad)
	{
		List<LoadTask> list = new List<LoadTask>();
		taskToLoad.Add(this.GetSceneAdd());
		// Records the task-list length before this method adds anything. The entries from here to
		// the final length form the returned list.
		int count = LanrinixResourceManager.taskList.Count;
		int count2 = this.fileData.enemyTypes.Count;
		for (int i = 0; i < count2; i++)
		{
			EnemyItem enemyItem = this.fileData.enemyTypes[i];
			int count3 = enemyItem.behaviours.Count;
			for (int j = 0; j < count3; j++)
			{
				DivisionLine divisionLine = enemyItem.behaviours[j];
				// A type-0 line queues the rock task and stops scanning that enemy's lines. A
				// type-21 line queues both particle tasks, and scanning continues.
				if (divisionLine.getType() == 0)
				{
					LanrinixResourceManager.AddTask(LanrinixResourceManager.loadRock);
					break;
				}
				if (divisionLine.getType() == 21)
				{
					LanrinixResourceManager.AddTask(LanrinixResourceManager.loadFarAwayParticle);
					LanrinixResourceManager.AddTask(LanrinixResourceManager.loadNearbyParticle);
				}
			}
		}
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadBulletLine);
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadBloodText);
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadBulletLand);
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadBulletAir);
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadGrenadeLand);
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadGrenadeAir);
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadGrenadeLandSpecial);
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadGrenadeAirSpecial);
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadBlood);
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadHeadShot);
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadBingo);
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadAttackBlood);
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadAttackMarkBlood);
		LanrinixResourceManager.AddTask(LanrinixResourceManager.loadLightEffect);
		// Example: with 10 tasks before and 25 after, list holds taskList[10] through
		// taskList[24]. The scene task is added before the first count and the mercenary task
		// after the slice, so neither is in the returned list that becomes levelManager.resList.
		int count4 = LanrinixResourceManager.taskList.Count;
		for (int k = count; k < count4; k++)
		{
			list.Add(LanrinixResourceManager.taskList[k]);
		}
		taskToLoad.AddRange(list);
		// Adds at most one mercenary task; None or any unlisted value adds nothing.
		switch ((MercenaryType)Profile.mercenary_current)
		{
		case MercenaryType.None:
			break;
		case MercenaryType.Leila:
			taskToLoad.Add(LanrinixResourceManager.AddTask(LanrinixResourceManager.loadLeilia));
			break;
		case MercenaryType.Gurney:
			taskToLoad.Add(LanrinixResourceManager.AddTask(LanrinixResourceManager.loadGurney));
			break;
		case MercenaryType.Hereiti:
			taskToLoad.Add(LanrinixResourceManager.AddTask(LanrinixResourceManager.loadHereiti));
			break;
		case MercenaryType.Jagota:
			taskToLoad.Add(LanrinixResourceManager.AddTask(LanrinixResourceManager.loadJagota));
			break;
		}
		return list;
	}

	public List<BundleItem> ChooseLoadGun()
	{
		List<GunType> list = new List<GunType>();
		// -1 marks an empty slot. The primary weapon is added before the secondary, and this order
		// fixes the gun indices used in OnBundleLoaded.
		if (Profile.primitive_weapon != -1)
		{
			list.Add((GunType)Profile.primitive_weapon);
		}
		if (Profile.secondary_weapon != -1)
		{
			list.Add((GunType)Profile.secondary_weapon);
		}
		List<BundleItem> bundles = new List<BundleItem>();
		for (int i = 0; i < list.Count; i++)
		{
			BundleItem item = CBundleResourcesManager.INSTANCE.LoadGunResources(list[i]);
			bundles.Add(item);
		}
		return bundles;
	}

	public AbsEnemy GetEnemy(string name)
	{
		// Searches linearly by objName with an ordinal, case-sensitive comparison and returns the
		// first match. If nothing matches, it logs an error and returns null.
		int count = this.Enemys.Length;
		for (int i = 0; i < count; i++)
		{
			if (this.Enemys[i].objName.Equals(name))
			{
				return this.Enemys[i];
			}
		}
		Debug.LogError("Failed " + name);
		return null;
	}
}
