/*
 * Provides two-way lookup between enemy types and their bundle names through one lazily created
 * shared instance. The constructor builds one item per enemy, and Build indexes each item by type
 * and by name.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZombieNameTypeCollection
{
	public Dictionary< EnemyType , ZombieNameTypeItem > intItem;
	public Dictionary< string , ZombieNameTypeItem > stringItem;

	private static ZombieNameTypeCollection _INSTANCE;

	private ZombieNameTypeCollection ()
	{
		ZombieNameTypeItem burster = new ZombieNameTypeItem (EnemyType.Burster, "burster"); 
		ZombieNameTypeItem goliath = new ZombieNameTypeItem (EnemyType.Goliath, "goliath"); 
		ZombieNameTypeItem hellion = new ZombieNameTypeItem (EnemyType.Hellion, "hellion"); 
		ZombieNameTypeItem husk1   = new ZombieNameTypeItem (EnemyType.Husk1, "husk1"); 
		ZombieNameTypeItem husk2   = new ZombieNameTypeItem (EnemyType.Husk2, "husk2"); 
		ZombieNameTypeItem husk3   = new ZombieNameTypeItem (EnemyType.Husk3, "husk3"); 
		ZombieNameTypeItem huskprime=new ZombieNameTypeItem (EnemyType.HuskPrime, "huskprime"); 
		ZombieNameTypeItem locust  = new ZombieNameTypeItem (EnemyType.Locust, "locust"); 
		ZombieNameTypeItem thumper = new ZombieNameTypeItem (EnemyType.Thumper, "thumper"); 
		ZombieNameTypeItem wraith  = new ZombieNameTypeItem (EnemyType.Wraith, "wraith"); 
		ZombieNameTypeItem meredith = new ZombieNameTypeItem (EnemyType.Meredith, "meredith");
        ZombieNameTypeItem acolyte = new ZombieNameTypeItem(EnemyType.Acolyte, "acolyte"); 
        // A new enemy needs an item here as well, or FindType and FindString fail for it.
        Build (burster, goliath, hellion, husk1, husk2, husk3 , huskprime , locust, thumper, wraith , meredith, acolyte);
       
    }

    public static ZombieNameTypeCollection INSTANCE {
        get {
            if (_INSTANCE == null) {
                _INSTANCE = new ZombieNameTypeCollection ();
            }
            return _INSTANCE;
        }
    }

	/// <summary>
	/// Dictionary.Add throws on a repeated type or name, so each enemy type and each bundle name
	/// may appear only once in the list passed here.
	/// </summary>
	private void Build(params ZombieNameTypeItem[] list)
	{
		intItem = new Dictionary<EnemyType, ZombieNameTypeItem> (); 
		stringItem = new Dictionary<string, ZombieNameTypeItem> ();
		for (int i = 0, n = list.Length; i < n;i++) {
			intItem.Add(list[i].ZombieType , list[i]);
			stringItem.Add(list[i].zombieBundleName , list[i]);
		}
	}

	/// <summary>
	/// An unknown name logs an error and returns EnemyType.NONE instead of throwing.
	/// </summary>
	public EnemyType FindType(string name)
	{
		if (stringItem.ContainsKey (name)) {
			return stringItem [name].ZombieType;	
		}else{
			Debug.LogError("faild " + name + " : do you forget set items");
			return EnemyType.NONE;
		}	
	}

	/// <summary>
	/// An unknown type logs an error and returns an empty string.
	/// </summary>
	public string FindString(EnemyType type)
	{
		if (intItem.ContainsKey (type)) {
			return intItem [type].zombieBundleName;
		} else {
			Debug.LogError("faild type " + type + " : do you forget set items");
			return string.Empty;
		}
	}
}

/// <summary>
/// Pairs one enemy type with the bundle name used to find its assets.
/// </summary>
public class ZombieNameTypeItem
{
	//定义数据
	//zombie
	public EnemyType ZombieType;
	public string zombieBundleName;

	public ZombieNameTypeItem (EnemyType type , string bundleName)
	{
		ZombieType = type;
		zombieBundleName = bundleName;
	}


}
