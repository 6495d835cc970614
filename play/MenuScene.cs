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
		UserEnableDialog dialog = Add<UserEnableDialog>("UserEnableDialog", menu, typeof(BoxCollider));
		dialog.background = new Texture2D(512, 400); // blank art, at a size that puts the buttons on the screen
		dialog.acceptUp = dialog.acceptDown = dialog.noUp = dialog.noDown = new Texture2D(160, 60);
		dialog.collider.enabled = false; // shown only when asked
		Add<MessageBox>("MessageBox", null);
		Add<FreshRewardMessageBox>("FreshRewardMessageBox", null);
		TutorialController tutorial = Add<TutorialController>("TutorialController", null);
		for (int i = 0; i < 22; i++) Add<HelpItem>("step" + i, tutorial).gameObject.SetActive(false); // the steps HelpItem.Click knows
		HelpController help = Add<HelpController>("HelpController", null);
		foreach (HelpType type in System.Enum.GetValues(typeof(HelpType))) Add<HelpItem>(type.ToString(), help).gameObject.SetActive(false);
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
		FreshRewardMessageBox fresh = Object.FindObjectOfType<FreshRewardMessageBox>();
		fresh.panelTweener = Tween<TweenUIPanel>(fresh, "FadeEnd");
		TopbarMenu topbar = menu.topbar; // its counting tweens run on its labels
		Wire(topbar.cashTweener = topbar.cashLabel.gameObject.AddComponent<TweenLabelNumber>(), topbar, "AnimEnd");
		Wire(topbar.goldTweener = topbar.goldLabel.gameObject.AddComponent<TweenLabelNumber>(), topbar, "AnimEnd");
		TutorialController tutorial = Object.FindObjectOfType<TutorialController>();
		tutorial.items = tutorial.GetComponentsInChildren<HelpItem>(true);
		HelpController help = Object.FindObjectOfType<HelpController>();
		help.items = help.GetComponentsInChildren<HelpItem>(true);
		foreach (HelpTipBox tip in Object.FindObjectsOfType<HelpTipBox>()) Label(tip.tipObj); // the tip's text
		foreach (HelpItem item in tutorial.items) Label(item.tip.tipObj);
		foreach (HelpItem item in help.items) Label(item.tip.tipObj);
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
