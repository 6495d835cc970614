// _menu: the first page and the mission globe.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the first page and the mission globe in two passes. BuildFirstpage, before the blank
	/// fill, makes the objects: the first page with its controller on the same object, a settings
	/// item per SettingType, the touchpad, and the mission menu's corners, info and one point per
	/// stage position. WireFirstpage, after the fill, gathers those items and points into the
	/// arrays their controllers read, hooks their fades to FadeEnd and gives each point its three
	/// circle sprites.
	/// </summary>
	static partial void BuildFirstpage(Menu menu)
	{
		FirstpageMenu first = Add<FirstpageMenu>("FirstpageMenu", menu, typeof(FirstpageMenuController));
		FirstpageSettingsController settings = Add<FirstpageSettingsController>("settings", first);
		// Walks every SettingType value, so the number of items follows the enum and each item
		// keeps its own type.
		foreach (SettingType type in System.Enum.GetValues(typeof(SettingType)))
		{
			FirstpageSettingsItem item = Add<FirstpageSettingsItem>(type.ToString(), settings);
			item.settingType = type;
			Add<UISprite>("BgSprite", item);
			Add<UISprite>("IconSprite", item);
		}
		Add<MenuCommonTouchpad>("touchpad", menu);

		MissionMenu mission = Add<MissionMenu>("MissionMenu", menu);
		MissionMenuCorners corners = Add<MissionMenuCorners>("corners", mission);
		TweenPosition corner = Add<TweenPosition>("corner", corners);
		corner.to = new Vector3(100, 0, 0); // out at the side when shown, back in the middle when hidden
		Wire(corner, corners, "FadeEnd");
		Add<MissionMenuInfo>("info", mission, typeof(UIPanel), typeof(TweenScale));
		MissionMenuPointController points = Add<MissionMenuPointController>("points", mission);
		// One point per positionInfo entry, named and indexed by its place: entry 2 becomes
		// "point2" with index 2.
		for (int i = 0; i < StageDataManager.positionInfo.Length; i++) Add<MissionMenuPointNew>("point" + i, points).index = i;
	}

	static partial void WireFirstpage(Menu menu)
	{
		FirstpageMenu first = menu.firstpageMenu;
		// Passing true also collects items whose objects are inactive.
		first.settingController.settingItems = first.settingController.GetComponentsInChildren<FirstpageSettingsItem>(true);
		first.buttons.tweeners = new UITweener[] { Tween<TweenPosition>(first.buttons, "FadeEnd") };
		first.acceptBtnTweener.gameObject.AddComponent<BoxCollider>().enabled = false; // shown when a mission is chosen

		MissionMenu mission = menu.missionMenu;
		// the fades on the corners' and the info's own objects, where their Awake finds them
		mission.corners.gameObject.AddComponent<TweenUIPanel>();
		Wire(mission.info.gameObject.AddComponent<TweenUIPanel>(), mission.info, "FadeEnd");
		Wire(mission.points.panelTweener, mission.points, "FadeEnd");
		mission.points.points = mission.points.GetComponentsInChildren<MissionMenuPointNew>(true);
		foreach (MissionMenuPointNew p in mission.points.points)
			p.circles = new UISprite[] { Add<UISprite>("circle0", p), Add<UISprite>("circle1", p), Add<UISprite>("circle2", p) };
	}
}
