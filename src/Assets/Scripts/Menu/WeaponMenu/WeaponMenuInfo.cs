/*
 * Shows stats, ammo and action buttons for the gun selected in the weapon menu, read from
 * Constants.WEAPONMENU_SELECTED for the current list type. Refresh rebuilds all of it from
 * GunData, Profile and the base weapon table, and is called after each change, both by the menu
 * and by the click handlers here. The ammo, equip and unequip handlers change Profile or GunData
 * first and then refresh; the info button hands off to the menu's detail view. Show and Hide only
 * play the panel tween, and FadeEnd deactivates the object once it has faded out.
 */
using UnityEngine;

public class WeaponMenuInfo : MonoBehaviour
{
	private const string BuySpriteName = "text_buy";
	private const string UpgradeSpriteName = "text_upgrade";
	private const string LockSpriteName = "text_locked";
	private const string MaxSpriteName = "text_max";
	
	public TweenUIPanel panelTweener;
	
	public ScaleProperBar dmgBar;
	public ScaleProperBar accBar;
	public ScaleProperBar frateBar;
	public ScaleProperBar reloadBar;
	public ScaleProperBar critBar;
	
	/// <summary>
	/// Filled from the level-0 properties while the bars above use the current level, so the
	/// difference shows what upgrading added.
	/// </summary>
	public ScaleProperBar dmgBarBase;
	public ScaleProperBar accBarBase;
	public ScaleProperBar frateBarBase;
	public ScaleProperBar reloadBarBase;
	public ScaleProperBar critBarBase;
	
	public GameObject infoObj;
	public UILabel levelLabel;
	public UILabel gunAddLabel;
	public UILabel lockedLabel;
	public UILabel ammoLabel;
	public UILabel ammoCostLabel;
	public UISimpleButton infoButton;
	public UISimpleButton ammoButton;
	public UISimpleButton equipButton;
	public UISimpleButton unequipButton;
	public UISimpleButton buyButton;
	public UILabel costLabel;
	public UISprite buySprite;
	
	public WeaponMenuAmmoEffect ammoEffect;
	
	private void Awake()
	{
		infoButton.clickDelegate += InfoClick;
		ammoButton.clickDelegate += AmmoClick;
		equipButton.clickDelegate += EquipClick;
		unequipButton.clickDelegate += UnequipClick;
	}
	
