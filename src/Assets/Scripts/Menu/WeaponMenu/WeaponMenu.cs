/*
 * Runs the weapon menu: one WeaponMenuItem per gun, two check boxes that switch between the Evo
 * and Talos lists, and one remembered selection per list in Constants.WEAPONMENU_SELECTED, indexed
 * by Constants.WEAPONMENU_SELECTED_TYPE. Each selection change is saved through
 * Profile.UpdateWeaponMenu and pushed to the info panel and item grid. Show and Hide play the
 * content tweeners forward or backward, and FadeEnd, run when they finish, tells from the first
 * tweener's factor which of the two just ended.
 */
using UnityEngine;

public class WeaponMenu : AbsMenu
{
	public UITweener[] contentTweeners;
	public WeaponMenuInfo info;
	
	public UISimpleCheckBox evoCheckBox;
	public UISimpleCheckBox talosCheckBox;
	
	public WeaponMenuButtons buttons;
	
	public WeaponMenuWeapons weapons;
	public WeaponMenuShow weaponShow;
	
	private WeaponMenuItem[] items;
	
	private void Awake()
	{
		evoCheckBox.checkDelegate += EvoCheck;
		talosCheckBox.checkDelegate += TalosCheck;
		
		// Items are stored by their gunType value, so each child item needs a distinct gunType
		// from 0 to the item count minus one; a larger value throws, and a repeated one leaves a
		// null slot that fails in the subscription loop below. Passing true includes inactive
		// children.
		WeaponMenuItem[] itemArray = GetComponentsInChildren<WeaponMenuItem>(true);
		items = new WeaponMenuItem[itemArray.Length];
		for (int i=0; i<itemArray.Length; ++i)
		{
			items[(int)itemArray[i].gunType] = itemArray[i];
		}
		for (int i=0; i<items.Length; ++i)
		{
			items[i].clickDelegate += ItemClick;
		}
	}
	
	public override void Show()
	{
		gameObject.SetActive(true);
		// Tweeners are rewound before playing forward so the slide-in starts from the beginning
		// each time.
		ResetFactor();
		info.Show();
		info.SetInfoEnable(true);
		
		buttons.ShowMainButtons();
		
		for (int i=0; i<contentTweeners.Length; ++i)
		{
			contentTweeners[i].Play(true);
		}
		// The saved list type picks the list; the WithoutSound variant applies the same switch as
		// a check box click without the click sound, while Show plays its own slide sound below.
		int type = Constants.WEAPONMENU_SELECTED_TYPE;
		if (type == (int)WeaponMenuType.EVO)
		{
			weapons.ShowEvo();
			EvoCheckWithoutSound();
			evoCheckBox.SetChecked(true);
			talosCheckBox.SetChecked(false);
		}
		else
		{
			weapons.ShowTalos();
			TalosCheckWithoutSound();			
			evoCheckBox.SetChecked(false);
			talosCheckBox.SetChecked(true);
		}
		// Every corner mark is cleared so that only the saved selection of the current list ends
		// up marked.
		RefreshAllItems();
		ReleaseAllItems();
		items[Constants.WEAPONMENU_SELECTED[type]].SetCheck();
		AudioManager.INSTANCE.Play("slide_in", Vector3.zero, 1f, 0.8f, false); 
	}
	
	public override void Hide()
	{
		// Everything plays backward here; the object is deactivated later in HideEnd, once FadeEnd
		// sees the tweeners have returned.
		info.Hide();
		buttons.Hide();
		for (int i=0; i<contentTweeners.Length; ++i)
		{
			contentTweeners[i].Play(false);
		}
		weapons.Hide();
		weaponShow.Hide();
		AudioManager.INSTANCE.Play("slide_in", Vector3.zero, 1f, 1f, false);
		HelpController.Hide();
	}
	
	public void ResetFactor()
	{
		info.ResetFactor();
		buttons.ResetFactor();
		for (int i=0; i<contentTweeners.Length; ++i)
		{
			contentTweeners[i].ResetStart();
			contentTweeners[i].ResetFactor();
		}
		weapons.ResetFactor();
	}
	
	private void EvoCheck()
	{
		AudioManager.INSTANCE.Play("slide_inner", Vector3.zero, 1f, 0.8f, false);
		
		evoCheckBox.SetChecked(true);
		talosCheckBox.SetChecked(false);
		int newtype = (int)WeaponMenuType.EVO;
		Constants.WEAPONMENU_SELECTED_TYPE = newtype;
		Profile.UpdateWeaponMenu();
		items[Constants.WEAPONMENU_SELECTED[newtype]].SetCheck();
		weapons.ShowEvo();
		info.Refresh();
	}
	
	private void EvoCheckWithoutSound()
	{
		evoCheckBox.SetChecked(true);
		talosCheckBox.SetChecked(false);
		int newtype = (int)WeaponMenuType.EVO;
		Constants.WEAPONMENU_SELECTED_TYPE = newtype;
		Profile.UpdateWeaponMenu();
		items[Constants.WEAPONMENU_SELECTED[newtype]].SetCheck();
		weapons.ShowEvo();
		info.Refresh();
	}
	
	public void TalosCheck()
	{
		AudioManager.INSTANCE.Play("slide_inner", Vector3.zero, 1f, 0.8f, false);
		
		evoCheckBox.SetChecked(false);
		talosCheckBox.SetChecked(true);
		int newtype = (int)WeaponMenuType.TALOS;
		Constants.WEAPONMENU_SELECTED_TYPE = newtype;
		Profile.UpdateWeaponMenu();
		items[Constants.WEAPONMENU_SELECTED[newtype]].SetCheck();
		weapons.ShowTalos();
		info.Refresh();
	}
	
