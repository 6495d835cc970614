// _menu: the first page and the mission globe.
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildFirstpage(Menu menu)
	{
		FirstpageMenu first = Add<FirstpageMenu>("FirstpageMenu", menu, typeof(FirstpageMenuController));
		FirstpageSettingsController settings = Add<FirstpageSettingsController>("settings", first);
		foreach (SettingType type in System.Enum.GetValues(typeof(SettingType)))
		{
			FirstpageSettingsItem item = Add<FirstpageSettingsItem>(type.ToString(), settings);
			item.settingType = type;
			Add<UISprite>("BgSprite", item);
			Add<UISprite>("IconSprite", item);
		}
		MissionMenu mission = Add<MissionMenu>("MissionMenu", menu);
		Add<MissionMenuCorners>("corners", mission, typeof(TweenUIPanel));
		Add<MissionMenuInfo>("info", mission, typeof(UIPanel), typeof(TweenScale), typeof(TweenUIPanel));
	}

	static partial void WireFirstpage(Menu menu)
	{
		FirstpageMenu first = menu.firstpageMenu;
		first.settingController.settingItems = first.settingController.GetComponentsInChildren<FirstpageSettingsItem>(true);
		first.buttons.tweeners = new UITweener[] { Tween<TweenPosition>(first.buttons, "FadeEnd") };
		first.acceptBtnTweener.gameObject.AddComponent<BoxCollider>();
	}
}
