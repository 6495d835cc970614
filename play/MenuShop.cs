// _menu: the shop, first purchase, daily bonus, daily tasks, slot machine and the More menu.
// The menus start hidden (each Show activates its own object). Their cards are built under their pages, where the
// menus' Awake finds them by type; tween fields get their own tweens in the wiring, after the blank fill.
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildShop(Menu menu)
	{
		ShopMenu shop = Add<ShopMenu>("ShopMenu", menu, typeof(ShopMenuController));
		for (int i = 0; i < 22; i++) // the cards by ShopItemType, on the pages ShopMenu.isTabChecked groups them in
		{
			// Pages hold four cards each, so cards 0-7 fill item0/item1, 8-13 fill
			// package0/package1 and 14-21 fill bank0/bank1; card 12, for example, lands on
			// "package1".
			string page = i < 8 ? "item" + i / 4 : i < 14 ? "package" + (i - 8) / 4 : "bank" + (i - 14) / 4;
			// The first card of a page creates the page and later cards reuse it, so the cards of
			// one page must stay consecutive.
			Transform p = shop.transform.Find(page) ?? Add<ShopMenuItemController>(page, shop).transform;
			// The card class must follow the same ranges as the page name, or an item card ends up
			// on a package or bank page.
			ShopMenuItemAbs card = i < 8 ? (ShopMenuItemAbs)Add<ShopMenuItemItem>("card" + i, p) : i < 14 ? Add<ShopMenuItemPackage>("card" + i, p) : Add<ShopMenuBankItem>("card" + i, p);
			card.type = (ShopItemType)i;
		}
		MoreMenu more = Add<MoreMenu>("MoreMenu", menu, typeof(MoreMenuController));
		more.achi = Add<MoreMenuAchieve>("achieve", more);
		for (int i = 0; i < 18; i++) // the achievements on the four pages MoreMenuAchieve.GetTab gives
		{
			// The achievement pages split 5, 5, 4 and 4: 0-4 go on page0, 5-9 on page1, 10-13 on
			// page2 and 14-17 on page3.
			string page = "page" + (i < 5 ? 0 : i < 10 ? 1 : i < 14 ? 2 : 3);
			Transform p = more.achi.transform.Find(page) ?? Add<MoreMenuAchieveItemController>(page, more.achi).transform;
			Add<MoreMenuAchievementItem>("achievement" + i, p).achieveType = (Achievement)i;
		}
		FirstPurchaseMenu first = Add<FirstPurchaseMenu>("FirstPurchaseMenu", menu, typeof(FirstPurchaseMenuController));
		DailyTaskMenu task = Add<DailyTaskMenu>("DailyTaskMenu", menu, typeof(DailyTaskMenuController));
		for (int i = 0; i < 10; i++) Add<DailyTaskItem>("task" + i, task).type = (DailyTaskType)i;
		SlotMenu slot = Add<SlotMenu>("SlotMenu", menu, typeof(SlotMenuController));
		// each machine's wheel, as the inspector sets it: the reward and its weight; item 3 is the one every 23-32 spins land on
		SlotItemType[] types = { SlotItemType.CASH, SlotItemType.GRENADE, SlotItemType.BLOODBOX, SlotItemType.GOLD, SlotItemType.NORELOAD, SlotItemType.ARMOR, SlotItemType.INFINITY, SlotItemType.BIGWIN };
		// One row per machine, with column i belonging to types[i]. Machine 1 pays more per item,
		// and BIGWIN carries no count.
		int[][] nums = { new[] { 500, 1, 1, 5, 1, 1, 1, 0 }, new[] { 3000, 2, 2, 20, 2, 2, 2, 0 } };
		// The weights are shared by both machines and sum to 100, so each weight reads as a
		// percentage; BIGWIN comes up about once in 100 spins.
		int[] weights = { 40, 15, 15, 5, 8, 8, 8, 1 };
		for (int m = 0; m < 2; m++)
		{
			SlotMenuItemController machine = Add<SlotMenuItemController>("machine" + m, slot);
			machine.SpinType = m;
			for (int i = 0; i < types.Length; i++)
			{
				SlotMenuItem item = Add<SlotMenuItem>("item" + i, machine);
				item.type = types[i]; item.num = nums[m][i]; item.weight = weights[i];
			}
		}
		DailyBonusMenu bonus = Add<DailyBonusMenu>("DailyBonusMenu", menu, typeof(DailyBonusController));
		for (int i = 0; i < 5; i++) Add<DailyBonusItem>("day" + (i + 1), bonus);
		foreach (AbsMenu m in new AbsMenu[] { shop, more, task, slot, first, bonus }) m.gameObject.SetActive(false);
	}

	static partial void WireShop(Menu menu)
	{
		ShopMenu shop = menu.shopMenu;
		shop.panelTweener = Add<TweenUIPanel>("panelTweener", shop);
		shop.buttons.contentTweeners = new UITweener[] { Tween<TweenPosition>(shop.buttons, "FadeEnd") };
		// WireShop runs after BuildShop. Page looks its child up by name, so these names must
		// match the pages built there.
		shop.itemControllers = new[] { Page(shop, "item0"), Page(shop, "item1") };
		shop.packageControllers = new[] { Page(shop, "package0"), Page(shop, "package1") };
		shop.bankControllers = new[] { Page(shop, "bank0"), Page(shop, "bank1") };
		shop.info.panelTweeners = new[] { Add<TweenUIPanel>("items", shop.info), Add<TweenUIPanel>("packages", shop.info), Add<TweenUIPanel>("bank", shop.info) };

		MoreMenu more = menu.moreMenu;
		more.panelTweener = Tween<TweenUIPanel>(more, "FadeEnd");
		more.buttons.contentTweeners = new UITweener[] { Tween<TweenPosition>(more.buttons, "FadeEnd") };
		more.achi.panelTweener = Add<TweenUIPanel>("panelTweener", more.achi);
		// The true argument also finds inactive children, which is needed here because every menu
		// starts hidden.
		more.achi.controllers = more.achi.GetComponentsInChildren<MoreMenuAchieveItemController>(true);
		more.prof.panelTweener = Add<TweenUIPanel>("panelTweener", more.prof);
		more.prof.rateTweeners = new TweenLabelNumber[5]; // missions by grade
		for (int i = 0; i < 5; i++) more.prof.rateTweeners[i] = Add<TweenLabelNumber>("rate" + i, more.prof);

		FirstPurchaseMenu first = menu.firstPurchaseMenu;
		first.contentTweeners = new UITweener[] { Tween<TweenPosition>(first, "FadeEnd") };
		DailyTaskMenu task = menu.dailytaskMenu;
		task.contentTweeners = new UITweener[] { Tween<TweenPosition>(task, "FadeEnd") };
		DailyBonusMenu bonus = menu.dailyBonusMenu;
		bonus.contentTweeners = new UITweener[] { Tween<TweenPosition>(bonus, "FadeEnd") };
		bonus.items = bonus.GetComponentsInChildren<DailyBonusItem>(true);

		SlotMenu slot = menu.slotMenu;
		slot.contentTweeners = new UITweener[] { Tween<TweenPosition>(slot, "FadeEnd") };
		slot.controllers = slot.GetComponentsInChildren<SlotMenuItemController>(true);
		foreach (SlotMenuItemController machine in slot.controllers)
		{
			machine.items = machine.GetComponentsInChildren<SlotMenuItem>(true);
			machine.panelTweener = Tween<TweenUIPanel>(machine, "FadeEnd");
			machine.gotIcon = new UISprite[3]; // the rewards of a spin, three at most
			machine.gotLabel = new UILabel[3];
			// Icon i and label i show the same reward of a spin.
			for (int i = 0; i < 3; i++) { machine.gotIcon[i] = Add<UISprite>("gotIcon" + i, machine); machine.gotLabel[i] = Label(Obj("gotLabel" + i, machine)); }
		}
	}

	/// <summary>
	/// This throws if no child has that name, because Find returns null here.
	/// </summary>
	static ShopMenuItemController Page(ShopMenu shop, string name)
	{
		return shop.transform.Find(name).GetComponent<ShopMenuItemController>();
	}
}
