/*
 * Top bar buttons: the more button opens the shop on tab 2, or switches an open shop to it, unless
 * the first-purchase or daily-bonus menu is showing; the free gold button opens the offerwall.
 */
using UnityEngine;

public class TopbarController : MonoBehaviour {
	public void MoreClick(){
		bool process = Menu.INSTANCE.firstPurchaseMenu.gameObject.activeInHierarchy || Menu.INSTANCE.dailyBonusMenu.gameObject.activeInHierarchy;
		if (process) {
			return;
		}
		
		int nowMenu = Menu.nowMenu;
		if (nowMenu == Menu.SHOP) {
			int type = Constants.SHOP_CHECKED_TYPE;
			// Already on tab 2 means there is nothing to switch.
			if (type != 2) {
				Menu.INSTANCE.shopMenu.SetCheckedType(2);
				Menu.INSTANCE.shopMenu.ShowItems(2, Constants.SHOP_CHECKED_INDEX[2], true);
			}
		}
		else {
			Menu.SetTouchable(false);
			Menu.targetMenu = Menu.SHOP;
			Constants.SHOP_CHECKED_TYPE = 2;
			Menu.INSTANCE.GetMenu(nowMenu).Hide();
		}
	}
	
	public void FreegoldClick(){
		AudioManager.INSTANCE.Play("blue_btn");
		AlmeliaAdController.ShowOfferwall();
	}
}
