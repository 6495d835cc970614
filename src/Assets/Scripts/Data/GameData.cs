/*
 * Holds the game's tuning tables (weapons, enemy health and damage growth, mercenaries and boss
 * growth) as one object graph that LitJson maps to and from JSON. INSTANCE loads that graph once
 * from the "strings/gamedata" text resource and caches it in a static field. The lookup helpers in
 * Weapons and CMercenaryDatas read through that cached instance rather than through their own
 * fields. DoInit builds a default graph with fixed array sizes, and SaveBaseGameData writes a
 * graph back as JSON under the project's Resources folder.
 */
using System.IO;
using LitJson;
using UnityEngine;

public class BaseGameData
{
    public Weapons weapon;
    public EnemyBlood bloods;
    public EnemyDMG damage;
    public CMercenaryDatas mercenary;
    public BossGrowth boss;

    [System.NonSerialized]
    static BaseGameData _INSTANCE;



    /// <summary>
    /// Builds fresh default sub-objects, replacing any loaded values. boss is created but has no
    /// DoInit call, so all its fields stay zero.
    /// </summary>
    public void DoInit()
    {
        weapon = new Weapons();
        bloods = new EnemyBlood();
        damage = new EnemyDMG();
        mercenary = new CMercenaryDatas();
        boss = new BossGrowth();
        weapon.DoInit();
        bloods.DoInit();
        damage.DoInit();
        mercenary.DoInit();
    }

    /// <summary>
    /// The first call loads and caches the data; every later call returns that same object, so
    /// edits to it are seen by every lookup.
    /// </summary>
    public static BaseGameData INSTANCE()
    {
        if (_INSTANCE == null)
        {
            _INSTANCE = LoadFromBase();
        }

        return _INSTANCE;
    }

    public static BaseGameData LoadFromBase()
    {
        string jsonString = string.Empty;
        TextAsset text = Resources.Load("strings/gamedata") as TextAsset;
        jsonString = text.text;

        BaseGameData obj = LitJson.JsonMapper.ToObject<BaseGameData>(jsonString);
        // If the JSON has no boss section, a BossGrowth with all-zero fields is supplied, so
        // callers can read obj.boss without a null check.
        if (obj.boss == null)
        {
            obj.boss = new BossGrowth();
        }
        return obj;
    }



    /// <summary>
    /// The target path is the file behind the "strings/gamedata" resource that LoadFromBase reads.
    /// The folder and an empty file are created first if missing, and the writer (append false)
    /// then replaces the whole contents.
    /// </summary>
    public static void SaveBaseGameData(BaseGameData data)
    {
        string filePath = Application.dataPath + "/Resources/strings/gamedata.txt";

        if (!File.Exists(filePath))
        {
            if (!Directory.Exists(Application.dataPath + "/Resources/strings"))
            {
                Directory.CreateDirectory(Application.dataPath + "/Resources/strings");
            }
            FileStream fs = File.Create(filePath);
            fs.Close();
        }

        StreamWriter sw = new StreamWriter(filePath, false);
        string json = JsonMapper.ToJson(data);
        sw.WriteLine(json);
        sw.Flush();
        sw.Close();

    }

    /// <summary>
    /// Create a new object
    /// </summary>
    public static BaseGameData CreateNew()
    {
        return new BaseGameData();
    }




}



public class EnemyBlood
{
    public int initBlood;
    public int addedBlood;
    public int addAddedInterval;
    public int addAddedAdd;
    public int addAddedMax;
    public int stopLevel;
    public int[] enemyAddOn;
    public void DoInit()
    {
        // Fourteen entries, all 1. EnemyDMG's own array below has thirteen.
        enemyAddOn = new int[14] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
    }
}

public class EnemyDMG
{
    public int initDmg;
    public int initDmgAdd;
    public int DmgAddInterval;
    public int DmgMegaAdd;
    public int DmgAddMax;
    public int stopLevel;
    public int[] enemyAddOn;
    public int bursterDamage;
    public void DoInit()
    {
        enemyAddOn = new int[13] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
    }

}

public class BossGrowth
{
    //BOSS 生命力
    public int initHp;
    public int initHpAdd;
    public int hpAddInterval;
    public int hpAddAdd;
    public int hpAddMax;
    public int hpStopLevel;

    //BOSS 伤害力
    public int initDmg;
    public int initDmgAdd;
    public int dmgAddInterval;
    public int dmgAddAdd;
    public int dmgAddMax;
    public int dmgStopLevel;

}

public class Weapons
{
    public Weapon[] weapons;

    public void DoInit()
    {
        // Fourteen weapons, each with gunType set to its array index.
        weapons = new Weapon[14];

        for (int i = 0; i < 14; i++)
        {
            weapons[i] = new Weapon();
            weapons[i].DoInit(i);
        }
    }


    /// <summary>
    /// level is 1-based: level 3 reads propertys[2], and level 1, 0 or any negative level all read
    /// propertys[0]. Entries come from the global instance, not from this object's array.
    /// </summary>
    public WeaponProperty property(int index, int level)
    {
        int levIndex = Mathf.Max(0, level - 1);
        return BaseGameData.INSTANCE().weapon.weapons[index].propertys[levIndex];
    }
}

public class Weapon
{
    public WeaponProperty[] propertys;
    public int gunType;
    public int luckWeapon;
    public int luckDmgAdd;
    public void DoInit(int gunId)
    {
        gunType = gunId;
        // Six levels per weapon, so valid levels for getProperty are 1 to 6.
        propertys = new WeaponProperty[6];
        for (int i = 0; i < 6; i++)
        {
            propertys[i] = new WeaponProperty();
        }
    }

    public WeaponProperty getProperty(int level)
    {
        int levIndex = Mathf.Max(0, level - 1);
        return propertys[levIndex];
    }
}

public class WeaponProperty
{
    public int dmg;
    public int acc;
    public int fRate;
    public int reloadTime;
    public int bingo;
    public int clipNum;
    public int price;
    public int bulletPrice;
    public int bulletNum;
}


public class CMercenaryDatas
{
    public CMercenaryData[] datas;

    public void DoInit()
    {
        datas = new CMercenaryData[4];
        for (int i = 0; i < 4; i++)
        {
            datas[i] = new CMercenaryData();
            datas[i].DoInit();
        }
    }

    /// <summary>
    /// Same 1-based mapping as Weapons.property: level 2 reads property[1].
    /// </summary>
    public CMercenaryProperty property(int index, int level)
    {
        int levIndex = Mathf.Max(0, level - 1);
        return BaseGameData.INSTANCE().mercenary.datas[index].property[levIndex];
    }

    public int price(int index, int level)
    {
        // Here level is used as the index directly, so level 0 reads property[0], unlike
        // property() above.
        return BaseGameData.INSTANCE().mercenary.datas[index].property[level].price;
    }
}

public class CMercenaryData
{
    public CMercenaryProperty[] property;

    public void DoInit()
    {
        // Four levels per mercenary.
        property = new CMercenaryProperty[4];
        for (int i = 0; i < 4; i++)
        {
            property[i] = new CMercenaryProperty();
        }
    }
}

public class CMercenaryProperty
{
    public int survive;
    public int proficiency;
    public int headShot;
    public int damage;
    public int frate;
    public int price;
    public int clipBullet;
    public int reloadTime;
}
