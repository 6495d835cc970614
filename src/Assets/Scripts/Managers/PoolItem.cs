/*
 * Keeps reusable instances of one prefab in two lists, those handed out and those free. getItem
 * takes a free instance or instantiates a new one, and freeItem and FreeAll deactivate instances
 * and move them back to the free list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolItem 
{
	public GameObject prefab;
	private List<GameObject> useList = new List<GameObject>();
	private List<GameObject> unUseList = new List<GameObject>();
	public PoolItem(GameObject original) 
	{
		prefab = original;
	}

	public GameObject getItem()
	{
		GameObject item;
		lock ("girl pool")
		{
			// A reused instance is returned still inactive, because freeing deactivated it, so the
			// caller has to reactivate it.
			if (unUseList.Count <= 0)
			{
				item = GameObject.Instantiate(prefab) as GameObject;
				useList.Add(item);
			}
			else 
			{
				item = unUseList[0];
				unUseList.RemoveAt(0);
				useList.Add(item);
			}
		}
		return item;
	}

	public void FreeAll()
	{
		for (int i = 0; i < useList.Count; i++)
		{
			useList[i].gameObject.SetActive(false);
		}

		unUseList.AddRange(useList);
		useList.Clear();
	}

	public void freeItem(GameObject o)
	{
		lock ("girl pool")
		{
			int i = useList.IndexOf(o);
			if (i >= 0)
			{
				useList.RemoveAt(i);
				unUseList.Add(o);
				o.SetActive(false);
			}
		}
	}
}
