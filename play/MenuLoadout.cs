// _menu: the Ready screen, the weapons menu and the mercenaries menu.
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildLoadout(Menu menu)
	{
		Add<ReadyMenu>("ReadyMenu", menu, typeof(ReadyMenuController));
		Add<WeaponMenu>("WeaponMenu", menu, typeof(WeaponMenuController));
		Add<MercenaryMenu>("MercenaryMenu", menu, typeof(MercenaryMenuController));
	}

	static partial void WireLoadout(Menu menu)
	{
		ReadyMenu ready = menu.readyMenu;
		Wire(ready.panelTweener, ready, "FadeEnd");
		ready.contentTweeners = new UITweener[] { Tween<TweenPosition>(ready, "BackFadeEnd") };
	}
}
