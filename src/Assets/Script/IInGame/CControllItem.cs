/*
 * Abstract base for control items that carry mock data plus resource tasks and bundles. isLoad
 * holds only when isResourceLoad, the bundle manager and isBundleObjectLoad all report loaded. Do
 * invokes loadEndAction if one is set, and RelesaeResource passes both lists to their managers for
 * release.
 */
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public abstract class CControllItem
{
    public GameMockData data;
    public Action loadEndAction;

    public abstract IEnumerator LoadResource();
    public abstract void AddResourceItem();

    public string name = string.Empty;
    /// <summary>
    /// Both flags default to true, so an item that never clears them depends only on the bundle
    /// manager's state.
    /// </summary>
    public bool isResourceLoad = true;
    public List<LoadTask> taskToLoad = new List<LoadTask>();

    public List<BundleItem> bundleToLoad = new List<BundleItem>();
    public bool isBundleObjectLoad = true;

    protected CControllItem()
    {
    }

    public bool isLoad
    {
        get { return isResAndBundleLoad && isBundleObjectLoad; }
    }

    public bool isResAndBundleLoad
    {
        get
        {
            return isResourceLoad && CBundleResourcesManager.INSTANCE.IsLoaded();
        }
    }

    public void RelesaeResource()
    {
        CBundleResourcesManager.INSTANCE.StartRelease(bundleToLoad);
        LanrinixResourceManager.StartRelease(taskToLoad);
    }

    public virtual void Do()
    {
        if (loadEndAction != null)
        {
            loadEndAction.Invoke();
        }
    }
}
