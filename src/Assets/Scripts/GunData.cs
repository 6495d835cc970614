/*
 * Keeps per-gun progress for 14 guns in static arrays: upgrade level, reserve ammo and ammo loaded
 * in the clip. Level and reserve ammo are saved to PlayerPrefs under the keys "gunLevel"+index and
 * "gunBullet"+index. Most combat getters index these arrays by RuntimeProfile.currentGunID and
 * read stats through currentWeapon.getProperty(level). For that to work, SetGunData must already
 * have filled the two slot weapons, and the current ID must equal one of the profile slot indices.
 * Reloading moves ammo from reserve into the clip, and UnloadBullet moves it back.
 */
using System;
using UnityEngine;
using LitJson;


public class GunData
{
    /// <summary>
    /// Upgrade level per gun index. Load reads it with a default of 0, and upgradeGun raises it by
    /// one without checking gunMaxLevel here.
    /// </summary>
    public static int[] gunLevel = new int[14]; 
    /// <summary>
    /// Reserve ammo per gun, kept outside the clip. The 30s are the fallback Load keeps when no
    /// saved value exists.
    /// </summary>
    public static int[] gunsBullet = new int[14] {30,30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30 };
    /// <summary>
    /// Ammo currently in each clip. Update does not save it, so SaveCurrentGunBullet and
    /// UnloadBullet fold it into the saved reserve value instead.
    /// </summary>
    public static int[] gunsClipBullet = new int[14];

    /// <summary>
    /// Starting lock flags, with only the first two guns open. IsGunLocked derives lock state from
    /// gunLevel and does not read this array.
    /// </summary>
    public static bool[] gunLocked = new bool[14] { false, false, true, true, true, true, true, true, true, true, true, true, true, true };
    public static Weapon primitiveWeapon;
    public static Weapon secondaryWeapon;

    /// <summary>
    /// Resolves the profile's slot indices to Weapon entries. A negative index leaves the previous
    /// Weapon in place rather than clearing it.
    /// </summary>
    public static void SetGunData(){
        if(Profile.primitive_weapon>=0){
            primitiveWeapon=BaseGameData.INSTANCE().weapon.weapons[Profile.primitive_weapon];
        }
        if (Profile.secondary_weapon >= 0)
        {
            secondaryWeapon = BaseGameData.INSTANCE().weapon.weapons[Profile.secondary_weapon];
        }
    }

    /// <summary>
    /// Primary is checked first, so it wins if both slots hold the same index. The result is null
    /// when the current ID matches neither slot, and the stat methods below dereference it.
    /// </summary>
    public static Weapon currentWeapon {
        get {
            if (RuntimeProfile.currentGunID == Profile.primitive_weapon){
                return primitiveWeapon;
            } else if (RuntimeProfile.currentGunID == Profile.secondary_weapon)
            {
                return secondaryWeapon;
            }
            return null;
        }
    }

    public static void Update()
    {
        // Writes level and reserve ammo for every gun. Clip ammo is not included.
        for (int i = 0; i < gunLevel.Length; i++)
        {
            PlayerPrefs.SetInt("gunLevel" + i, gunLevel[i]);
            PlayerPrefs.SetInt("gunBullet" + i, gunsBullet[i]);
        }
    }

    /// <summary>
    /// Names the gun or guns whose progress unlocks the given index, using the same 7-gun groups
    /// that IsGunLocked checks. Example: index 11 is position 4 of its group, so this returns
    /// WEAPON_NAMES[8], and IsGunLocked tests gunLevel[8].
    /// </summary>
    public static string NeedUnlock(int index){
        int gun = index % 7;
        switch (gun)
        {
            case 0:
                return string.Empty;
            case 1:
                return Constants.WEAPON_NAMES[index - 1];
            case 2:
                return Constants.WEAPON_NAMES[index - 1];
            case 3:
                return Constants.WEAPON_NAMES[index - 1];
            case 4:
                return Constants.WEAPON_NAMES[index-3];
            case 5:
                return Constants.WEAPON_NAMES[index - 1];
            case 6:
                return Constants.WEAPON_NAMES[index - 3] + " or " + Constants.WEAPON_NAMES[index - 1];
            default:
                return string.Empty;
        }
    }

