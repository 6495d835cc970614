// The _menu scene: Menu with its menus (each controller on its menu's object, where SendMessage reaches it), the top
// bar, the message boxes, tutorial and help, and the SDK controllers that keep themselves across scenes.
// Each part of the menu is built (objects and same-object components, before the blank fill) and wired (editor-set
// tween callbacks and items, after the fill) in its own file.
using UnityEngine;

public static partial class Scenes
{
	static void BuildMenu()
	{
		Keep<AdSettingController>(); Keep<AlmeliaAdController>(); Keep<BannerAdController>(); Keep<ChartboostController>();
		Keep<ApplovinController>(); Keep<AdxController>(); Keep<GAController>(); Keep<GiftController>(); Keep<VungleController>();
		Add<AudioManager>("AudioManager", null);

		Menu menu = Add<Menu>("Menu", null);
		Add<MenuFlash>("flash", menu, typeof(UISprite));
		Add<UserEnableDialog>("UserEnableDialog", menu, typeof(BoxCollider));
		Add<MessageBox>("MessageBox", null);
		Add<FreshRewardMessageBox>("FreshRewardMessageBox", null);
		Add<TutorialController>("TutorialController", null);
		Add<HelpController>("HelpController", null);
		Add<TopbarMenu>("TopbarMenu", menu, typeof(TopbarController));
		BuildFirstpage(menu);
		BuildLoadout(menu);
		BuildShop(menu);
	}

	static void WireMenu()
	{
		Menu menu = Object.FindObjectOfType<Menu>();
		MessageBox box = Object.FindObjectOfType<MessageBox>();
		Wire(box.panelTweener, box, "FadeEnd");
		WireFirstpage(menu);
		WireLoadout(menu);
		WireShop(menu);
	}

	/// <summary>The first page and the mission globe (play/MenuFirstpage.cs).</summary>
	static partial void BuildFirstpage(Menu menu);
	static partial void WireFirstpage(Menu menu);
	/// <summary>Ready, weapons and mercenaries (play/MenuLoadout.cs).</summary>
	static partial void BuildLoadout(Menu menu);
	static partial void WireLoadout(Menu menu);
	/// <summary>Shop, first purchase, daily bonus and tasks, slot, more, settings, help (play/MenuShop.cs).</summary>
	static partial void BuildShop(Menu menu);
	static partial void WireShop(Menu menu);

	/// <summary>An SDK controller of the first scene: it keeps itself with DontDestroyOnLoad, so it is made once.</summary>
	static void Keep<T>() where T : MonoBehaviour
	{
		if (Object.FindObjectOfType<T>() == null) Add<T>(typeof(T).Name, null);
	}
}