	/// <summary>
	/// Rewinds the panel tween before fading in so each show starts from its start state.
	/// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		ResetFactor();
		panelTweener.Play(true);
	}
	
	public void Hide()
	{
		panelTweener.Play(false);
	}
	
	public void ResetFactor()
	{
		panelTweener.ResetStart();
		panelTweener.ResetFactor();
	}
	
	public void Refresh()
	{
		int gunIndex = Constants.WEAPONMENU_SELECTED[Constants.WEAPONMENU_SELECTED_TYPE];
		bool isGunLocked = GunData.IsGunLocked(gunIndex);
		int gunLevel = GunData.GetGunLevel(gunIndex);
		int gunMaxLevel = GunData.gunMaxLevel(gunIndex);
		// A level below 0 is clamped to 0 for the property lookup.
		WeaponProperty gunProp = BaseGameData.INSTANCE().weapon.property(gunIndex, Mathf.Max(0, gunLevel));
		// Each stat is scaled for its bar: damage 1850 maps to 1 and 10 to 0 through a 0.6 power
		// curve; accuracy 25 gives 0.5; fire rate value 190 gives 0.5, so smaller values fill
		// more; reload time 850 gives 1 and 2350 gives 0.5; crit 450 gives 0.5.
		float dmg = Mathf.Pow(gunProp.dmg - 10f, 0.6f) / Mathf.Pow(1840f, 0.6f);
		float acc= gunProp.acc / 50f;
		float frate = 95f / gunProp.fRate;
		float reload = (3850f - gunProp.reloadTime) / 3000f;
		float bingo = gunProp.bingo / 900f;
		
		WeaponProperty gunPropBase = BaseGameData.INSTANCE().weapon.property(gunIndex, 0);
		float dmgBase = Mathf.Pow(gunPropBase.dmg - 10f, 0.6f) / Mathf.Pow(1840f, 0.6f);
		float accBase = gunPropBase.acc / 50f;
		float frateBase = 95f / gunPropBase.fRate;
		float reloadBase = (3850f - gunPropBase.reloadTime) / 3000f;
		float bingoBase = gunPropBase.bingo / 900f;
		
		dmgBarBase.SetValue(dmgBase);
		accBarBase.SetValue(accBase);
		frateBarBase.SetValue(frateBase);
		reloadBarBase.SetValue(reloadBase);
		critBarBase.SetValue(bingoBase);

		dmgBar.SetValue(dmg);
		accBar.SetValue(acc);
		frateBar.SetValue(frate);
		reloadBar.SetValue(reload);
		critBar.SetValue(bingo);

		int totalBulletCount = GunData.totalBullet(gunIndex);
		int clipNum = gunProp.clipNum;
		int bulletPrice = gunProp.bulletPrice;
		
		// The ammo total splits into the loaded clip and a reserve: total 45 with clip size 30
		// shows 30/15, while total 20 shows 20/0.
		int clip = 0;
		int res = 0;
		if (totalBulletCount < clipNum)
		{
			clip = totalBulletCount;
			res = 0;
		}
		else
		{
			clip = clipNum;
			res = totalBulletCount - clipNum;
		}
		
		//default
		buySprite.alpha = 1.0f;
		costLabel.alpha = 1.0f;
		levelLabel.alpha = 1.0f;
		lockedLabel.alpha = 0f;
		buySprite.transform.localPosition = new Vector3(35f, -15f, 0f);
		
		// Four states follow: locked, not yet bought at level 0 or below, upgradable below the max
		// level, and max level; each sets which labels, buttons and sprite show over the defaults
		// above.
		if (isGunLocked)
		{
			infoObj.SetActive(false);
			lockedLabel.alpha = 0.6f;
			levelLabel.alpha = 0f;
			// Names the gun from GunData.NeedUnlock that must reach level 4 first.
			lockedLabel.text = "upgrade  " + GunData.NeedUnlock(gunIndex).ToLower() + "  to  lv.4  at first";
			ammoLabel.text = string.Empty;
			ammoButton.SetEnabled(false);
			ammoCostLabel.text = string.Empty;
			equipButton.gameObject.SetActive(true);
			unequipButton.gameObject.SetActive(false);
			equipButton.SetEnabled(false);
			buyButton.SetEnabled(false);
			buySprite.spriteName = LockSpriteName;
			buySprite.MakePixelPerfect();
			buySprite.transform.localPosition = new Vector3(35f, 0f, 0f);
			costLabel.alpha = 0f;
		}
		else
		{
			if (gunLevel <= 0)
			{
				infoObj.SetActive(false);
				levelLabel.text = string.Empty;
				ammoLabel.text = string.Empty;
				ammoButton.SetEnabled(false);
				ammoCostLabel.text = string.Empty;	
				ammoCostLabel.text = string.Empty;
				equipButton.gameObject.SetActive(true);
				unequipButton.gameObject.SetActive(false);
				equipButton.SetEnabled(false);
				buyButton.SetEnabled(true);
				buySprite.spriteName = BuySpriteName;
				buySprite.MakePixelPerfect();
				costLabel.text = GunData.gunUpgradeCost(gunIndex, gunLevel) + "C";
			}
			else if (gunLevel < gunMaxLevel)
			{
				infoObj.SetActive(true);
				levelLabel.text = gunLevel + string.Empty;
				ammoLabel.text = clip + "/" + res;
				ammoButton.SetEnabled(true);
				ammoCostLabel.text = bulletPrice + "C";	
				// An equipped gun gets the unequip button; otherwise equip shows, enabled only
				// when Profile.canEquip is true.
				if (Profile.isGunEquiped(gunIndex))
				{
					equipButton.gameObject.SetActive(false);
					unequipButton.gameObject.SetActive(true);
					unequipButton.SetEnabled(true);
				}
				else if (Profile.canEquip)
				{
					equipButton.gameObject.SetActive(true);
					unequipButton.gameObject.SetActive(false);
					equipButton.SetEnabled(true);
				}
				else
				{
					equipButton.gameObject.SetActive(true);
					unequipButton.gameObject.SetActive(false);
					equipButton.SetEnabled(false);
				}
				buyButton.SetEnabled(true);
				buySprite.spriteName = UpgradeSpriteName;
				buySprite.MakePixelPerfect();
				costLabel.text = GunData.gunUpgradeCost(gunIndex, gunLevel) + "C";
			}
			else
			{
				infoObj.SetActive(true);
				levelLabel.text = "max";
				ammoLabel.text = clip + "/" + res;
				ammoButton.SetEnabled(true);
				ammoCostLabel.text = bulletPrice + "C";	
				if (Profile.isGunEquiped(gunIndex))
				{
					equipButton.gameObject.SetActive(false);
					unequipButton.gameObject.SetActive(true);
					unequipButton.SetEnabled(true);
				}
				else if (Profile.canEquip)
				{
					equipButton.gameObject.SetActive(true);
					unequipButton.gameObject.SetActive(false);
					equipButton.SetEnabled(true);
				}
				else
				{
					equipButton.gameObject.SetActive(true);
					unequipButton.gameObject.SetActive(false);
					equipButton.SetEnabled(false);
				}
				// At max level nothing can be bought, the cost is emptied and the sprite moves up
				// into its place.
				buyButton.SetEnabled(false);
				buySprite.spriteName = MaxSpriteName;
				buySprite.MakePixelPerfect();
				buySprite.transform.localPosition = new Vector3(35f, 0f, 0f);
				costLabel.text = string.Empty;
			}
		}
		
		// Owned guns show the bonus for equipping the counterpart in the other list: an index
		// below TALOS_LASER pairs with index plus TALOS_LASER and is labeled talos, others with
		// index minus TALOS_LASER and labeled evo. The percentage is the selected gun's
		// luckDmgAdd.
		if (gunLevel > 0)
		{
			int gunIndex2 = gunIndex;
			string str = string.Empty;
			if (gunIndex2 < (int)GunType.TALOS_LASER)
			{
				gunIndex2 += (int)GunType.TALOS_LASER;
				str = "talos  ";
			}
			else
			{
				gunIndex2 -= (int)GunType.TALOS_LASER;
				str = "evo  ";
			}
			gunAddLabel.text = "equip  with  " + str + Constants.WEAPON_NAMES[gunIndex2].ToLower() + "  +" + BaseGameData.INSTANCE().weapon.weapons[gunIndex].luckDmgAdd + "%  damage";
		}
		else
		{
			gunAddLabel.text = string.Empty;
		}
	}

	public void SetInfoEnable(bool isEnabled)
	{
		infoButton.SetEnabled(isEnabled);
	}
	
	public void InfoClick()
	{
		int gunIndex = Constants.WEAPONMENU_SELECTED[Constants.WEAPONMENU_SELECTED_TYPE];
		Menu.INSTANCE.weaponMenu.ShowWeaponDetail(gunIndex);
	}
	
	/// <summary>
	/// Buys one batch of ammo at the current level's price. With too little cash a message box
	/// shows and nothing changes; otherwise the floating cost plays, cash drops, bulletNum bullets
	/// are added, and the panel and top bar money update. The ammo help is marked seen either way.
	/// </summary>
	public void AmmoClick()
	{
		int gunIndex = Constants.WEAPONMENU_SELECTED[Constants.WEAPONMENU_SELECTED_TYPE];
		int gunLevel = GunData.gunLevel[gunIndex];
		WeaponProperty prop = BaseGameData.INSTANCE().weapon.property(gunIndex, gunLevel);
		int bulletPrice = prop.bulletPrice;
		int bulletNum = prop.bulletNum;
		
		if (Profile.cash < bulletPrice)
		{
			MessageBox.INSTANCE.Show(MessageBox.TAG_NOT_ENOUGH_MONEY, 0, bulletPrice, 0);
		}
		else
		{
			ammoEffect.Show("-" + bulletPrice + "C");
			Profile.UpdateCash(-bulletPrice);
			GunData.addBullet(gunIndex, bulletNum);
			Refresh();
			Menu.INSTANCE.topbar.UpdateMoney();
		}
		
		HelpController.SetShown(HelpType.WeaponAmmo);
		HelpController.Hide(HelpType.WeaponAmmo);
		HelpController.ShowWeaponHelp();
	}
	
	/// <summary>
	/// An index below TALOS_LASER goes into the primary slot and any other into the secondary slot,
	/// overwriting it; then Profile.UpdateWeapon runs and the panel and item equip signs refresh.
	/// </summary>
	public void EquipClick()
	{	
		int gunType = Constants.WEAPONMENU_SELECTED_TYPE;
		int gunIndex = Constants.WEAPONMENU_SELECTED[gunType];
		if (gunIndex < (int)(GunType.TALOS_LASER))
		{
			Profile.primitive_weapon = gunIndex;
		}
		else
		{
			Profile.secondary_weapon = gunIndex;
		}
		Profile.UpdateWeapon();
		Refresh();
		Menu.INSTANCE.weaponMenu.RefreshAllItems();
		AudioManager.INSTANCE.Play("gun_equip");
		
		HelpController.SetShown(HelpType.WeaponEquip);
		HelpController.Hide(HelpType.WeaponEquip);
		HelpController.ShowWeaponHelp();
	}
	
	/// <summary>
	/// Clears the slot matching the current list type by setting it to -1.
	/// </summary>
	public void UnequipClick()
	{	
		int gunType = Constants.WEAPONMENU_SELECTED_TYPE;
		if (gunType == (int)WeaponMenuType.EVO)
		{
			Profile.primitive_weapon = -1;
		}
		else
		{
			Profile.secondary_weapon = -1;
		}
		Profile.UpdateWeapon();
		Refresh();
		Menu.INSTANCE.weaponMenu.RefreshAllItems();
		AudioManager.INSTANCE.Play("gun_unequip");
	}
	
	/// <summary>
	/// Reads the panel alpha: above 0.5 counts as shown, below 0.5 as hidden and deactivates the
	/// object; exactly 0.5 does nothing.
	/// </summary>
	public void FadeEnd()
	{
		float factor = panelTweener.alpha;
		
		if (factor > 0.5f)
		{
			ShowEnd();
		}
		else if (factor < 0.5f)
		{
			HideEnd();
		}
	}
	
	private void ShowEnd()
	{
	}
	
	private void HideEnd()
	{
		gameObject.SetActive(false);
	}
}
