/*
 * Base for menus with Show and Hide, plus callbacks for when each finishes.
 */
using UnityEngine;
using System;

public abstract class AbsMenu : MonoBehaviour {

	public Action showEndDelegate;
	public Action hideEndDelegate;

	public abstract void Show();
	
	public abstract void Hide();
}
