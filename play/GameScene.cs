// The _game scene: InGameRoot, which finds its collaborators under itself (Helper.GetComponent: one of each; the blank
// fill makes those only its own fields name), and what the code relies on and cannot make: objects found by name, a
// component on the object of another, the arrays the code indexes, the parts set inactive in the editor, the camera's
// place, the editor's tween callbacks and the enemy prefabs of LevelResourceLoader.Enemys (play/GamePrefabs.cs).
// _movie: MovieController.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void BuildGame()
	{
		RegisterGamePrefabs();
		InGameRoot root = Add<InGameRoot>("InGameRoot", null);
		// found by name: the pool's and the guns' parents (InGameRoot), the talk anchors (TalkManager)
		Obj("PoolNode", root);
		Obj("GunPicNode", root);
		Obj("talkBegin", root);
		Obj("talkBegin1", root);
		Add<GunRecharge>("mercenaryRecharge", root);
		// the one reference InGameRoot needs from the editor: the message box it wakes
		MessageBox box = Add<MessageBox>("MessageBox", root);
		box.gameObject.SetActive(false);
		root.MessageBoxObj = box.gameObject;
		// the enemy prefabs the pool is filled with (LevelManager.startGameEnd)
		Add<LevelResourceLoader>("levelResourceLoader", root).Enemys = Array.ConvertAll(enemyTypes, t => Resources.Load<GameObject>(EnemyPath(t)).GetComponent<AbsEnemy>());
		// cameras: each script reads .camera on its own object; the view is in front of the enemies (z -425..-83) and
		// carries the crosshair, where the shots leave from (ShootingGun)
		Add<GunCamera>("GunCamera", root, typeof(Camera));
		BgCamera view = Add<BgCamera>("bgCamera", root, typeof(Camera));
		view.transform.localPosition = new Vector3(0, 0, -1000);
		Add<Aim>("aim", view);
		// the two halves of the background (BgSettor.initOnce)
		root.bgSettor = Add<BgSettor>("bgSettor", root);
		Add<Sprite>("bg1", root.bgSettor);
		Add<Sprite>("bg2", root.bgSettor);
		// each map's background by its name, with its bundle's two textures and their materials (BgSettor.SetMapBg)
		root.bgSettor.datas = Array.ConvertAll(new[] { "road", "omega", "host", "mine", "ruin", "room", "halo" }, map =>
		{
			MapBgData data = ScriptableObject.CreateInstance<MapBgData>();
			data.name = "space" + map + (map == "ruin" ? "s" : ""); // spaceruins: the ruin bundle's map
			data.texture1 = "space_" + map + "0"; data.texture2 = "space_" + map + "1";
			data.mat1 = new Material(); data.mat2 = new Material();
			return data;
		});
		// one hint per CTutorialHint, hidden until shown (CInGameTutorial indexes them by hint)
		root.ingameTutorial = Add<CInGameTutorial>("ingameTutorial", root);
		for (CTutorialHint hint = CTutorialHint.DragLeft; hint <= CTutorialHint.PressResume; hint++)
		{
			CTutorialItem item = Add<CTutorialItem>(hint.ToString(), root.ingameTutorial);
			item.hint = hint;
			item.gameObject.SetActive(false);
		}
		// the boss warning flashes its items; the last one's end goes on (Alert, ParticleController, ItemController)
		Alert alert = Add<Alert>("alert", root);
		alert.particleController = Add<ParticleController>("particleController", alert);
		Add<ItemController>("item", alert.particleController, typeof(TweenAlphas), typeof(TweenScale), typeof(UISprite));
		// the five "+cash" labels of the combo (ComboEffect)
		ComboEffect combo = Add<ComboEffect>("comboEffect", root);
		for (int i = 0; i < 5; i++) Add<CBuyBulletParticle>("priceAdd", combo, typeof(UILabel), typeof(TweenPosition));
		// the grenade's screen: its animator controller shows the blast, whose event EmitParticle kills (GrenadeControl)
		GrenadeControl grenade = Add<GrenadeControl>("grenadeControl", root, typeof(Animator));
		grenade.animator = grenade.GetComponent<Animator>();
		grenade.animator.runtimeAnimatorController = GrenadeAnimator();
		// the loading panel's two circles of six icons (IconControlers)
		CommonPanelManager panel = Add<CommonPanelManager>("commonPanelManager", root);
		panel.iconControlers = Circle(panel);
		panel.mapBgIconControllers = Circle(panel);
		// the talks: their camera, and each talker's portrait places, leftpic and rightpic, by its name (TalkDelta)
		TalkManager talk = Add<TalkManager>("talkManager", root, typeof(Camera));
		talk.delta = Add<TalkDelta>("delta", talk);
		talk.delta.trans = Array.ConvertAll(new[] { "leila", "gurney" }, name => { GameObject t = Obj(name, talk.delta); Obj("leftpic", t.transform); Obj("rightpic", t.transform); return t.transform; });
		// a companion's portrait per MercenaryType (UnlockMercenary)
		UnlockMercenary unlock = Add<UnlockMercenary>("unlockMercenary", root);
		unlock.mercenaryNode = Obj("mercenaryNode", unlock);
		unlock.mercenarys = new UnLockMercenaryItem[4];
		for (int i = 0; i < 4; i++) (unlock.mercenarys[i] = Add<UnLockMercenaryItem>(((MercenaryType)i).ToString(), unlock.mercenaryNode.transform)).gameObject.SetActive(false);
		// the results screen, shown (activated) when the queue reaches it (EndMenuObj.Show)
		EndMenuObj end = Add<EndMenuObj>("endMenuObj", root);
		Add<EndMenu>("EndMenu", end);
		end.gameObject.SetActive(false);
		BuildHud(Add<InGameUI>("inGameUI", root));
		BuildGameEnd(root);
	}

	/// <summary>Pause, tutorial hints, success and failure, results, HUD layout (play/GameSceneEnd.cs).</summary>
	static partial void BuildGameEnd(InGameRoot root);
	static partial void WireGameEnd(InGameRoot root);

	/// <summary>The HUD: the top bar's left and right copies (arrays of two), its buy-bullet particle, its show tween; the
	/// pause menu's fade; the two sliding words of the success screen.</summary>
	static void BuildHud(InGameUI ui)
	{
		TopBar top = Add<TopBar>("topbar", ui);
		top.kills = new[] { Counter(top, "killNum"), Counter(top, "killNum") };
		top.time = new[] { Counter(top, "timeNum"), Counter(top, "timeNum") };
		top.bossTime = Two<UILabel>(top, "bossTime", typeof(TweenScale), typeof(TweenColor)); // with the timer's pulse (TopBar.Awake)
		top.bossName = Two<UILabel>(top, "bossName");
		top.bossBar = Two<CProgress>(top, "bossBar");
		top.bossBarTween = Two<TweenPosition>(top, "bossBarTween");
		top.bossTimeObject = new[] { Obj("bossTimeObject", top), Obj("bossTimeObject", top) };
		top.bossObject = new[] { Obj("bossObject", top), Obj("bossObject", top) };
		top.UINode = new[] { Obj("UINode", top), Obj("UINode", top) };
		top.tweenBuyBulletScale = Add<TweenScale>("tweenBuyBulletScale", top);
		Add<CBuyBulletParticle>("buyBulletParticle", top.tweenBuyBulletScale, typeof(UILabel), typeof(TweenPosition));
		top.topBarShow = Add<TopBarShow>("topBarShow", top);
		top.topBarShow.tweens = new UITweener[] { Add<TweenPosition>("tween", top.topBarShow) };
		ui.pauseMenu = Add<PauseMenu>("pauseMenu", ui);
		ui.pauseMenu.tweenAlpha = new[] { Add<TweenAlphas>("tweenAlpha", ui.pauseMenu) };
		ui.successFail = Add<SuccessFailControll>("successFail", ui);
		ui.successFail.successtweenPosition = Two<TweenPosition>(ui, "successWord");
		// the in-game shop of grenades and med gels: its content's slide, and its four packs in the order of their prices
		ui.inGameBuyGrenadeBlood = Add<InGameBuyGrenadeBlood>("inGameBuyGrenadeBlood", ui);
		ui.inGameBuyGrenadeBlood.contentTweeners = new UITweener[] { Tween<TweenPosition>(ui.inGameBuyGrenadeBlood, "FadeEnd") };
		InGameBuyGrenadeBloodClick buy = Add<InGameBuyGrenadeBloodClick>("buy", ui.inGameBuyGrenadeBlood);
		buy.items = Array.ConvertAll(new[] { ShopItemType.GRENADE1, ShopItemType.BLOODBOX1, ShopItemType.GRENADE2, ShopItemType.BLOODBOX2 }, type =>
		{
			ShopMenuItemPackage item = Add<ShopMenuItemPackage>(type.ToString(), buy);
			item.type = type;
			return item;
		});
	}

	/// <summary>The editor's tween callbacks: the message box's fade, the results' extras (then the title shows); the in-game
	/// shop's picked pack left empty.</summary>
	static void WireGame()
	{
		InGameRoot root = UnityEngine.Object.FindObjectOfType<InGameRoot>();
		MessageBox box = root.MessageBoxObj.GetComponent<MessageBox>();
		Wire(box.panelTweener, box, "FadeEnd");
		EndMenuExtras extras = root.GetComponentsInChildren<EndMenu>(true)[0].extras;
		Wire(extras.bulletTweener, extras, "FadeEnd");
		root.GetComponentsInChildren<InGameBuyGrenadeBloodClick>(true)[0].currentItem = null; // no pack picked until the shop opens
		WireGameEnd(root);
	}

	/// <summary>The grenade screen's controller: EmptyState, and ShowState while isShow holds, whose clip sends EmitParticle
	/// halfway and goes back to EmptyState at its end.</summary>
	static RuntimeAnimatorController GrenadeAnimator()
	{
		AnimationClip show = new AnimationClip { name = "ShowState", length = 1f };
		show.AddEvent(new AnimationEvent { functionName = "EmitParticle", time = 0.5f });
		RuntimeAnimatorController controller = new RuntimeAnimatorController();
		controller.AddState("EmptyState", new AnimationClip { name = "EmptyState" });
		controller.AddState("ShowState", show);
		controller.AddTransition("EmptyState", "ShowState", "isShow", true);
		controller.AddTransition("ShowState", "EmptyState", null, false);
		return controller;
	}

	/// <summary>A loading circle: six icons lit in turn.</summary>
	static IconControlers Circle(Component parent)
	{
		IconControlers circle = Add<IconControlers>("icons", parent);
		circle.icons = new IconControl[6];
		for (int i = 0; i < 6; i++) circle.icons[i] = Add<IconControl>("icon", circle);
		return circle;
	}

	/// <summary>A HUD counter: an object with its number label under it, and the tweens the timer pulses with.</summary>
	static GameObject Counter(Component parent, string label)
	{
		GameObject go = Obj(label + "Node", parent);
		Add<UILabel>(label, go.transform, typeof(TweenScale), typeof(TweenColor));
		return go;
	}

	static T[] Two<T>(Component parent, string name, params Type[] others) where T : Component
	{
		return new[] { Add<T>(name, parent, others), Add<T>(name, parent, others) };
	}

	static void BuildMovie()
	{
		Add<MovieController>("MovieController", null);
	}
}
