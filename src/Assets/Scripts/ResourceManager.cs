using System;
using System.Collections.Generic;

using UnityEngine;

public class ResourceManager
{
	public static string path = "prefab/newEnemyPrefab/";

	public static string pathOfGun = "model/gunprefab/";

	public static string pathOfSceneAdd = "Scene_Add/";

	public static string pathOfMercenary = "enemy/Mercenary_Add/";

	public static string pathOfMercenaryHead = "Mercenary/prefab/";

	public static string pathOfCinema = "CinemaBg/";

	public static string currentPath = string.Empty;

	public static List<LoadTask> taskList;

	public static List<LoadTask> finishedList;

	public static Dictionary<string, UnityEngine.Object> allResources;

	public static LoadTask loadBulletLand;

	public static LoadTask loadBulletAir;

	public static LoadTask loadGrenadeLand;

	public static LoadTask loadGrenadeAir;

	public static LoadTask loadGrenadeLandSpecial;

	public static LoadTask loadGrenadeAirSpecial;

	public static LoadTask loadBlood;

	public static LoadTask loadHeadShot;

	public static LoadTask loadBingo;

	public static LoadTask loadAttackBlood;

	public static LoadTask loadAttackMarkBlood;

	public static LoadTask loadRock;

	public static LoadTask loadBloodText;

	public static LoadTask loadFarAwayParticle;

	public static LoadTask loadNearbyParticle;

	public static LoadTask loadBulletLine;

	public static LoadTask loadHellTask;

	public static LoadTask loadHeavenTask;

	public static LoadTask loadLightEffect;

	public static LoadTask loadTalkAsathra;

	public static LoadTask loadTalkGurney;

	public static LoadTask loadTalkHanegan;

	public static LoadTask loadTalkHereiti;

	public static LoadTask loadTalkJagota;

	public static LoadTask loadTalkLeila;

	public static LoadTask loadTalkMeredith;

	public static LoadTask loadTalkMeredith1;

	public static LoadTask loadTalkQuine;

	public static LoadTask loadTalkTheodore;

	public static LoadTask loadTalkYnali;

	public static LoadTask loadSpaceOmega;

	public static LoadTask loadSpaceMine;

	public static LoadTask loadSpaceHost;

	public static LoadTask loadSpaceRuin;

	public static LoadTask loadSpaceRoad;

	public static LoadTask loadRoom;

	public static LoadTask loadSpaceHalo;

	public static LoadTask loadCinemaAmbush;

	public static LoadTask loadCinemaHeaven0;

	public static LoadTask loadCinemaHeaven1;

	public static LoadTask loadCinemaHell0;

	public static LoadTask loadCinemaHell1;

	public static LoadTask loadCinemaNude;

	public static LoadTask loadCinemaLight;

	public static LoadTask loadLeilia;

	public static LoadTask loadGurney;

	public static LoadTask loadHereiti;

	public static LoadTask loadJagota;

	public static bool isInit;

	public ResourceManager()
	{
	}

	public static void DoInit()
	{
		if (!ResourceManager.isInit)
		{
			ResourceManager.init();
			ResourceManager.isInit = true;
		}
	}

	public static LoadTask AddTask(LoadTask task)
	{
		if (task == null)
		{
			Debug.LogError("task null ");
			return null;
		}
		if (ResourceManager.finishedList.Contains(task))
		{
			task.semaphore++;
			if (task.semaphore > 2)
			{
				task.semaphore = 2;
			}
		}
		else if (!ResourceManager.taskList.Contains(task))
		{
			task.semaphore++;
			ResourceManager.taskList.Add(task);
		}
		return task;
	}

	public static void AddTask(List<LoadTask> task)
	{
		int count = task.Count;
		for (int i = 0; i < count; i++)
		{
			ResourceManager.AddTask(task[i]);
		}
	}

	public static void DoLoad()
	{
		int count = ResourceManager.taskList.Count;
		for (int i = count - 1; i >= 0; i--)
		{
			ResourceManager.taskList[i].load();
			ResourceManager.finishedList.Add(ResourceManager.taskList[i]);
			ResourceManager.taskList.RemoveAt(i);
		}
	}

	public static void DoReleaseAll(List<LoadTask> listToUnLoad)
	{
		int count = listToUnLoad.Count;
		for (int i = 0; i < count; i++)
		{
			ResourceManager.Release(listToUnLoad[i]);
		}
	}

	public static void Release(LoadTask task)
	{
		task.semaphore--;
		if (task.semaphore < 0)
		{
			task.semaphore = 0;
		}
		if (task.semaphore <= 0)
		{
			if (ResourceManager.allResources.ContainsKey(task.name))
			{
				ResourceManager.allResources.Remove(task.name);
			}
			if (ResourceManager.finishedList.Contains(task))
			{
				ResourceManager.finishedList.Remove(task);
			}
			if (ResourceManager.taskList.Contains(task))
			{
				ResourceManager.taskList.Remove(task);
			}
		}
	}

	public static void StartRelease()
	{
		int count = ResourceManager.finishedList.Count;
		for (int i = count - 1; i >= 0; i--)
		{
			ResourceManager.Release(ResourceManager.finishedList[i]);
		}
		Resources.UnloadUnusedAssets();
	}

