/*
 * Keeps one PoolItem per key, where the key is read from each prefab's UniqueKey component, behind
 * a lazily created singleton. SetUp registers every prefab in prefabs and then has addDefault
 * request ten items per key and free them. GetItem and Free route objects through the matching
 * PoolItem.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pool {
	public List<GameObject> prefabs;
	public Dictionary<string, PoolItem> table;
	private static Pool _INSTANCE;
	public static Pool INSTANCE{
		get{
			if(_INSTANCE == null){
				_INSTANCE = new Pool();
				// Init must run before any other call, because every method uses table.
				_INSTANCE.Init();
			}
			
			return _INSTANCE;
		}
		set{
			_INSTANCE = value;
		}
	}
	public void Check(){
	}
	private bool isCreate;
	void Update(){
		return;
	}
	public void Init(){
		
		table = new Dictionary<string, PoolItem>();
	}
	public void SetUp(){
		int i,count;
		
		for (i=0, count=prefabs.Count; i<count; i++) {
			UniqueKey key = (UniqueKey)prefabs[i].gameObject.GetComponent(typeof(UniqueKey));
			
			if(table.ContainsKey(key.key)){
				
				// A repeated key replaces the earlier PoolItem, so the last prefab with that key
				// wins.
				table[key.key] = new PoolItem(prefabs[i]);
			}else{
				
				table.Add(key.key, new PoolItem(prefabs[i]));
			}
		}

		addDefault();
	}
	public void addDefault(){
		
		Dictionary<string, PoolItem>.KeyCollection keyColl =  table.Keys;
		
		foreach(string key in keyColl){
			
			
			
			for (int i=0;i<10;i++){
				GetItem(key);
				
				
			}
			
			table[key].FreeAll();
			
		}
	}
	public void Add(GameObject obj){
		UniqueKey key = (UniqueKey)obj.gameObject.GetComponent(typeof(UniqueKey));
		
		// Objects without a UniqueKey are ignored.
		if(key != null){
			if(table.ContainsKey(key.key)){
				
				table[key.key] = new PoolItem(obj);
			}else{
				
				table.Add(key.key, new PoolItem(obj));
			}
		}
	}
	public GameObject GetItem(string type){
		if(table.ContainsKey(type)){
			GameObject result = table[type].getItem();
			
			// A null item only logs an error and is still returned. Any other item is moved under
			// InGameRoot's pool node.
			if(result == null) Debug.LogError("1"); 
			else result.transform.parent = InGameRoot.instance.poolNode.transform;
			
			return result;
		}
		// Unknown keys return null without logging.
		return null;
	}
	public void Free(GameObject obj){
		UniqueKey key = (UniqueKey)obj.GetComponent(typeof(UniqueKey));
		
		if(table.ContainsKey(key.key)){
			table[key.key].freeItem(obj);
		}
	}
	public void FreeAll(){
		Dictionary<string, PoolItem>.KeyCollection keyColl =  table.Keys;
		
		foreach(string key in keyColl){
			table[key].FreeAll();
		}
	}
}
