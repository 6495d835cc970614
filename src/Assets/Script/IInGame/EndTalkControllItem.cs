/*
 * Runs the end-of-level talk step in the sequence of controller items. AddResourceItem queues the
 * background bundle, a talk load task for each speaker and the scene-add task. LoadResource starts
 * both loaders. Do hands the parsed lines to TalkManager. The endWord string is split the same way
 * in AddResourceItem and in Do, so both see the same speakers in the same order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EndTalkControllItem : CControllItem {

    public EndTalkControllItem(string name, GameMockData d) {
        this.name = name;
        data = d;
    }

    public override void AddResourceItem() {
        taskToLoad.Clear();
        bundleToLoad.Clear();

        bundleToLoad.Add(CBundleResourcesManager.INSTANCE.AddTask(InGameRoot.instance.levelResourceLoader.GetBundleBg()));

        string str = StageDataManager.selectData.wordItem.endWord;

        // endWord holds entries joined by '|', each written as speaker@text; "Leila@Hi|Gurney@Go"
        // gives two entries.
        string[] splits = str.Split('|');

        int count = splits.Length;

        for (int i = 0; i < count; ++i) {
            string[] talkerAndText = splits[i].Split('@');
            // Only the speaker half is used here, to pick that speaker's talk load task by name.
            taskToLoad.Add(LanrinixResourceManager.AddTask(GameMockData.GetMercenaryLoadTask(talkerAndText[0])));
        }

        taskToLoad.Add(InGameRoot.instance.levelResourceLoader.GetSceneAdd());
    }

    public override IEnumerator LoadResource() {
        CBundleResourcesManager.INSTANCE.StartLoad();


        LanrinixResourceManager.DoLoad();
        // The flag is set once both load calls have returned.
        isResourceLoad = true;
        yield return null;
    }

    public override void Do() {
        base.Do();
        if (loadEndAction != null) {
            loadEndAction();
        }

        InGameRoot.instance.commonPanelManager.SetBg(StageDataManager.selectData.mapType);
        string str = StageDataManager.selectData.wordItem.endWord;

        string[] splits = str.Split('|');

        int count = splits.Length;

        string[] contentNames = new string[count];
        string[] contents = new string[count];

        // Every entry must contain an '@', or talkerAndText[1] is out of range; the shared index
        // keeps speakers and lines aligned.
        for (int i = 0; i < count; ++i) {
            string[] talkerAndText = splits[i].Split('@');
            contentNames[i] = talkerAndText[0];
            contents[i] = talkerAndText[1];

        }

        TalkManager.INSTANCE.talks = contents;
        TalkManager.INSTANCE.talkers = contentNames;

        // The end talk passes false where the pre-level talk passes true, and turns the cover on
        // after showing.
        TalkManager.INSTANCE.Show(false);
        InGameRoot.instance.commonPanelManager.SetCoverVisible(true);
    }
}
