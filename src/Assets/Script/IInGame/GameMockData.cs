/*
 * Drives the in-game flow as an ordered list of controller items, stepped through by the static
 * currentIndex. Awake resets static state, reads profile values and picks the starting gun. Start
 * builds the item list from the selected stage data and queues and starts loading the first item.
 * It then shows a loading screen that calls ActiveCurrent once that item reports loaded.
 * ActiveCurrent moves the index forward before running an item, so the index starts at -1 and
 * nextControllTask is the item that runs next.
 */
using UnityEngine;
using System.Collections.Generic;


public class GameMockData : MonoBehaviour {

    /// <summary>
    /// Static, so it is shared by all instances; -1 means no item has run yet.
    /// </summary>
    public static int currentIndex = 0;

    public StageData mockData;

    VideoTalkState state;

    public List<CControllItem> items;

    public static bool isMock;

    public static bool isGameResourcesLoaded = false;

    // FPS count  
    public float FPS;
    private float showFps;

    public static InGameState inGameState;

    public float lastTime;

    /// <summary>
    /// Returns items[currentIndex], or logs an error and returns null when the index is outside the
    /// list, such as -1 before the first ActiveCurrent.
    /// </summary>
    public CControllItem currentControllTask {
        get {
            if (currentIndex < items.Count && currentIndex >= 0) {
                return items[currentIndex];
            } else {
                Debug.LogError("Failed");
                return null;
            }
        }
    }


    /// <summary>
    /// Looks one past currentIndex: with currentIndex -1 and three items it returns items[0]; once
    /// the last item is current it logs and returns null.
    /// </summary>
    public CControllItem nextControllTask {
        get {
            if (currentIndex + 1 < items.Count && currentIndex + 1 >= 0) {
                return items[currentIndex + 1];
            } else {
                Debug.LogError("Failed");
                return null;
            }
        }
    }

    void Awake() {
        isMock = false;

        isGameResourcesLoaded = false;

        LanrinixResourceManager.init();
        // Set to -1 so the first ActiveCurrent lands on index 0.
        currentIndex = -1;
        StageDataManager.OnApplicationLoaded();

        // -1 is read back when no mercenary was stored.
        Profile.mercenary_current = PlayerPrefs.GetInt("mercenary_current", -1);

        if (isMock) {
            Profile.init();
            Profile.primitive_weapon = PlayerPrefs.GetInt("MOCK_PRIMIRY_GUN", 0);
            Profile.secondary_weapon = PlayerPrefs.GetInt("MOCK_SECONDARY_GUN", 1);
        }

        RuntimeProfile.currentGunID = -1;

        //先检查主武器
        if (LanrinixProfile.isPreEvoGun) {
            var ceil = LanrinixProfile.GetGunType(Profile.primitive_weapon);
            if (ceil == (int)GunCeilType.Primitive) {
                RuntimeProfile.currentGunID = Profile.primitive_weapon;
            } else {
                //再检查  副武器
                ceil = LanrinixProfile.GetGunType(Profile.secondary_weapon);
                if (ceil == (int)GunCeilType.Primitive) {
                    RuntimeProfile.currentGunID = Profile.secondary_weapon;
                }
            }
        } else {
            var ceil = LanrinixProfile.GetGunType(Profile.primitive_weapon);
            if (ceil == (int)GunCeilType.Evo) {
                RuntimeProfile.currentGunID = Profile.primitive_weapon;
            } else {
                //再检查  副武器
                ceil = LanrinixProfile.GetGunType(Profile.secondary_weapon);
                if (ceil == (int)GunCeilType.Evo) {
                    RuntimeProfile.currentGunID = Profile.secondary_weapon;
                }
            }
        }


        // When neither slot holds the wanted category, this falls back to primitive_weapon if it
        // is non-negative, else to secondary_weapon, and resets isPreEvoGun to match. For example,
        // with isPreEvoGun true and both slots Evo, currentGunID becomes primitive_weapon and
        // isPreEvoGun turns false.
        if (RuntimeProfile.currentGunID == -1) {
            if (Profile.primitive_weapon >= 0) {
                RuntimeProfile.currentGunID = Profile.primitive_weapon;
            } else if (Profile.secondary_weapon >= 0) {
                RuntimeProfile.currentGunID = Profile.secondary_weapon;
            }
            LanrinixProfile.isPreEvoGun = (LanrinixProfile.GetGunType(RuntimeProfile.currentGunID) == (int)GunCeilType.Primitive);
        }
        // GunData is set only after currentGunID is settled.
        GunData.SetGunData();

        items = new List<CControllItem>();

        mockData = new StageData();

        mockData.levelLineType = LevelLineType.LEVEL_RANDOM_LINE;

        Debug.Log("isMock " + isMock);
        if (isMock) {
            StageDataManager.selectData = mockData;
            Debug.Log("MockData!! " + mockData.levelLineType);
        }

        RuntimeProfile.SetDMGBlood();
    }

    public void ActiveCurrent() {

        // The increment comes before the bounds check, so a call past the end still moves the
        // index and only logs.
        currentIndex++;
        if (currentIndex < items.Count) {
            items[currentIndex].Do();
        } else {
            Debug.LogError("index out " + currentIndex + ": " + items.Count);
        }
    }