    public static void Update(int index)
    {
        PlayerPrefs.SetInt("gunLevel" + index, gunLevel[index]);
        PlayerPrefs.SetInt("gunBullet" + index, gunsBullet[index]);
    }

    public static void Load()
    {
        for (int i = 0; i < gunLevel.Length; i++)
        {
            gunLevel[i] = PlayerPrefs.GetInt("gunLevel" + i);
            // The second argument keeps the current array value when the key is absent, while
            // gunLevel falls back to 0.
            gunsBullet[i] = PlayerPrefs.GetInt("gunBullet" + i, gunsBullet[i]);
        }
    }

    public static int GetGunLevel(int index)
    {
        return gunLevel[index];
    }

    /// <summary>
    /// Guns form groups of 7. Position 0 of a group is always open, and every other position opens
    /// once a specific earlier gun in the same group reaches level 4. Example: index 13 is position
    /// 6 of group 7. It stays locked while both gunLevel[10] and gunLevel[12] are under 4, so
    /// either one reaching 4 opens it.
    /// </summary>
    public static bool IsGunLocked(int index){
        int gun=index%7;  //0 to 6 
        int group=index-gun;
        switch(gun)
        {
            case 0:
                return false;
            case 1:
                return gunLevel[0+group] < 4;
            case 2:
                return gunLevel[1+group] < 4;
            case 3:
                return gunLevel[2+group] < 4;
            case 4:
                return gunLevel[1+group] < 4;
            case 5:
                return gunLevel[4+group] < 4;
            case 6:
                return gunLevel[3+group] < 4 && gunLevel[5+group] < 4;
            default:
                return true;
        }
    }

    /// <summary>
    /// Every gun gets the same cap of 6, and index is ignored.
    /// </summary>
    public static int gunMaxLevel(int index)
    {
        return 6;
    }

    public static int gunUpgradeCost(int index,int level)
    {
        // Reads the property row for level+1, so passing the current level gives the price of the
        // next upgrade.
        WeaponProperty prop = BaseGameData.INSTANCE().weapon.property(index, level+ 1);
        return prop.price;
    }

    public static void upgradeGun(int index)
    {
        // Saves every gun afterwards through Update.
        gunLevel[index] = gunLevel[index] + 1;
        
        Update();
    }

    public static float gunFireRate()
    {
        int level = gunLevel[RuntimeProfile.currentGunID];
        WeaponProperty prop=currentWeapon.getProperty(level);

        // Equip slot 4 multiplies the fire-rate value by 0.8.
        if(RuntimeProfile.IsEquip(4))
        {
            return prop.fRate * 0.8f;
        }

        return prop.fRate;
    }

    public static float gunFireRateInGame()
    {
        int level = gunLevel[RuntimeProfile.currentGunID];
        WeaponProperty prop =currentWeapon.getProperty(level);

        // TalosInferno's rate is multiplied by 10 in game, matching its tenfold damage in
        // gunDamageInGame.
        if(RuntimeProfile.currentGunID==(int)GunType.TalosInferno)
        {
            return prop.fRate*10;
        }

        if (RuntimeProfile.IsEquip(4))
        {
            return prop.fRate * 0.8f;
        }

        return prop.fRate;
    }

    public static bool gunBingo()
    {
        int level = gunLevel[RuntimeProfile.currentGunID];
        WeaponProperty prop = currentWeapon.getProperty(level);

        // bingo is a chance per ten thousand, and equip 7 doubles it. Example: bingo 500 gives
        // 0.05, or 0.1 with equip 7.
        float buck=prop.bingo;

        if(RuntimeProfile.IsEquip(7))
        {
            buck *= 2;
        }

        float bingo = buck / 10000;
        
        return UnityEngine.Random.Range(0f, 1f) <= bingo;
    }

    /// <summary>
    /// Ammo used per shot by the current gun: 2, 6 or 3 for the listed types, otherwise 1.
    /// </summary>
    public static int GunBulletOneShot()
    {
        switch ((GunType)RuntimeProfile.currentGunID)
        {
            case GunType.TalosElectra:
                return 2;
            case GunType.EvoQuake:
                return 6;
            case GunType.TalosSprite:
                return 3;
            default:
                return 1;
        }
    }

