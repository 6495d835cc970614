// _menu: the Ready screen, the weapons menu and the mercenaries menu.
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildLoadout(Menu menu)
	{
		Add<ReadyMenu>("ReadyMenu", menu, typeof(ReadyMenuController));
		Add<WeaponMenu>("WeaponMenu", menu, typeof(WeaponMenuController));
		MercenaryMenu mercenary = Add<MercenaryMenu>("MercenaryMenu", menu, typeof(MercenaryMenuController));
		for (int i = 0; i < 4; i++) Add<MercenaryMenuItemController>("mercenary" + i, mercenary);
	}

	static partial void WireLoadout(Menu menu)
	{
		ReadyMenu ready = menu.readyMenu;
		Wire(ready.panelTweener, ready, "FadeEnd");
		ready.contentTweeners = new UITweener[] { Tween<TweenPosition>(ready, "BackFadeEnd") };
		MercenaryMenu mercenary = menu.mercenaryMenu;
		mercenary.itemControllers = mercenary.GetComponentsInChildren<MercenaryMenuItemController>(true);
		mercenary.contentTweeners = new UITweener[] { Tween<TweenPosition>(mercenary, "BackFadeEnd") };
	}
}
