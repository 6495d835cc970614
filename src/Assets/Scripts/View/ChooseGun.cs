/*
 * Manages the gun models shown in game. SetUp moves each gun transform under the InGameRoot gun
 * picture node, hides it, and maps its GunType, parsed from its UniqueKey, to its index.
 * currentGunObject resolves RuntimeProfile.currentGunID through that map. ChangeGun hides the
 * current model, switches guns, then shows and equips whichever model the ID now selects.
 */
using UnityEngine;

using System.Collections.Generic;

public class ChooseGun : MonoBehaviour {

    public Transform[] gunTransforms;
    public GameObject[] objs;
    /// <summary>
    /// Maps a GunType to an index into objs and is filled by SetUp. Before SetUp, or for an
    /// unmapped ID, currentGunObject throws KeyNotFoundException.
    /// </summary>
    public Dictionary<GunType,int> dic=new Dictionary<GunType,int>();
    GunController _currentGun;
    int _length;

	void Awake () {


	}
	
	public void SetUp () {
        int length=gunTransforms.Length;
        _length = length;
        objs = new GameObject[ length];

        for (int i = 0; i < length; i++)
        {
            objs[i] = gunTransforms[i].gameObject;
            objs[i].transform.parent = SingletonMonoBehaviour<InGameRoot>.instance.gunPicNode.transform;
            objs[i].transform.localScale = Vector3.one;
            objs[i].SetActive(false);

            UniqueKey ikey = objs[i].GetComponent(typeof(UniqueKey)) as UniqueKey;


            objs[i].transform.localPosition = Vector3.zero;
            objs[i].transform.localRotation = Quaternion.identity;

            objs[i].transform.localScale = Vector3.one * 10;
      
            // Enum.Parse throws if the key is not a GunType name. When a GunType repeats, the last
            // index is kept.
            GunType gunType = ((GunType)System.Enum.Parse (typeof(GunType), ikey.key));
            if (!dic.ContainsKey(gunType))
            {
                dic.Add(gunType, i);
            }
            else {

                dic[gunType]=i;
            }
        }

        currentGunObject.SetActive(true);
     currentGun.ChangeState(GunState.STATE_UNEQUIP);
     currentGun.animation.Play("unequip");
     // Setting normalizedTime to 1 moves the unequip animation to its end, so the gun starts in
     // its unequipped pose.
     currentGun.animation["unequip"].normalizedTime = 1;
     currentGun.gunJump.ResetRotate();

	}



    public int Length {
        get { return _length; }
    }

    public GunController currentGun {
        get {
            // Each get reads the GunController again from the current object's root, which
            // replaces any value given to the setter.
            _currentGun = Helper.GetComponent(currentGunObject, "root", typeof(GunController)) as GunController;
            return _currentGun;
        }
        set { _currentGun = value; }
    }

    private GunController GetCurrentGun() {
        return Helper.GetComponent(currentGunObject, "root", typeof(GunController)) as GunController;
    }


	void Start () {
	
	}


    public GameObject currentGunObject
    {
        get
        {
            return objs[dic[(GunType)RuntimeProfile.currentGunID]];
        }
    }

    public void ChangeGun()
    {
        currentGunObject.SetActive(false);
        GunData.SwitchGun();
        SingletonMonoBehaviour<InGameRoot>.instance.aim.SetGunAim();

		// IDs of 6 or less set isPreEvoGun to true; for example, 6 gives true and 7 gives false.
		if( RuntimeProfile.currentGunID <= 6 )
			LanrinixProfile.isPreEvoGun = true;
		else
			LanrinixProfile.isPreEvoGun = false;

        SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.CheckBuyBulletDamp();
        Profile.UpdateWeapon();
        SingletonMonoBehaviour<InGameRoot>.instance.gunViewControler.transform.rotation = Quaternion.identity;

        // currentGunObject is read again here, so it uses whatever currentGunID holds after
        // SwitchGun.
        currentGunObject.SetActive(true);
        SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.resetOthers();
        SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.doEquip();
        SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.gunJump.ResetRotate();

        SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.SetGunCameraPositionAndRotqtion();


        SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.gunSmoke.Dismiss();

        SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.resetOthers();
    }


}
