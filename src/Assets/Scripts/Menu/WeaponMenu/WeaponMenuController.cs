/*
 * Handles the back and buy buttons of the weapon menu.
 */
using UnityEngine;

public class WeaponMenuController : MonoBehaviour
{
	public void BackClick()
	{
		AudioManager.INSTANCE.Play("back");
		
		Menu.SetTouchable(false);
		// Goes back to the ready screen only when the menu was opened from it, clearing the flag
		// so later visits return to the first page.
		if (Constants.WEAPONMENU_FROM_READY)
		{
			Menu.targetMenu = Menu.READY;
			Constants.WEAPONMENU_FROM_READY = false;
		}
		else
		{
			Menu.targetMenu = Menu.FIRSTPAGE;
		}
		
		Menu.INSTANCE.weaponMenu.Hide();
		HelpController.SetShown(HelpType.WeaponBack);
		HelpController.Hide(HelpType.WeaponBack);
	}
	
	public void BuyClick()
	{
		int curIndex = Constants.WEAPONMENU_SELECTED[Constants.WEAPONMENU_SELECTED_TYPE];
		int curLevel = GunData.gunLevel[curIndex];
		int gunPrice = GunData.gunUpgradeCost(curIndex, curLevel);
		// Cash equal to the price is enough. The first message box argument is -1 when cash is
		// short, 0 for a purchase at level 0 or below, and 1 for an upgrade.
		if (gunPrice > Profile.cash)
		{
			MessageBox.INSTANCE.Show(-1, 0, gunPrice, curIndex);
			HelpController.Hide();
		}
		else
		{
			if (curLevel <= 0)
			{
				MessageBox.INSTANCE.Show(0, 0, gunPrice, curIndex);
				HelpController.SetShown(HelpType.WeaponBuy);
				HelpController.Hide(HelpType.WeaponBuy);
			}
			else
			{
				MessageBox.INSTANCE.Show(1, 0, gunPrice, curIndex);
				HelpController.SetShown(HelpType.WeaponUpgrade);
				HelpController.Hide(HelpType.WeaponUpgrade);
			}
		}
	}
}
