/*
 * Both buttons block touch, target the shop and hide the first-purchase pop-up, whose hide end
 * opens the shop.
 */
using UnityEngine;

public class FirstPurchaseMenuController : MonoBehaviour {
	public void ShopClick() {
		Menu.SetTouchable(false);
		Menu.targetMenu = Menu.SHOP;
		Menu.INSTANCE.firstPurchaseMenu.Hide();
	}

	public void OkClick() {
		Menu.SetTouchable(false);
		Menu.targetMenu = Menu.SHOP;
		Menu.INSTANCE.firstPurchaseMenu.Hide();
	}
}
