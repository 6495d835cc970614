// _menu: the first page and the mission globe.
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildFirstpage(Menu menu)
	{
		Add<FirstpageMenu>("FirstpageMenu", menu, typeof(FirstpageMenuController));
		MissionMenu mission = Add<MissionMenu>("MissionMenu", menu);
		Add<MissionMenuCorners>("corners", mission, typeof(TweenUIPanel));
		Add<MissionMenuInfo>("info", mission, typeof(UIPanel), typeof(TweenScale), typeof(TweenUIPanel));
	}

	static partial void WireFirstpage(Menu menu)
	{
		FirstpageMenu first = menu.firstpageMenu;
		first.buttons.tweeners = new UITweener[] { Tween<TweenPosition>(first.buttons, "FadeEnd") };
		first.acceptBtnTweener.gameObject.AddComponent<BoxCollider>();
	}
}