	private void TalosCheckWithoutSound()
	{
		evoCheckBox.SetChecked(false);
		talosCheckBox.SetChecked(true);
		int newtype = (int)WeaponMenuType.TALOS;
		Constants.WEAPONMENU_SELECTED_TYPE = newtype;
		Profile.UpdateWeaponMenu();
		items[Constants.WEAPONMENU_SELECTED[newtype]].SetCheck();
		weapons.ShowTalos();
		info.Refresh();
	}
	
	/// <summary>
	/// Clicking the item already selected in the current list opens its detail view; clicking
	/// another clears all marks, stores the clicked index for the current list, saves it and marks
	/// the new item.
	/// </summary>
	private void ItemClick(GunType gunType)
	{	
		int gunIndex = (int)gunType;
		int curType = Constants.WEAPONMENU_SELECTED_TYPE;
		if (gunIndex == Constants.WEAPONMENU_SELECTED[curType])
		{
			ShowWeaponDetail(gunIndex);
		}
		else
		{
			ReleaseAllItems();
			Constants.WEAPONMENU_SELECTED[curType] = gunIndex;
			Profile.UpdateWeaponMenu();
			items[gunIndex].SetCheck();
			info.Refresh();
		}
	}
	
	public void ShowWeaponDetail(int gunIndex)
	{
		weaponShow.ShowGun(gunIndex);
		buttons.ShowInfoButtons();
		weapons.Hide();
		info.SetInfoEnable(false);
		
		// Marks the weapon-info help as seen and hides it before showing the weapon help.
		HelpController.SetShown(HelpType.WeaponInfo);
		HelpController.Hide(HelpType.WeaponInfo);
		HelpController.ShowWeaponHelp();
	}
	
	public void RefreshAllItems()
	{
		for (int i=0; i<items.Length; ++i)
		{
			items[i].Refresh();
		}
	}
	
	private void ReleaseAllItems()
	{
		for (int i=0; i<items.Length; ++i)
		{
			items[i].ReleaseCheck();
		}
	}
	
	/// <summary>
	/// Undoes ShowWeaponDetail, restoring the list that matches the saved type.
	/// </summary>
	public void InfoBackClick()
	{
		int type = Constants.WEAPONMENU_SELECTED_TYPE;
		if (type == (int)WeaponMenuType.EVO)
		{
			weapons.ShowEvo();
		}
		else
		{
			weapons.ShowTalos();
		}
		buttons.ShowMainButtons();
		info.SetInfoEnable(true);
		weaponShow.Hide();
	}
	
	/// <summary>
	/// A factor above 0.5 means the tweeners played forward and below 0.5 backward; exactly 0.5
	/// triggers neither. Only the first tweener is read, so contentTweeners must not be empty.
	/// </summary>
	public void FadeEnd()
	{
		float factor = contentTweeners[0].tweenFactor;
		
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
		if (showEndDelegate != null)
		{
			showEndDelegate();
		}
	}
	
	private void HideEnd()
	{
		if (hideEndDelegate != null)
		{
			hideEndDelegate();
		}
		gameObject.SetActive(false);
	}
	
	public void UpgradeGunEnd()
	{
		info.Refresh();
		for (int i=0; i<items.Length; ++i)
		{
			items[i].Refresh();
		}
		AudioManager.INSTANCE.Play("gun_upgrade");
		
		HelpController.ShowWeaponHelp();
		TutorialController.INSTANCE.Show();
		
		int type = Constants.WEAPONMENU_SELECTED_TYPE;
		int gun0 = Constants.WEAPONMENU_SELECTED[type];
		// Guns below 7 are labeled Evo and the rest Talos; the counterpart is the same slot in the
		// other list, e.g. gun 3 pairs with 10 and gun 9 with 2.
		int gun7 = (gun0 < 7) ? (gun0 + 7) : (gun0 - 7);
		int gun0Level = GunData.gunLevel[gun0];
		int gun7Level = GunData.gunLevel[gun7];
		string gun0String = ((gun0 < 7) ? "Evo " : "Talos ") + Constants.WEAPON_NAMES[gun0];
		string gun7String = ((gun7 < 7) ? "Evo " : "Talos ") + Constants.WEAPON_NAMES[gun7];

		// Events are recorded only when the selected gun's level is 1 or lower. If the
		// counterpart's level is above 0 the purchase is tagged lucky and the slot within its list
		// is sent, e.g. gun 9 sends 2.
		if (gun0Level <= 1)
		{
			System.Collections.Generic.Dictionary<string, string> gunDic = new System.Collections.Generic.Dictionary<string, string>();
			gunDic.Add("name", gun0String);
			CountlyController.recordEvent("buy_weapon", gunDic);
			
			if (gun7Level > 0)
			{
				GAController.recordEvent("Buy_Weapon", gun0String, "lucky");
				System.Collections.Generic.Dictionary<string, string> luckyGunDic = new System.Collections.Generic.Dictionary<string, string>();
				int gunIndex = (gun0 < 7) ? gun0 : (gun0 - 7);
				luckyGunDic.Add("index", gunIndex + string.Empty);
				CountlyController.recordEvent("lucky_weapon_new", luckyGunDic);
			}
			else
			{
				//GoogleAnalytics New Gun
				GAController.recordEvent("Buy_Weapon", gun0String, "normal");
			}
		}
	}
}