    public static float gunReloadTime()
    {
        int level = gunLevel[RuntimeProfile.currentGunID];
        WeaponProperty prop = currentWeapon.getProperty(level);

        // Divides the stored reloadTime by 1000.
        return prop.reloadTime/1000;
    }

    public static int gunClipMaxBullet
    {
        get
        {
            int level = gunLevel[RuntimeProfile.currentGunID];
            WeaponProperty prop = currentWeapon.getProperty(level);

            return prop.clipNum;
        }
    }

    public static int gunClipBullet
    {
        get
        {
            return gunsClipBullet[RuntimeProfile.currentGunID];
        }
        set
        {
            gunsClipBullet[RuntimeProfile.currentGunID] = value;
        }
    }

    public static float gunAccur()
    {
        int level = gunLevel[RuntimeProfile.currentGunID];
        WeaponProperty prop = currentWeapon.getProperty(level);

        // A higher acc gives a smaller result. For example, acc 30 gives 10 and acc 50 gives 0.
        return (50 - prop.acc) / 2f;
    }

    public static int gunBullet
    {
        get
        {
            return gunsBullet[RuntimeProfile.currentGunID];
        }
        set
        {
            gunsBullet[RuntimeProfile.currentGunID] = value;
        }
    }

    public static int totalBullet(int index)
    {
        return gunsBullet[index];
    }

    public static void addBullet(int index, int num)
    {
        gunsBullet[index] = gunsBullet[index] + num;
        Update(index);
    }

    public static int[] gunBulletPrice()
    {
        int level = gunLevel[RuntimeProfile.currentGunID];
        WeaponProperty prop = currentWeapon.getProperty(level);
        // Element 0 is the price and element 1 the number of bullets bought for it.
        return new int[2]{ prop.bulletPrice,prop.bulletNum};
    }

    /// <summary>
    /// Fills the clips of both equipped guns by switching currentGunID in turn, because gunReload
    /// only acts on the current gun. The saved ID is restored before the top bar is refreshed.
    /// </summary>
    public static void GunReloadOnBegin()
    {
        int currentGun = RuntimeProfile.currentGunID;
        if (Profile.primitive_weapon != -1)
        {
            RuntimeProfile.currentGunID = Profile.primitive_weapon;
            GunData.gunReload();
        }
        if (Profile.secondary_weapon != -1)
        {
            RuntimeProfile.currentGunID = Profile.secondary_weapon;
            GunData.gunReload();
        }
        RuntimeProfile.currentGunID = currentGun;
        SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.RefreshGunBullet();
    }

    public static void gunReload()
    {
        // With equip 2 the clip is filled to capacity without drawing on reserve.
        if(RuntimeProfile.IsEquip(2))
        {
            gunsClipBullet[RuntimeProfile.currentGunID] = gunClipMaxBullet;
            return;
        }

        int fromMax = gunsBullet[RuntimeProfile.currentGunID];
        int clipSpace = gunClipMaxBullet - gunsClipBullet[RuntimeProfile.currentGunID];
        int loaded = 0;
        // Loads the smaller of reserve and free clip space. Example: reserve 12 with a clip at 25
        // of 30 loads 5, leaving 7 in reserve.
        if (fromMax <= clipSpace)
        {
            loaded = fromMax;
        }
        else
        {
            loaded = clipSpace;
        }
        gunsBullet[RuntimeProfile.currentGunID] -= loaded;
        gunsClipBullet[RuntimeProfile.currentGunID] += loaded;

        SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.RefreshGunBullet();
    }

    public static float gunDamage()
    {
        int level = gunLevel[RuntimeProfile.currentGunID];
        WeaponProperty prop = currentWeapon.getProperty(level);

        float buck = 1f;
        // Adds luckDmgAdd percent when either slot holds the current weapon's luckWeapon index,
        // and equip 3 adds another 50%. Example: dmg 100 with luckDmgAdd 20 and both bonuses gives
        // 100 × 1.7 = 170.
        if (Profile.primitive_weapon == currentWeapon.luckWeapon || Profile.secondary_weapon == currentWeapon.luckWeapon)
        {
            buck += currentWeapon.luckDmgAdd/100f;
        }

        if(RuntimeProfile.IsEquip(3))
        {
            buck += 0.5f;
        }

        return prop.dmg * buck;
    }

