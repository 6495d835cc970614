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

	public MapBgData getBg(string name)
	{
		for (int i = 0; i < this.datas.Length; i++)
		{
			if (((UnityEngine.Object)this.datas[i]).name.Equals(name))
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
		string text = string.Empty;
		switch (mapType)
		{
		case MapType.BG_Road:
			text = "spaceroad";
			break;
		case MapType.BG_Omega:
			text = "spaceomega";
			break;
		case MapType.BG_Host:
			text = "spacehost";
			break;
		case MapType.BG_Mine:
			text = "spacemine";
			break;
		case MapType.BG_Ruins:
			text = "spaceruins";
			break;
		case MapType.BG_Room:
			text = "spaceroom";
			break;
		case MapType.BG_Halo:
			text = "spacehalo";
			break;
		}
		this.currentData = this.getBg(text);
		Texture2D value = CBundleResourcesManager.INSTANCE.GetValue<Texture2D>(this.currentData.texture1);
		Texture2D value2 = CBundleResourcesManager.INSTANCE.GetValue<Texture2D>(this.currentData.texture2);
		this.currentData.mat1.SetTexture("_MainTex", value);
		this.currentData.mat2.SetTexture("_MainTex", value2);
		text = string.Empty;
	}

	public GameObject CreateSceneObject(MapType mapType)
	{
		if (BgSettor.cachedSceneObject == null)
		{
			string text = string.Empty;
			switch (mapType)
			{
			case MapType.BG_Road:
				text = "spaceroad";
				break;
			case MapType.BG_Omega:
				text = "spaceomega";
				break;
			case MapType.BG_Host:
				text = "spacehost";
				break;
			case MapType.BG_Mine:
				text = "spacemine";
				break;
			case MapType.BG_Ruins:
				text = "spaceruins";
				break;
			case MapType.BG_Room:
				text = "spaceroom";
				break;
			case MapType.BG_Halo:
				text = "spacehalo";
				break;
			}
			BgSettor.cachedSceneObject = (UnityEngine.Object.Instantiate(LanrinixResourceManager.allResources[text + "_add"]) as GameObject);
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
		GameAudioAssist.bgSource = Helper.GetComponents<AudioSource>(gameObject);
		int num = GameAudioAssist.bgSource.Length;
		GameAudioAssist.volum = new float[num];
		for (int i = 0; i < num; i++)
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
