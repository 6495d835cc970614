// Stand-in for the maker's immediate-mode button (Lantevan.UI.GUIButton), called from OnGUI: it draws its up or down
// texture and answers true when the pointer (the first touch, else the mouse) is pressed and then released inside its
// rectangle. The rectangle is in GUI coordinates (y from the top of the screen).
using UnityEngine;

namespace Lantevan.UI
{
	public class GUIButton
	{
		bool pressed;

		public bool OnGUI(Texture2D up, Texture2D down, float x, float y, float w, float h)
		{
			Rect r = new Rect(x, y, w, h);
			Vector2 p;
			bool began, ended;
			if (Input.touchCount > 0)
			{
				Touch t = Input.GetTouch(0);
				p = t.position;
				began = t.phase == TouchPhase.Began;
				ended = t.phase == TouchPhase.Ended;
			}
			else
			{
				p = Input.mousePosition;
				began = Input.GetMouseButtonDown(0);
				ended = Input.GetMouseButtonUp(0);
			}
			bool inside = r.Contains(new Vector2(p.x, Screen.height - p.y));
			if (began) pressed = inside;
			bool clicked = pressed && ended && inside;
			if (ended) pressed = false;
			GUI.DrawTexture(r, pressed ? down : up);
			return clicked;
		}
	}
}
