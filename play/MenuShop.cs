// _menu: the shop, first purchase, daily bonus, daily tasks, slot machine and the More menu.
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildShop(Menu menu)
	{
		Add<ShopMenu>("ShopMenu", menu, typeof(ShopMenuController));
		Add<MoreMenu>("MoreMenu", menu, typeof(MoreMenuController));
		Add<FirstPurchaseMenu>("FirstPurchaseMenu", menu, typeof(FirstPurchaseMenuController));
		Add<DailyTaskMenu>("DailyTaskMenu", menu, typeof(DailyTaskMenuController));
		Add<SlotMenu>("SlotMenu", menu, typeof(SlotMenuController));
		Add<DailyBonusMenu>("DailyBonusMenu", menu, typeof(DailyBonusController));
	}

	static partial void WireShop(Menu menu)
	{
	}
}
