/*
 * Button handlers for the mercenary screen. Back and Shop set Menu.targetMenu, turn touch off and
 * hide the mercenary menu, so Menu's hide-end callback opens the target. BuyClick reads the price
 * for the selected mercenary's current level and opens a MessageBox prompt chosen by funds and
 * ownership.
 */
using UnityEngine;

public class MercenaryMenuController : MonoBehaviour {
	
	
	public void BackClick(){
		AudioManager.INSTANCE.Play ("back");
		Menu.SetTouchable (false);
		Menu.targetMenu = Menu.FIRSTPAGE;
		Menu.INSTANCE.mercenaryMenu.Hide ();
	}
	
	public void ShopClick(){
		Menu.SetTouchable (false);
		Menu.targetMenu = Menu.SHOP;
		Menu.INSTANCE.mercenaryMenu.Hide ();
	}
	
	public void BuyClick(){
		int mercenary = Constants.MERCENARY_CHECKED_INDEX;
		int current = Profile.mercenary_level [mercenary];
		int currency = 0;
		CMercenaryProperty property = BaseGameData.INSTANCE().mercenary.property(mercenary, current);
		int price = BaseGameData.INSTANCE().mercenary.price(mercenary, current);
		
		// With currency at 0, the price is checked against Profile.cash.
		if ((currency == 0 && Profile.cash < price) || (currency == 1 && Profile.gold < price)) {
			MessageBox.INSTANCE.Show(MessageBox.TAG_NOT_ENOUGH_MONEY, currency, price, mercenary);
		} else if (current <= 0) {
			MessageBox.INSTANCE.Show(MessageBox.TAG_BUY_MERCENARY, currency, price, mercenary);
		} else {
			MessageBox.INSTANCE.Show(MessageBox.TAG_UPGRADE_MERCENARY, currency, price, mercenary);
		}
	}
}
