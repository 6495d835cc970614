/*
 * A control item with no resources to load; running it hides the common panel, raises the first
 * background's semaphore, fires the load-end callback and shows the end menu.
 */
using System.Collections;

public class BackToOverMenuControllItem : CControllItem
{
    public BackToOverMenuControllItem(string name, GameMockData d)
    {
        this.name = name;
        this.data = d;
    }

    public override void AddResourceItem()
    {
        SingletonMonoBehaviour<InGameRoot>.instance.levelResourceLoader.bgList[0].semaphore++;
    }

    public override IEnumerator LoadResource()
    {
        yield return null;
    }

    public override void Do()
    {
        SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetVisible(false);
        // AddResourceItem raises this same counter, so calling both adds two.
        SingletonMonoBehaviour<InGameRoot>.instance.levelResourceLoader.bgList[0].semaphore++;
        base.Do();
        SingletonMonoBehaviour<InGameRoot>.instance.endMenuObj.Show();
    }
}
