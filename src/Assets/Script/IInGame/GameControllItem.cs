/*
 * Runs the gameplay step. The level resource loader fills the task and bundle lists, and
 * LoadResource starts both loaders. It also creates a CObjectLoader that polls isResAndBundleLoad
 * and reports back through callbacks. Do gives the stage file data to the current level and runs
 * the level info check. That check's callback reveals the scene and starts the background camera,
 * whose completion calls End to equip the gun, spawn the chosen mercenary and start play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameControllItem : CControllItem {

    public GameControllItem(string name, GameMockData d) {
        // Both flags start false so a new item counts as unloaded.
        isResourceLoad = false;
        isBundleObjectLoad = false;

        this.name = name;
        data = d;
    }

    public override void AddResourceItem() {
        taskToLoad.Clear();
        bundleToLoad.Clear();

        InGameRoot.instance.levelResourceLoader.AddLoadResources(taskToLoad, bundleToLoad);
    }

    public override IEnumerator LoadResource() {
        BorderManager.INSTANCE.Check();


        LanrinixResourceManager.DoLoad();

        CBundleResourcesManager.INSTANCE.StartLoad();

        // The three delegates go in this order: the readiness test, the bundle-loaded handling
        // that also calls startGameEnd, and the marking of isBundleObjectLoad.
        GameObject bundleObjectLoader = new GameObject();
        CObjectLoader objectLoader = bundleObjectLoader.AddComponent<CObjectLoader>();
        objectLoader.SetUp((delegate() {
            return this.isResAndBundleLoad;
        }), (delegate() {
            InGameRoot.instance.levelResourceLoader.OnBundleLoaded();
            InGameRoot.instance.levelManager.startGameEnd();
        }), (delegate() {
            this.isBundleObjectLoad = true;
        }));

        isResourceLoad = true;
        yield return null;
    }

    public override void Do() {
        // The same file data is set again in End with the same arguments.
        InGameRoot.instance.levelManager.currentLevel.SetFileData(StageDataManager.selectData, InGameRoot.instance.levelResourceLoader.fileData);

        InGameRoot.instance.commonPanelManager.IsBgLoaded = true;

        base.Do();
        InGameRoot.instance.commonPanelManager.SetBg(StageDataManager.selectData.mapType);

        // The steps that show the playing scene wait inside this callback until levelInfo.Check
        // invokes it; End is then passed on to bgCamera.Begin as the next step.
        InGameRoot.instance.levelInfo.Check(StageDataManager.selectData, InGameRoot.instance.levelManager.currentLevel.stageFileData,
            delegate() {
                InGameRoot.instance.inGameUI.topbar.HideAllInstant();
                InGameRoot.instance.levelManager.gameObject.SetActive(true);
                InGameRoot.instance.commonPanelManager.gameObject.SetActive(false);

                InGameRoot.instance.bgSettor.AddSceneObject(StageDataManager.selectData.mapType);
                InGameRoot.instance.bgCamera.Begin(End);
            });
    }

    void End() {
        // The time scale goes back to 1 before the level starts, whatever value it held before.
        Time.timeScale = 1;
        InGameRoot.instance.aim.SetGunAim();

        InGameRoot.instance.chooseGun.currentGun.doEquip();

        InGameRoot.instance.levelManager.currentLevel.StartGame();
        GameObject obj = null;

        InGameRoot.instance.levelManager.currentLevel.SetFileData(StageDataManager.selectData, InGameRoot.instance.levelResourceLoader.fileData);

        // Profile.mercenary_current is cast to MercenaryType; each listed type instantiates the
        // prefab stored under its key in allResources, and None or any unlisted value leaves obj
        // null.
        switch ((MercenaryType)Profile.mercenary_current) {
            case MercenaryType.Gurney:
                obj = Object.Instantiate(LanrinixResourceManager.allResources["MercenaryGurney"]) as GameObject;
                break;
            case MercenaryType.Leila:
                obj = Object.Instantiate(LanrinixResourceManager.allResources["MercenaryLeilia"]) as GameObject;
                break;
            case MercenaryType.Hereiti:
                obj = Object.Instantiate(LanrinixResourceManager.allResources["MercenaryHereiti"]) as GameObject;
                break;
            case MercenaryType.Jagota:
                obj = Object.Instantiate(LanrinixResourceManager.allResources["MercenaryJagota"]) as GameObject;
                break;
            case MercenaryType.None:
                break;
        }
        // The spawned mercenary sits at the origin under bgSettor. With no mercenary,
        // Mercenary.INSTANCE is cleared so the check before DoStart skips it.
        if (obj != null) {
            obj.transform.parent = InGameRoot.instance.bgSettor.transform;
            Mercenary.INSTANCE = Helper.GetComponent<Mercenary>(obj);
            obj.transform.localPosition = Vector3.zero;
        } else {
            Mercenary.INSTANCE = null;
        }

        // Player blood starts each game at 100, and the refresh call runs after it.
        RuntimeProfile.playerBlood = 100f;
        RuntimeProfile.RefreshPlayerbloodAndArmorBlood();

        InGameRoot.instance.inGameUI.gameObject.SetActive(true);


        if (InGameRoot.instance.levelManager.currentLevel != null) {
            InGameRoot.instance.levelManager.currentLevel.setInfo();
        }

        // Static flag; GameMockData.Awake sets it back to false.
        GameMockData.isGameResourcesLoaded = true;

        InGameRoot.instance.ingameTutorial.CheckTutorialWithAction(CTutorialHint.DragLeft, InGameRoot.instance.ingameTutorial.DragStartAction);

        if (Mercenary.INSTANCE != null) {
            Mercenary.INSTANCE.DoStart();
            Mercenary.INSTANCE.Show();
        }
        InGameRoot.instance.inGameUI.topbar.RefreshMerGunBullet();
        InGameRoot.instance.inGameUI.topbar.SetMerHp();
    }
}
