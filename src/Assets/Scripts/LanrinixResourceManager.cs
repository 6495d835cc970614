/*
 * Static registry that loads and frees LoadTask objects by reference count, kept in each task's
 * semaphore field. DoInit builds the named tasks once. AddTask queues tasks in taskList. DoLoad
 * loads the queued tasks and moves them to finishedList. Release lowers a task's count, and at
 * zero it removes the task from both lists and removes allResources' entry under its name.
 * StartRelease and DoReleaseAll release many tasks at once and then ask Unity to unload assets
 * that are no longer used.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class LanrinixResourceManager
{
	/// <summary>
	/// Default folder prefix; init assigns it to currentPath before building the first group of
	/// tasks.
	/// </summary>
	public static string path = "prefab/newEnemyPrefab/";

	public static string pathOfGun = "model/gunprefab/";

	public static string pathOfSceneAdd = "Scene_Add/";

	public static string pathOfMercenary = "enemy/Mercenary_Add/";

	public static string pathOfMercenaryHead = "Mercenary/prefab/";

	public static string pathOfCinema = "CinemaBg/";

	/// <summary>
	/// Reassigned by init before each group of task constructions, so its value changes during
	/// init.
	/// </summary>
	public static string currentPath = string.Empty;

	/// <summary>
	/// Tasks added but not yet loaded; DoLoad drains it.
	/// </summary>
	public static List<LoadTask> taskList;

	/// <summary>
	/// Tasks whose load has run; Release and StartRelease remove them once their count reaches
	/// zero.
	/// </summary>
	public static List<LoadTask> finishedList;

	/// <summary>
	/// Keyed by task name; Release removes a task's entry when its count hits zero, and
	/// DoReleaseAll clears it.
	/// </summary>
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

	/// <summary>
	/// Guards DoInit, because calling init again would replace every list and task object.
	/// </summary>
	public static bool isInit;

	public LanrinixResourceManager()
	{
	}

	/// <summary>
	/// Must run before any other member is used, since the lists stay null until init and AddTask
	/// or DoLoad would then throw NullReferenceException.
	/// </summary>
	public static void DoInit()
	{
		if (!LanrinixResourceManager.isInit)
		{
			LanrinixResourceManager.init();
			LanrinixResourceManager.isInit = true;
		}
	}

	/// <summary>
	/// Counting rules, traced for a fresh task at 0: the first add makes it 1 and queues it. Adding
	/// it again while queued leaves it at 1. After DoLoad, another add raises it to 2, and a
	/// further add stays clamped at 2. A released task is in neither list, so adding it queues it
	/// again. A null task is logged and null is returned.
	/// </summary>
	public static LoadTask AddTask(LoadTask task)
	{
		if (task == null)
		{
			Debug.LogError("task null ");
			return null;
		}
		if (LanrinixResourceManager.finishedList.Contains(task))
		{
			task.semaphore++;
			if (task.semaphore > 2)
			{
				task.semaphore = 2;
			}
		}
		else if (!LanrinixResourceManager.taskList.Contains(task))
		{
			task.semaphore++;
			LanrinixResourceManager.taskList.Add(task);
		}
		return task;
	}

	/// <summary>
	/// Passes each element through the single-task overload, so null elements are logged and
	/// skipped, but a null list throws.
	/// </summary>
	public static void AddTask(List<LoadTask> task)
	{
		int count = task.Count;
		for (int i = 0; i < count; i++)
		{
			LanrinixResourceManager.AddTask(task[i]);
		}
	}

	/// <summary>
	/// Walks backward so that RemoveAt(i) never shifts an entry not yet visited; tasks therefore
	/// load in reverse order of addition. If load throws, that task and the ones before it stay in
	/// taskList.
	/// </summary>
	public static void DoLoad()
	{
		int count = LanrinixResourceManager.taskList.Count;
		for (int i = count - 1; i >= 0; i--)
		{
			LanrinixResourceManager.taskList[i].load();
			LanrinixResourceManager.finishedList.Add(LanrinixResourceManager.taskList[i]);
			LanrinixResourceManager.taskList.RemoveAt(i);
		}
	}

	/// <summary>
	/// Releases each listed task once and does not call Resources.UnloadUnusedAssets.
	/// </summary>
	public static void DoReleaseAll(List<LoadTask> listToUnLoad)
	{
		int count = listToUnLoad.Count;
		for (int i = 0; i < count; i++)
		{
			LanrinixResourceManager.Release(listToUnLoad[i]);
		}
	}

	/// <summary>
	/// Decrements the count and clamps it at zero, then cleans up at zero. For example, 2 becomes 1
	/// and nothing is removed, while 1 becomes 0 and the task leaves allResources and both lists. A
	/// task at 0 stays 0 and is removed again. A null task throws.
	/// </summary>
	public static void Release(LoadTask task)
	{
		task.semaphore--;
		if (task.semaphore < 0)
		{
			task.semaphore = 0;
		}
		if (task.semaphore <= 0)
		{
			if (LanrinixResourceManager.allResources.ContainsKey(task.name))
			{
				LanrinixResourceManager.allResources.Remove(task.name);
			}
			if (LanrinixResourceManager.finishedList.Contains(task))
			{
				LanrinixResourceManager.finishedList.Remove(task);
			}
			if (LanrinixResourceManager.taskList.Contains(task))
			{
				LanrinixResourceManager.taskList.Remove(task);
			}
		}
	}

	/// <summary>
	/// Iterates backward because Release may remove finishedList[i]. Each finished task is released
	/// only once, so a task at count 2 drops to 1 and stays loaded.
	/// </summary>
	public static void StartRelease()
	{
		int count = LanrinixResourceManager.finishedList.Count;
		for (int i = count - 1; i >= 0; i--)
		{
			LanrinixResourceManager.Release(LanrinixResourceManager.finishedList[i]);
		}
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Releases only finished tasks that also appear in list; Contains makes this a scan of list
	/// for every finished entry.
	/// </summary>
	public static void StartRelease(List<LoadTask> list)
	{
		int count = LanrinixResourceManager.finishedList.Count;
		for (int i = count - 1; i >= 0; i--)
		{
			if (list.Contains(LanrinixResourceManager.finishedList[i]))
			{
				LanrinixResourceManager.Release(LanrinixResourceManager.finishedList[i]);
			}
		}
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Zeroing every count first makes the single Release in StartRelease clamp -1 to 0, which
	/// drops each finished task whatever its count was. Pending tasks are only zeroed here and then
	/// removed by the Clear below, and allResources is cleared even of names that match no task.
	/// </summary>
	public static void DoReleaseAll()
	{
		int count = LanrinixResourceManager.taskList.Count;
		for (int i = 0; i < count; i++)
		{
			LanrinixResourceManager.taskList[i].semaphore = 0;
		}
		count = LanrinixResourceManager.finishedList.Count;
		for (int j = 0; j < count; j++)
		{
			LanrinixResourceManager.finishedList[j].semaphore = 0;
		}
		LanrinixResourceManager.StartRelease();
		LanrinixResourceManager.taskList.Clear();
		LanrinixResourceManager.finishedList.Clear();
		LanrinixResourceManager.allResources.Clear();
	}

	/// <summary>
	/// Creates fresh collections and a new LoadTask for every static field; the second argument
	/// passed from the scene-add group onward is left as given.
	/// </summary>
	public static void init()
	{
		LanrinixResourceManager.taskList = new List<LoadTask>();
		LanrinixResourceManager.finishedList = new List<LoadTask>();
		LanrinixResourceManager.allResources = new Dictionary<string, UnityEngine.Object>();
		LanrinixResourceManager.currentPath = LanrinixResourceManager.path;
		LanrinixResourceManager.loadBulletLand = new LoadTask("bulletland");
		LanrinixResourceManager.loadBulletAir = new LoadTask("bulletair");
		LanrinixResourceManager.loadGrenadeLand = new LoadTask("grenadeland");
		LanrinixResourceManager.loadGrenadeLandSpecial = new LoadTask("grenadelandspecial");
		LanrinixResourceManager.loadGrenadeAir = new LoadTask("grenadeair");
		LanrinixResourceManager.loadGrenadeAirSpecial = new LoadTask("grenadeairspecial");
		LanrinixResourceManager.loadBlood = new LoadTask("blood");
		LanrinixResourceManager.loadHeadShot = new LoadTask("headshot");
		LanrinixResourceManager.loadBingo = new LoadTask("bingo");
		LanrinixResourceManager.loadAttackBlood = new LoadTask("attackblood");
		LanrinixResourceManager.loadRock = new LoadTask("rock");
		LanrinixResourceManager.loadBloodText = new LoadTask("bloodText");
		LanrinixResourceManager.loadAttackMarkBlood = new LoadTask("attackmarkblood");
		LanrinixResourceManager.loadFarAwayParticle = new LoadTask("faraway");
		LanrinixResourceManager.loadNearbyParticle = new LoadTask("nearby");
		LanrinixResourceManager.loadBulletLine = new LoadTask("bulletLine");
		LanrinixResourceManager.loadHellTask = new LoadTask("hellAdd");
		LanrinixResourceManager.loadHeavenTask = new LoadTask("heavenAdd");
		LanrinixResourceManager.loadLightEffect = new LoadTask("lighteffect");
		// The groups below are built after switching currentPath to the scene, mercenary,
		// mercenary head and cinema folders in turn.
		LanrinixResourceManager.currentPath = LanrinixResourceManager.pathOfSceneAdd;
		LanrinixResourceManager.loadSpaceOmega = new LoadTask("spaceomega_add", true);
		LanrinixResourceManager.loadSpaceHost = new LoadTask("spacehost_add", true);
		LanrinixResourceManager.loadSpaceMine = new LoadTask("spacemine_add", true);
		LanrinixResourceManager.loadSpaceRuin = new LoadTask("spaceruins_add", true);
		LanrinixResourceManager.loadSpaceHalo = new LoadTask("spacehalo_add", true);
		LanrinixResourceManager.loadRoom = new LoadTask("spaceroom_add", true);
		LanrinixResourceManager.loadSpaceRoad = new LoadTask("spaceroad_add", true);
		LanrinixResourceManager.currentPath = LanrinixResourceManager.pathOfMercenary;
		LanrinixResourceManager.loadLeilia = new LoadTask("MercenaryLeilia", true);
		LanrinixResourceManager.loadGurney = new LoadTask("MercenaryGurney", true);
		LanrinixResourceManager.loadHereiti = new LoadTask("MercenaryHereiti", true);
		LanrinixResourceManager.loadJagota = new LoadTask("MercenaryJagota", true);
		LanrinixResourceManager.currentPath = LanrinixResourceManager.pathOfMercenaryHead;
		LanrinixResourceManager.loadTalkAsathra = new LoadTask("Asathra", true);
		LanrinixResourceManager.loadTalkGurney = new LoadTask("Gurney", true);
		LanrinixResourceManager.loadTalkHanegan = new LoadTask("Hanegan", true);
		LanrinixResourceManager.loadTalkHereiti = new LoadTask("Hereiti", true);
		LanrinixResourceManager.loadTalkJagota = new LoadTask("Jagota", true);
		LanrinixResourceManager.loadTalkLeila = new LoadTask("Leila", true);
		LanrinixResourceManager.loadTalkMeredith = new LoadTask("Meredith", true);
		LanrinixResourceManager.loadTalkMeredith1 = new LoadTask("Meredith1", true);
		LanrinixResourceManager.loadTalkQuine = new LoadTask("Quine", true);
		LanrinixResourceManager.loadTalkTheodore = new LoadTask("Theodore", true);
		LanrinixResourceManager.loadTalkYnali = new LoadTask("Ynali", true);
		LanrinixResourceManager.currentPath = LanrinixResourceManager.pathOfCinema;
		LanrinixResourceManager.loadCinemaAmbush = new LoadTask("cinema_ambush", true);
		LanrinixResourceManager.loadCinemaHeaven0 = new LoadTask("cinema_heaven0", true);
		LanrinixResourceManager.loadCinemaHeaven1 = new LoadTask("cinema_heaven1", true);
		LanrinixResourceManager.loadCinemaHell0 = new LoadTask("cinema_hell0", true);
		LanrinixResourceManager.loadCinemaHell1 = new LoadTask("cinema_hell1", true);
		LanrinixResourceManager.loadCinemaNude = new LoadTask("cinema_nude", true);
		LanrinixResourceManager.loadCinemaLight = new LoadTask("cinema_light", true);
	}
}
