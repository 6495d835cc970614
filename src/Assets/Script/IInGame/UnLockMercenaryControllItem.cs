/*
 * Runs the mercenary-unlock step. It queues no tasks of its own but raises the semaphore count on
 * the first background entry and on the scene-add task. On activation it shows the unlock panel
 * with the stage's mercenary type and text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UnLockMercenaryControllItem : CControllItem {
    public UnLockMercenaryControllItem(string name, GameMockData d) {
        this.name = name;
        data = d;
    }

    public override void AddResourceItem() {

        taskToLoad.Clear();
        bundleToLoad.Clear();


        // bgList must hold at least one entry here.
        InGameRoot.instance.levelResourceLoader.bgList[0].semaphore++;


        InGameRoot.instance.levelResourceLoader.GetSceneAdd().semaphore++;
    }

    public override IEnumerator LoadResource() {
        CBundleResourcesManager.INSTANCE.StartLoad();


        LanrinixResourceManager.DoLoad();
        isResourceLoad = true;
        yield return null;
    }

    public override void Do() {
        base.Do();
        InGameRoot.instance.commonPanelManager.SetBg(StageDataManager.selectData.mapType);

        InGameRoot.instance.unlockMercenary.Show(StageDataManager.selectData.wordItem.merceneryType, StageDataManager.selectData.wordItem.mercenaryWord);
    }
}