    public static float gunDamageInGame()
    {
        float power=gunDamage();
        if(RuntimeProfile.currentGunID==(int)GunType.TalosInferno)
        {
            power*=10;
        }
        return power;
    }

    public static bool CanShowbulletLine()
    {
        switch ((GunType)RuntimeProfile.currentGunID)
        {
            case GunType.EvoTremor:
            case GunType.EvoNova:
                return false;
            default:
                return true;
        }
    }

    public static void UnloadBullet()
    {

        // Under equip 2 clip ammo was never taken from reserve, so it is zeroed rather than
        // returned.
        if(RuntimeProfile.IsEquip(2))
        {
            if (Profile.primitive_weapon >= 0)
            {
                gunsClipBullet[Profile.primitive_weapon] = 0;
            }
            if (Profile.secondary_weapon >= 0)
            {
                gunsClipBullet[Profile.secondary_weapon] = 0;
            }
            return;
        }

        // Otherwise each equipped gun's clip ammo is added back to its reserve, and that reserve
        // is saved.
        if (Profile.primitive_weapon>=0)
        {
            gunsBullet[Profile.primitive_weapon] += gunsClipBullet[Profile.primitive_weapon];
            gunsClipBullet[Profile.primitive_weapon] = 0;
            PlayerPrefs.SetInt("gunBullet" + Profile.primitive_weapon, gunsBullet[Profile.primitive_weapon]);
        }   

        if (Profile.secondary_weapon >= 0)
        {
            gunsBullet[Profile.secondary_weapon] += gunsClipBullet[Profile.secondary_weapon];
            gunsClipBullet[Profile.secondary_weapon] = 0;
            PlayerPrefs.SetInt("gunBullet" + Profile.secondary_weapon, gunsBullet[Profile.secondary_weapon]);
        }
    }

    /// <summary>
    /// Returns 1 for the two grenade types and 0 for all others, the same split as
    /// CanShowbulletLine and GetDamageType.
    /// </summary>
    public static int gunDamageType()
    {
        switch ((GunType)RuntimeProfile.currentGunID)
        {
            case GunType.EvoTremor:
            case GunType.EvoNova:
                return 1;
            default:
                return 0;
        }
    }



    /// <summary>
    /// Makes the same roll as gunBingo but without the equip 7 doubling.
    /// </summary>
    public static bool IsCrit()
    {
        int level = gunLevel[RuntimeProfile.currentGunID];
        WeaponProperty prop = currentWeapon.getProperty(level);
        if (UnityEngine.Random.Range(0f, 1f) <= prop.bingo/10000f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Toggles between the two profile slots. An ID matching neither slot is left unchanged.
    /// </summary>
    public static void SwitchGun()
    {
        if (RuntimeProfile.currentGunID == Profile.primitive_weapon)
        {
            RuntimeProfile.currentGunID = Profile.secondary_weapon;
            return;
        }
        if (RuntimeProfile.currentGunID == Profile.secondary_weapon)
        {
            RuntimeProfile.currentGunID = Profile.primitive_weapon;
        }
    }

    public static DamageType GetDamageType()
    {
        switch ((GunType)RuntimeProfile.currentGunID)
        {
            case GunType.EvoTremor:
            case GunType.EvoNova:
                return DamageType.GrenadeShoot;
            case GunType.TalosInferno:
                return DamageType.FireShoot;
            default:
                return DamageType.BulletShoot;
        }
    }


    public static void SaveCurrentGunBullet(){
        // Saves reserve plus clip as the reserve value, so clip ammo is counted again on the next
        // Load. The arrays in memory are not changed.
        PlayerPrefs.SetInt("gunBullet" + RuntimeProfile.currentGunID, gunBullet+gunClipBullet);
    }

}
