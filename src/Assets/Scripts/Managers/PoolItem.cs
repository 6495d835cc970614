using UnityEngine;
using System.Collections.Generic;

public class PoolItem 
{
	public GameObject t;
	private List<GameObject> useList = new List<GameObject>();
	private List<GameObject> unUseList = new List<GameObject>();
	public PoolItem(GameObject tr) 
	{
		t = tr;
	}

	public GameObject getItem()
	{
		GameObject tr;
		lock ("girl pool")
		{
			if (unUseList.Count <= 0)
			{
				tr = GameObject.Instantiate(t) as GameObject;
				useList.Add(tr);
			}
			else 
			{
				tr = unUseList[0];
				unUseList.RemoveAt(0);
				useList.Add(tr);
			}
		}
		return tr;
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
