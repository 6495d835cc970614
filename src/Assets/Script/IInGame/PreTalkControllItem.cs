/*
 * Runs the pre-level talk step. AddResourceItem queues the background bundle, a talk load task for
 * each speaker in preWord and the scene-add task, then registers that list with
 * LanrinixResourceManager. LoadResource starts both loaders. Do sets the map background and passes
 * the parsed speakers and lines to TalkManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PreTalkControllItem : CControllItem {
    public PreTalkControllItem(string name, GameMockData d) {
        isResourceLoad = false;

        data = d;
        this.name = name;
    }

    public override void AddResourceItem() {
        bundleToLoad.Clear();
        taskToLoad.Clear();

        bundleToLoad.Add(CBundleResourcesManager.INSTANCE.AddTask(InGameRoot.instance.levelResourceLoader.GetBundleBg()));

        string str = StageDataManager.selectData.wordItem.preWord;

        string[] splits = str.Split('|');

        int count = splits.Length;

        for (int i = 0; i < count; ++i) {
            string[] talkerAndText = splits[i].Split('@');

            // Unlike the end-talk item, the tasks are collected here without registering each one,
            // and the whole list is registered at the end of the method.
            taskToLoad.Add(GameMockData.GetMercenaryLoadTask(talkerAndText[0]));

        }

        taskToLoad.Add(InGameRoot.instance.levelResourceLoader.GetSceneAdd());


        LanrinixResourceManager.AddTask(taskToLoad);
    }

    public override IEnumerator LoadResource() {
        CBundleResourcesManager.INSTANCE.StartLoad();

        LanrinixResourceManager.DoLoad();
        isResourceLoad = true;
        yield return null;
    }

    public override void Do() {
        InGameRoot.instance.commonPanelManager.IsBgLoaded = true;
        base.Do();

        InGameRoot.instance.bgSettor.SetMapBg(StageDataManager.selectData.mapType);

        InGameRoot.instance.commonPanelManager.SetBg(StageDataManager.selectData.mapType);

        string str = StageDataManager.selectData.wordItem.preWord;

        string[] splits = str.Split('|');

        int count = splits.Length;

        string[] contentNames = new string[count];
        string[] contents = new string[count];

        // preWord uses the same speaker@text entries joined by '|'; every entry needs an '@' or
        // the text index is out of range.
        for (int i = 0; i < count; ++i) {
            string[] talkerAndText = splits[i].Split('@');
            contentNames[i] = talkerAndText[0];
            contents[i] = talkerAndText[1];

        }

        TalkManager.INSTANCE.talks = contents;
        TalkManager.INSTANCE.talkers = contentNames;


        // The pre-level talk passes true, where the end talk passes false.
        TalkManager.INSTANCE.Show(true);
    }
}