	public static void StartRelease(List<LoadTask> list)
	{
		int count = ResourceManager.finishedList.Count;
		for (int i = count - 1; i >= 0; i--)
		{
			if (list.Contains(ResourceManager.finishedList[i]))
			{
				ResourceManager.Release(ResourceManager.finishedList[i]);
			}
		}
		Resources.UnloadUnusedAssets();
	}

	public static void DoReleaseAll()
	{
		int count = ResourceManager.taskList.Count;
		for (int i = 0; i < count; i++)
		{
			ResourceManager.taskList[i].semaphore = 0;
		}
		count = ResourceManager.finishedList.Count;
		for (int j = 0; j < count; j++)
		{
			ResourceManager.finishedList[j].semaphore = 0;
		}
		ResourceManager.StartRelease();
		ResourceManager.taskList.Clear();
		ResourceManager.finishedList.Clear();
		ResourceManager.allResources.Clear();
	}

	public static void init()
	{
		ResourceManager.taskList = new List<LoadTask>();
		ResourceManager.finishedList = new List<LoadTask>();
		ResourceManager.allResources = new Dictionary<string, UnityEngine.Object>();
		ResourceManager.currentPath = ResourceManager.path;
		ResourceManager.loadBulletLand = new LoadTask("bulletland");
		ResourceManager.loadBulletAir = new LoadTask("bulletair");
		ResourceManager.loadGrenadeLand = new LoadTask("grenadeland");
		ResourceManager.loadGrenadeLandSpecial = new LoadTask("grenadelandspecial");
		ResourceManager.loadGrenadeAir = new LoadTask("grenadeair");
		ResourceManager.loadGrenadeAirSpecial = new LoadTask("grenadeairspecial");
		ResourceManager.loadBlood = new LoadTask("blood");
		ResourceManager.loadHeadShot = new LoadTask("headshot");
		ResourceManager.loadBingo = new LoadTask("bingo");
		ResourceManager.loadAttackBlood = new LoadTask("attackblood");
		ResourceManager.loadRock = new LoadTask("rock");
		ResourceManager.loadBloodText = new LoadTask("bloodText");
		ResourceManager.loadAttackMarkBlood = new LoadTask("attackmarkblood");
		ResourceManager.loadFarAwayParticle = new LoadTask("faraway");
		ResourceManager.loadNearbyParticle = new LoadTask("nearby");
		ResourceManager.loadBulletLine = new LoadTask("bulletLine");
		ResourceManager.loadHellTask = new LoadTask("hellAdd");
		ResourceManager.loadHeavenTask = new LoadTask("heavenAdd");
		ResourceManager.loadLightEffect = new LoadTask("lighteffect");
		ResourceManager.currentPath = ResourceManager.pathOfSceneAdd;
		ResourceManager.loadSpaceOmega = new LoadTask("spaceomega_add", true);
		ResourceManager.loadSpaceHost = new LoadTask("spacehost_add", true);
		ResourceManager.loadSpaceMine = new LoadTask("spacemine_add", true);
		ResourceManager.loadSpaceRuin = new LoadTask("spaceruins_add", true);
		ResourceManager.loadSpaceHalo = new LoadTask("spacehalo_add", true);
		ResourceManager.loadRoom = new LoadTask("spaceroom_add", true);
		ResourceManager.loadSpaceRoad = new LoadTask("spaceroad_add", true);
		ResourceManager.currentPath = ResourceManager.pathOfMercenary;
		ResourceManager.loadLeilia = new LoadTask("MercenaryLeilia", true);
		ResourceManager.loadGurney = new LoadTask("MercenaryGurney", true);
		ResourceManager.loadHereiti = new LoadTask("MercenaryHereiti", true);
		ResourceManager.loadJagota = new LoadTask("MercenaryJagota", true);
		ResourceManager.currentPath = ResourceManager.pathOfMercenaryHead;
		ResourceManager.loadTalkAsathra = new LoadTask("Asathra", true);
		ResourceManager.loadTalkGurney = new LoadTask("Gurney", true);
		ResourceManager.loadTalkHanegan = new LoadTask("Hanegan", true);
		ResourceManager.loadTalkHereiti = new LoadTask("Hereiti", true);
		ResourceManager.loadTalkJagota = new LoadTask("Jagota", true);
		ResourceManager.loadTalkLeila = new LoadTask("Leila", true);
		ResourceManager.loadTalkMeredith = new LoadTask("Meredith", true);
		ResourceManager.loadTalkMeredith1 = new LoadTask("Meredith1", true);
		ResourceManager.loadTalkQuine = new LoadTask("Quine", true);
		ResourceManager.loadTalkTheodore = new LoadTask("Theodore", true);
		ResourceManager.loadTalkYnali = new LoadTask("Ynali", true);
		ResourceManager.currentPath = ResourceManager.pathOfCinema;
		ResourceManager.loadCinemaAmbush = new LoadTask("cinema_ambush", true);
		ResourceManager.loadCinemaHeaven0 = new LoadTask("cinema_heaven0", true);
		ResourceManager.loadCinemaHeaven1 = new LoadTask("cinema_heaven1", true);
		ResourceManager.loadCinemaHell0 = new LoadTask("cinema_hell0", true);
		ResourceManager.loadCinemaHell1 = new LoadTask("cinema_hell1", true);
		ResourceManager.loadCinemaNude = new LoadTask("cinema_nude", true);
		ResourceManager.loadCinemaLight = new LoadTask("cinema_light", true);
	}
}