    /// <summary>
    /// Sets currentIndex one before the first item of exactly this type, so the next ActiveCurrent
    /// runs it. Subclasses don't match, and nothing changes when no item matches.
    /// </summary>
    public void JumpTo(System.Type type) {
        int count = items.Count;
        for (int i = 0; i < count; i++) {
            if (items[i].GetType() == type) {
                currentIndex = i - 1;
                break;
            }
        }
    }

    public void RemoveController(System.Type type) {
        int count = items.Count;
        // Walks backwards so RemoveAt doesn't shift items still to be visited; every item of the
        // exact type is removed.
        for (int i = count - 1; i >= 0; i--) {
            if (items[i].GetType() == type) {
                items.RemoveAt(i);
            }
        }
    }

    void OnLevelWasLoaded(int level) {

    }

    public void StartNextLoadTaskAddItem() {
        nextControllTask.AddResourceItem();
    }

    public void StartNextLoadTask() {
        StartCoroutine(nextControllTask.LoadResource());
    }

    public void ReleaseCurrentResources() {
        currentControllTask.RelesaeResource();
    }


    void Start() {
        // The order built here is: optional pre-talk, game, end talk (placed after game by
        // SetControllerInGame), optional unlock, back to over menu, and load level.
        if (StageDataManager.selectData.ContainPreword()) {
            items.Add(new PreTalkControllItem("preWord", this));
        }
        items.Add(new GameControllItem("game", this));
        SetControllerInGame(true);

        if (StageDataManager.selectData.wordItem.merceneryType != MercenaryType.None) {
            items.Add(new UnLockMercenaryControllItem("unlock mercenery", this));
        }

        items.Add(new BackToOverMenuControllItem("back to over menu", this));

        items.Add(new LoadMenuLevelControllItem("load level", this));

        // Both calls act on nextControllTask, which at index -1 is the first item, so its
        // resources load before it runs.
        StartNextLoadTaskAddItem();
        StartNextLoadTask();

        InGameRoot.instance.loadingTalkManager.Show(
             CLoadingType.ShowCircle,
             StageDataManager.selectData.wordItem.loadingWord,
             null,
               (LoadFinishCheck)(delegate() {
                   // The loading screen polls the next item's isLoad and then runs it through
                   // ActiveCurrent.
                   return nextControllTask.isLoad;
               }),
               (System.Action)(delegate() {
                   ActiveCurrent();
               }),
             false
               );

        GameAudioAssist.PlayGameCommonSound();

    }

    /// <summary>
    /// Finds the last game item and the last end-talk item. With true and end words present, it
    /// inserts an end-talk item after the game item only when none exists, so repeat calls don't
    /// duplicate it. With false, it removes the end-talk item found.
    /// </summary>
    public void SetControllerInGame(bool hasController) {
        int controllIndex = -1;
        int endIndex = -1;
        for (int i = 0; i < items.Count; ++i) {
            if (items[i].GetType() == typeof(GameControllItem)) {
                controllIndex = i;
            } else if (items[i].GetType() == typeof(EndTalkControllItem)) {
                endIndex = i;
            }
        }

        if (hasController) {
            if (StageDataManager.selectData.ContainEndDescripWord()) {
                if (endIndex == -1 && controllIndex != -1) {
                    items.Insert(controllIndex + 1, new EndTalkControllItem("endWord", this));
                }
            }

        } else {
            if (endIndex != -1) {
                items.RemoveAt(endIndex);
            }
        }

    }

    // Update is called once per frame  
    void Update() {

        // The check avoids dividing by zero when two frames share one Time.time. showFps is a
        // running average: from 50, a 60 FPS frame moves it to 51.
        if (Time.time - lastTime > 0f) {
            FPS = 1f / (Time.time - lastTime);
            lastTime = Time.time;
            showFps = showFps * 0.9f + 0.1f * FPS;
        }

    }

    /// <summary>
    /// Maps a mercenary type to its talk load task; types with no case here, such as Jagota, return
    /// null.
    /// </summary>
    public static LoadTask GetMercenaryLoadTask(MercenaryType type) {
        switch (type) {
            case MercenaryType.Hereiti:
                return LanrinixResourceManager.loadTalkHereiti;
            case MercenaryType.Gurney:
                return LanrinixResourceManager.loadTalkGurney;
            case MercenaryType.Leila:
                return LanrinixResourceManager.loadTalkLeila;
            default:
                return null;

        }
    }

    /// <summary>
    /// Matches speaker names exactly as they appear before '@' in the talk strings; unknown names
    /// or different casing return null.
    /// </summary>
    public static LoadTask GetMercenaryLoadTask(string name) {
        switch (name) {
            case "Leila":
                return LanrinixResourceManager.loadTalkLeila;
            case "Ynali":
                return LanrinixResourceManager.loadTalkYnali;
            case "Theodore":
                return LanrinixResourceManager.loadTalkTheodore;
            case "Quine":
                return LanrinixResourceManager.loadTalkQuine;
            case "Gurney":
                return LanrinixResourceManager.loadTalkGurney;
            case "Hanegan":
                return LanrinixResourceManager.loadTalkHanegan;
            case "Asathra":
                return LanrinixResourceManager.loadTalkAsathra;
            case "Jagota":
                return LanrinixResourceManager.loadTalkJagota;
            case "Hereiti":
                return LanrinixResourceManager.loadTalkHereiti;
            case "Meredith":
                return LanrinixResourceManager.loadTalkMeredith;
            case "Meredith1":
                return LanrinixResourceManager.loadTalkMeredith1;
            default:
                return null;

        }


    }
}
