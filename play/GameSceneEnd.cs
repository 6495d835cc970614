// _game: the end-of-mission parts and the HUD layout. The results' title (set on EndMenu: the blank fill shares no game
// class built on an NGUI one) shows its grade on the object its scale tween pops in; its Continue button waits hidden
// for the title's count to end; its level-up and tip box (EndMessageBox) has an icon per extra and a portrait per
// companion, each hidden until the box shows it. The HUD buttons whose places CUserSettings saves are CDragItems two
// levels under the top bar (CDragItem.savedParent), with the collider and the drag the edit mode turns on (off until
// then, as CDragItem.Reset leaves them in the editor). The pause menu's Edit is among its items; the HUD editor's Save,
// Reset and Back wait hidden until the editor shows them (PauseMenu.editUINode).
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildGameEnd(InGameRoot root)
	{
		EndMenu end = root.GetComponentsInChildren<EndMenu>(true)[0];
		EndMenuTitle title = end.title = Add<EndMenuTitle>("title", end);
		title.gradeSprite = Add<UISprite>("grade", title, typeof(TweenScale));
		title.scaleTweener = title.gradeSprite.GetComponent<TweenScale>();
		title.scaleTweener.enabled = false; // it plays when the title shows
		EndMessageBox box = Add<EndMessageBox>("EndMessageBox", end);
		box.additionIcons = new GameObject[8];
		for (int i = 0; i < 8; i++) (box.additionIcons[i] = Obj("addition" + i, box)).SetActive(false);
		box.mercenarys = new GameObject[4];
		for (int i = 0; i < 4; i++) (box.mercenarys[i] = Obj(((MercenaryType)i).ToString(), box)).SetActive(false);
		box.gameObject.SetActive(false);

		TopBar top = root.GetComponentsInChildren<TopBar>(true)[0];
		CUserSettings layout = Add<CUserSettings>("userSettings", top);
		layout.changegun = HudButton(top, "changegun");
		layout.pause = HudButton(top, "pause");
		layout.grenade = HudButton(top, "grenade");
		layout.bloodbag = HudButton(top, "bloodbag");
		layout.reload = HudButton(top, "reload");
		layout.buyBullet = HudButton(top, "buyBullet");

		PauseMenu pause = root.GetComponentsInChildren<PauseMenu>(true)[0];
		Button("edit", pause.itemNode = Obj("itemNode", pause), pause, "OnClickEditUI");
		pause.editUINode = Obj("editUI", pause);
		Button("save", pause.editUINode, layout, "DoSave");
		Button("reset", pause.editUINode, layout, "DoReset");
		Button("back", pause.editUINode, pause, "OnClickEditUIBack");
		pause.editUINode.SetActive(false);
	}

	static partial void WireGameEnd(InGameRoot root)
	{
		root.GetComponentsInChildren<EndMenu>(true)[0].continueBtn.SetActive(false);
	}

	static Transform HudButton(Component top, string name)
	{
		CDragItem item = Add<CDragItem>(name, Obj(name + "Node", top).transform, typeof(BoxCollider), typeof(UIDragObject));
		UIDragObject drag = item.GetComponent<UIDragObject>();
		drag.target = item.transform;
		drag.enabled = item.GetComponent<BoxCollider>().enabled = false;
		return item.transform;
	}

	/// <summary>A button under parent whose click sends message to target's object (NGUI's UIButtonMessage).</summary>
	static void Button(string name, GameObject parent, Component target, string message)
	{
		UIButtonMessage button = Add<UIButtonMessage>(name, parent.transform);
		button.target = target.gameObject;
		button.functionName = message;
	}
}
