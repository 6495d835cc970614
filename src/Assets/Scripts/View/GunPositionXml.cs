/*
 * Lazily loads a JSON array of named angle ranges from the Resources text asset GunTxt/gun on
 * first access to INSTANCE, then serves them by name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;




public class GunPositionXml{
	private static GunPositionXml _INSTANCE;
	
	public DataItem[] items;
	
	public Dictionary<string,DataItem> dic;
	
	private void Init(){
		dic = new Dictionary<string, DataItem>();
		string jsonInfo = string.Empty;
		TextAsset txt = Resources.Load("GunTxt/gun") as TextAsset;
		jsonInfo = txt.text;
		DataItem[] result = LitJson.JsonMapper.ToObject<DataItem []>(jsonInfo);
		for(int i = 0 ; i < result.Length;i++){
			// Dictionary.Add throws on a repeated name, so every entry in the file needs a unique
			// name.
			dic.Add(result[i].name,result[i]);
		}
	}
		
	public static GunPositionXml INSTANCE{
		get{
			if( _INSTANCE == null ){
				_INSTANCE = new GunPositionXml();
				_INSTANCE.Init();
			}
			return _INSTANCE;
		}
	}
	
	public DataItem getItem(string name){
		if(dic.ContainsKey(name)){
			return dic[name];
		}
		
		// Unknown names give null, so callers must check before reading the angles.
		return null;
	} 
}



	
[Serializable]
public class DataItem{
	public string name;
	public double maxAngle;
	public double minAngle;
}
