/*
 * Sets up a map's background. SetMapBg picks a MapBgData entry by MapType and binds its two bundle
 * textures to its two materials. AddSceneObject instantiates the map's extra scene object, parents
 * it here and hands its audio to GameAudioAssist. It then crops the two background sprites to the
 * current entry's regions. AddSceneObject calls initOnce itself, so the sprites are found before
 * they are used.
 */
using System;
using UnityEngine;

public class BgSettor : IgnoreTimeScale
{
	public Sprite mapLeft;
	public Sprite mapRight;
	public MapBgData currentData;
	private bool isInit;
	private MapType _mapType;
	public MapBgData[] datas;
	private MapBgData current;
	public TweenScale scaleTween;
	public TweenPosition positionTween;
	private Action act;
	public static GameObject cachedSceneObject;

	/// <summary>
	/// Linear search by exact, case-sensitive name; returns the first match, or logs an error and
	/// returns null.
	/// </summary>
	public MapBgData getBg(string name)
	{
		for (int i = 0; i < this.datas.Length; i++)
		{
			if (this.datas[i].name.Equals(name))
			{
				return this.datas[i];
			}
		}
		UnityEngine.Debug.LogError("Failed " + name);
		return null;
	}

	public MapType mapType
	{
		get
		{
			return this._mapType;
		}
		set
		{
			this._mapType = value;
		}
	}

	private void Awake()
	{
		this.OnCamereChange();
	}

	public void initOnce()
	{
		if (!this.isInit)
		{
			// The isInit flag makes this lookup of the bg1 and bg2 children run once, although
			// Start and AddSceneObject both call initOnce.
			this.mapLeft = (Helper.GetComponent(base.gameObject, "bg1", typeof(Sprite)) as Sprite);
			this.mapRight = (Helper.GetComponent(base.gameObject, "bg2", typeof(Sprite)) as Sprite);
			this.isInit = true;
		}
	}

	public void OnCamereChange()
	{
	}

	public void SetMapBg(MapType mapType)
	{
		string mapName = string.Empty;
		switch (mapType)
		{
		case MapType.BG_Road:
			mapName = "spaceroad";
			break;
		case MapType.BG_Omega:
			mapName = "spaceomega";
			break;
		case MapType.BG_Host:
			mapName = "spacehost";
			break;
		case MapType.BG_Mine:
			mapName = "spacemine";
			break;
		case MapType.BG_Ruins:
			mapName = "spaceruins";
			break;
		case MapType.BG_Room:
			mapName = "spaceroom";
			break;
		case MapType.BG_Halo:
			mapName = "spacehalo";
			break;
		}
		this.currentData = this.getBg(mapName);
		// texture1 and texture2 are keys into the bundle manager's loaded assets; each texture
		// becomes the _MainTex of the matching material.
		Texture2D texture1 = CBundleResourcesManager.INSTANCE.GetValue<Texture2D>(this.currentData.texture1);
		Texture2D texture2 = CBundleResourcesManager.INSTANCE.GetValue<Texture2D>(this.currentData.texture2);
		this.currentData.mat1.SetTexture("_MainTex", texture1);
		this.currentData.mat2.SetTexture("_MainTex", texture2);
		mapName = string.Empty;
	}

	public GameObject CreateSceneObject(MapType mapType)
	{
		// The cache is static, so the first call fixes the object for every instance, and later
		// calls return it whatever mapType is passed.
		if (BgSettor.cachedSceneObject == null)
		{
			string mapName = string.Empty;
			switch (mapType)
			{
			case MapType.BG_Road:
				mapName = "spaceroad";
				break;
			case MapType.BG_Omega:
				mapName = "spaceomega";
				break;
			case MapType.BG_Host:
				mapName = "spacehost";
				break;
			case MapType.BG_Mine:
				mapName = "spacemine";
				break;
			case MapType.BG_Ruins:
				mapName = "spaceruins";
				break;
			case MapType.BG_Room:
				mapName = "spaceroom";
				break;
			case MapType.BG_Halo:
				mapName = "spacehalo";
				break;
			}
			// The prefab key is the map name plus _add, e.g. spaceroad_add for BG_Road.
			BgSettor.cachedSceneObject = (UnityEngine.Object.Instantiate(LanrinixResourceManager.allResources[mapName + "_add"]) as GameObject);
		}
		return BgSettor.cachedSceneObject;
	}

	public void AddSceneObject(MapType mapType)
	{
		if (!this.isInit)
		{
			this.initOnce();
		}
		GameObject gameObject = this.CreateSceneObject(mapType);
		if (gameObject == null)
		{
			CAndroidDebuger.Log(base.name + "_add");
		}
		gameObject.transform.parent = base.transform;
		gameObject.transform.localScale = UnityEngine.Vector3.one;
		gameObject.transform.localPosition = UnityEngine.Vector3.back;
		Helper.SetChildLayer(gameObject, "GameBg");
		// Stores each AudioSource and its authored volume in parallel arrays, index for index,
		// before sound starts or stops per the music setting.
		GameAudioAssist.bgSource = Helper.GetComponents<AudioSource>(gameObject);
		int count = GameAudioAssist.bgSource.Length;
		GameAudioAssist.volum = new float[count];
		for (int i = 0; i < count; i++)
		{
			GameAudioAssist.volum[i] = GameAudioAssist.bgSource[i].volume;
		}
		if (Profile.musicEnable)
		{
			GameAudioAssist.StartBgSound();
		}
		else
		{
			GameAudioAssist.StopBgSound();
		}
		this.mapType = mapType;
		// Regions apply only once SetMapBg has set currentData.
		if (this.currentData != null)
		{
			this.mapLeft.SetImageRegion(this.currentData.regionLeft);
			this.mapRight.SetImageRegion(this.currentData.regionRight);
		}
	}

	private void Start()
	{
		this.initOnce();
	}

	private void Update()
	{
	}
}
