/*
 * Loads one Resources asset, using the manager path captured at construction, into the shared
 * allResources dictionary under its name alone. release sets that entry to null but keeps the key.
 */
using System;

using UnityEngine;

public class LoadTask
{
	public ListenSemaphore semaphoreListener;

	public string name;

	public string path;

	private bool isAsset;

	private int _semaphore;

	public LoadTask(string s)
	{
		this.name = s;
		// The path is captured here, so later changes to currentPath don't affect this task.
		this.path = LanrinixResourceManager.currentPath;
	}

	public LoadTask(string name, bool isAsset)
	{
		this.name = name;
		this.isAsset = isAsset;
		this.path = LanrinixResourceManager.currentPath;
	}

	public int semaphore
	{
		get
		{
			return this._semaphore;
		}
		set
		{
			// The listener receives the old and new values before the new value is stored.
			if (this.semaphoreListener != null)
			{
				this.semaphoreListener(this._semaphore, value);
			}
			this._semaphore = value;
		}
	}

	public void load()
	{
		if (!this.isAsset)
		{
			UnityEngine.Object asset = Resources.Load(this.path + this.name, typeof(UnityEngine.Object));
			// The key is the name without the path, so loading the same name from another path
			// overwrites the entry.
			if (LanrinixResourceManager.allResources.ContainsKey(this.name))
			{
				LanrinixResourceManager.allResources[this.name] = asset;
			}
			else
			{
				LanrinixResourceManager.allResources.Add(this.name, asset);
			}
		}
		else
		{
			UnityEngine.Object asset = null;
			// The asset branch catches load exceptions, then logs and stores a null result.
			try
			{
				asset = Resources.Load(this.path + this.name, typeof(UnityEngine.Object));
			}
			catch (Exception)
			{
				Debug.Log("Load Error " + this.name);
			}
			if (asset == null)
			{
				Debug.LogError("!! " + this.name);
			}
			if (LanrinixResourceManager.allResources.ContainsKey(this.name))
			{
				LanrinixResourceManager.allResources[this.name] = asset;
			}
			else
			{
				LanrinixResourceManager.allResources.Add(this.name, asset);
			}
		}
	}

	public void release()
	{
		if (LanrinixResourceManager.allResources.ContainsKey(this.name))
		{
			// The key remains, so a later load overwrites the entry.
			LanrinixResourceManager.allResources[this.name] = null;
		}
	}
}
