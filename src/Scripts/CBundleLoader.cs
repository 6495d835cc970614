/*
 * Loads one bundle item through WWW, then loads each asset name it lists into the bundle manager's
 * allLoadedObject map, replacing earlier entries. Assets load as Texture2D when item.type is 0 and
 * as GameObject otherwise. SetData1 must run before Load1. After the last asset it calls the end
 * callback and destroys its own GameObject.
 */
using System;
using System.Collections;
using UnityEngine;

public class CBundleLoader : MonoBehaviour
{
	private BundleItem item;
	private string path;
	private Action endLis;
	public int semophore;

	public void SetData1(string fpath, BundleItem item)
	{
		this.item = item;
		this.path = fpath;
	}

	public void Load1(Action endLis)
	{
		this.endLis = endLis;
		base.StartCoroutine(this.load());
	}

	private IEnumerator load()
	{
		this.item.bundle = new WWW(this.path);
		yield return this.item.bundle;
		int l = this.item.allContains.Length;
		Type type = null;
		if (this.item.type == 0)
		{
			type = typeof(Texture2D);
		}
		else
		{
			type = typeof(GameObject);
		}
		this.semophore = l;
		int i = 0;
		while (i < l)
		{
			string bundleName = this.item.allContains[i];
			// Each name is looked up in stringBundles to find its bundle, so that entry must
			// already exist.
			AssetBundleRequest request = CBundleResourcesManager.INSTANCE.stringBundles[bundleName].bundle.assetBundle.LoadAsync(bundleName, type);
			while (!request.isDone)
			{
				yield return null;
			}
			if (CBundleResourcesManager.INSTANCE.allLoadedObject.ContainsKey(bundleName))
			{
				CBundleResourcesManager.INSTANCE.allLoadedObject[bundleName] = request.asset;
			}
			else
			{
				CBundleResourcesManager.INSTANCE.allLoadedObject.Add(bundleName, request.asset);
			}
			this.semophore--;
			if (this.semophore <= 0)
			{
				if (this.endLis != null)
				{
					this.endLis();
				}
				UnityEngine.Object.Destroy(base.gameObject);
			}
			i++;
		}
		yield break;
	}

	private void Update()
	{
	}
}
