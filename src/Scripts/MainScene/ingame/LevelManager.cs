using System.Collections.Generic;
using UnityEngine;

// Owns the level being played and drives it one step per frame (BaseLevel is not a MonoBehaviour).
public class LevelManager : MonoBehaviour
{
	// behaviour tints of the enemies, the same as on LevelInfo's cards
	public static Color colorRed = new Color(1f, 0.6f, 0.6f, 1f);
	public static Color colorPurple = new Color(1f, 0.6f, 1f, 1f);
	public static Color colorGreen = new Color(0.6f, 1f, 0.6f, 1f);
	public static Color colorYellow = new Color(1f, 1f, 0.2f, 1f);

	public BaseLevel currentLevel;
	public SurvivalLevel survival;
	public RescueLevel rescure;
	public BossLevel bosslevel;

	public List<LoadTask> resList;
	public List<BundleItem> enemyLoaded;

	public bool isPause;

	/// <summary>
	/// Survive and rescue each have their own level. Any other mode plays the boss level.
	/// </summary>
	public void ChooseLevel()
	{
		switch (StageDataManager.selectData.mode)
		{
		case LevelMode.LEVEL_SURVIVE:
			currentLevel = survival;
			break;
		case LevelMode.LEVEL_RESCUE:
			currentLevel = rescure;
			break;
		default:
			currentLevel = bosslevel;
			break;
		}
	}

	// The bundles and prefabs are loaded: fill the pool with the enemies and effects, set up the guns.
	public void startGameEnd()
	{
		// The pool's prefab list is replaced, enemies first and then the resources in resList
		// order. Pool.SetUp runs only once the list is complete.
		Pool.INSTANCE.prefabs = new List<GameObject>();
		AbsEnemy[] enemys = InGameRoot.instance.levelResourceLoader.Enemys;
		for (int i = 0; i < enemys.Length; i++)
		{
			Pool.INSTANCE.prefabs.Add(enemys[i].gameObject);
		}
		for (int i = 0; i < resList.Count; i++)
		{
			Pool.INSTANCE.prefabs.Add(LanrinixResourceManager.allResources[resList[i].name] as GameObject);
		}
		Pool.INSTANCE.SetUp();
		InGameRoot.instance.chooseGun.SetUp();
		GunData.GunReloadOnBegin();
		ViewCamera.instance.Init();
		ViewCamera.instance.setBg(StageDataManager.selectData.mapType);
	}

	void Update()
	{
		// Nothing runs while paused, or before ChooseLevel has picked a level.
		if (isPause || currentLevel == null)
		{
			return;
		}
		currentLevel.LevelUpdate();
	}

	// Stops the level, the enemies, the companion and the firing (mission won or lost).
	public void PauseSuceessOrEnd()
	{
		// Set first so Update stops stepping the level. Time.timeScale is left alone here, so only
		// DoPause freezes scaled time.
		isPause = true;
		for (int i = 0; i < currentLevel.objectList.Count; i++)
		{
			currentLevel.objectList[i].DoPause();
		}
		if (Mercenary.INSTANCE != null)
		{
			Mercenary.INSTANCE.SetPause(true);
		}
		InGameRoot.instance.gameTouchManager.DoPause();
	}

	public void DoPause()
	{
		PauseSuceessOrEnd();
		// DoResume puts this back to 1.
		Time.timeScale = 0f;
	}

	public void DoResume()
	{
		isPause = false;
		for (int i = 0; i < currentLevel.objectList.Count; i++)
		{
			currentLevel.objectList[i].DoResume();
		}
		if (Mercenary.INSTANCE != null)
		{
			Mercenary.INSTANCE.SetPause(false);
		}
		Time.timeScale = 1f;
	}

	// A random point of the background in view, hit as a missed shot is (sets TrianglePlane.crossPoint).
	public Vector3 ShowBackGroundRandomHit()
	{
		Vector3 point = InGameRoot.instance.bgCamera.RandomPosition();
		Vector3 initPostion = point - InGameRoot.instance.bgSettor.transform.position;
		MapBorderManager.INSTANCE.hit(initPostion.x + 1000, initPostion.y + 500);
		// x and y stay the random point. z is put 60 below bgSettor's z.
		point.z = InGameRoot.instance.bgSettor.transform.position.z - 60;
		return point;
	}
}
