// The _game scene: InGameRoot and the components it looks up under itself (the blank fill makes one of each from
// InGameRoot's own fields), plus what the code finds by name or on the same object, and the editor's arrays and callbacks.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void BuildGame()
	{
		RegisterGamePrefabs();
		InGameRoot root = Add<InGameRoot>("InGameRoot", null);
		LevelResourceLoader loader = Add<LevelResourceLoader>("levelResourceLoader", root);
		loader.Enemys = Array.ConvertAll(enemyTypes, t => Resources.Load<GameObject>(EnemyPath(t)).GetComponent<AbsEnemy>());
		Obj("PoolNode", root);
		Obj("GunPicNode", root);
		Obj("talkBegin", root);
		Obj("talkBegin1", root);
		Add<GunCamera>("GunCamera", root, typeof(Camera));
		BgCamera view = Add<BgCamera>("bgCamera", root, typeof(Camera));
		view.transform.localPosition = new Vector3(0, 0, -1000);
		Add<Aim>("aim", view);
		CInGameTutorial tutorial = Add<CInGameTutorial>("ingameTutorial", root);
		for (CTutorialHint hint = CTutorialHint.DragLeft; hint <= CTutorialHint.PressResume; hint++)
		{
			CTutorialItem item = Add<CTutorialItem>(hint.ToString(), tutorial);
			item.hint = hint;
			item.gameObject.SetActive(false);
		}
		Add<GunRecharge>("mercenaryRecharge", root);
		BgSettor bg = Add<BgSettor>("bgSettor", root);
		Add<Sprite>("bg1", bg);
		Add<Sprite>("bg2", bg);

		CommonPanelManager panel = Add<CommonPanelManager>("commonPanelManager", root);
		panel.iconControlers = Circle(panel);
		panel.mapBgIconControllers = Circle(panel);

		InGameUI ui = Add<InGameUI>("inGameUI", root);
		TopBar top = Add<TopBar>("topbar", ui);
		top.kills = new[] { Counter(top, "killNum"), Counter(top, "killNum") };
		top.time = new[] { Counter(top, "timeNum"), Counter(top, "timeNum") };
		top.bossTime = Two<UILabel>(top, "bossTime");
		top.bossName = Two<UILabel>(top, "bossName");
		top.bossBar = Two<CProgress>(top, "bossBar");
		top.bossBarTween = Two<TweenPosition>(top, "bossBarTween");
		top.bossTimeObject = new[] { Obj("bossTimeObject", top), Obj("bossTimeObject", top) };
		top.bossObject = new[] { Obj("bossObject", top), Obj("bossObject", top) };
		top.UINode = new[] { Obj("UINode", top), Obj("UINode", top) };
		TopBarShow show = Add<TopBarShow>("topBarShow", top);
		show.tweens = new UITweener[] { Add<TweenPosition>("tween", show) };
	}

	static void WireGame()
	{
	}

	/// <summary>The loading circle: six icons lit in turn.</summary>
	static IconControlers Circle(Component parent)
	{
		IconControlers circle = Add<IconControlers>("icons", parent);
		circle.icons = new IconControl[6];
		for (int i = 0; i < 6; i++) circle.icons[i] = Add<IconControl>("icon", circle);
		return circle;
	}

	/// <summary>A HUD counter: an object with its number label (and the tweens the timer pulses with) under it.</summary>
	static GameObject Counter(Component parent, string label)
	{
		GameObject go = Obj(label + "Node", parent);
		Add<UILabel>(label, go.transform, typeof(TweenScale), typeof(TweenColor));
		return go;
	}

	static T[] Two<T>(Component parent, string name) where T : Component
	{
		return new[] { Add<T>(name, parent), Add<T>(name, parent) };
	}

	static void BuildMovie()
	{
		Add<MovieController>("MovieController", null);
	}
}
