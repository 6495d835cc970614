// The host's part of the game: the scenes the code loads by name, each with only what the code relies on and cannot
// make itself (objects found by name or type, components SendMessage must reach on the same object, tween finish
// callbacks set in the editor). The engine stand-in fills every other reference with a blank object.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.blankTypes[typeof(UITweener)] = typeof(TweenScale);
		Engine.RegisterScene("_menu", BuildMenu, WireMenu);
		Engine.RegisterScene("_game", BuildGame, WireGame);
		Engine.RegisterScene("_movie", BuildMovie);
	}

	/// <summary>A new object, under parent if one is given.</summary>
	public static GameObject Obj(string name, Component parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>A new object holding T (and the other components given), under parent.</summary>
	public static T Add<T>(string name, Component parent, params Type[] others) where T : Component
	{
		GameObject go = Obj(name, parent);
		T c = go.AddComponent<T>();
		foreach (Type t in others) go.AddComponent(t);
		return c;
	}

	/// <summary>A tween under owner whose end sends callback to owner's object, as the editor sets it.</summary>
	public static T Tween<T>(Component owner, string callback) where T : UITweener
	{
		T t = Add<T>(callback + "Tweener", owner);
		Wire(t, owner, callback);
		return t;
	}

	/// <summary>Sets an existing tween to send callback to owner's object when it ends.</summary>
	public static void Wire(UITweener t, Component owner, string callback)
	{
		t.eventReceiver = owner.gameObject;
		t.callWhenFinished = callback;
		t.duration = 0.2f;
		t.enabled = false; // it plays when the code plays it
		if (t is TweenUIPanel) ((TweenUIPanel)t).from = 0; // a panel fades in from nothing: FadeEnd tells shown from hidden by its alpha
	}

	/// <summary>A label with its font on go, as the scene holds it.</summary>
	public static UILabel Label(GameObject go)
	{
		UILabel label = go.GetComponent<UILabel>() ?? go.AddComponent<UILabel>();
		if (label.font == null) label.font = Add<UIFont>("font", label);
		return label;
	}

	/// <summary>Loads a scene now and runs its first frame.</summary>
	public static void Load(string name)
	{
		Engine.LoadScene(name);
		Engine.Frame();
	}
}
