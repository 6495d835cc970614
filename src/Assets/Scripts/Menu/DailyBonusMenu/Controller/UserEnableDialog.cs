/*
 * Modal IMGUI dialog that pauses the game and asks whether to turn notifications on. Show sets
 * Time.timeScale to zero and starts a grow animation, which Update advances with real time. OnGUI
 * draws the background and both buttons at the current animated scale. Either button stores the
 * choice in Profile, calls Profile.UpdateSettings and closes the dialog with Hide, which restores
 * normal time.
 */
using UnityEngine;
using Lantevan.BannerAd;
using Lantevan.UI;

public class UserEnableDialog : MonoBehaviour
{
	public Texture2D background;
	public Texture2D acceptUp;
	public Texture2D acceptDown;
	public Texture2D noUp;
	public Texture2D noDown;
	
	public float scale = 1.0f;

	GUIButton _acceptBtn;
	GUIButton _noBtn;
	

	float nowScale;
	int dir;
	bool isShown;
	
	float timer;

	void Awake ()
	{
		_acceptBtn = new GUIButton ();
		_noBtn = new GUIButton ();
	}

	public void Show ()
	{
		Time.timeScale = 0f;
		// Growth rate in scale units per real second: with scale 1 the dialog reaches full size in
		// about a third of a second.
		dir = 3;
		isShown = true;
		// Restart the clock so the first delta after Show is measured from this call.
		timer = Time.realtimeSinceStartup;
		collider.enabled = true;
	}

	public void Hide ()
	{
		dir = 0;
		Time.timeScale = 1f;
		isShown = false;
		collider.enabled = false;
	}

	void Update ()
	{
		// Real time is used because Time.timeScale is zero while the dialog is open, so scaled
		// frame time would not move the animation.
		float delta = Time.realtimeSinceStartup - timer;
		timer = Time.realtimeSinceStartup;
		nowScale += dir * delta;
		// The clamp keeps nowScale between 0 and scale however large a frame's delta is.
		nowScale = Mathf.Clamp (nowScale, 0f, scale);
		if (nowScale >= scale && dir > 0) {
			dir = 0;
		} else if (nowScale <= 0f && dir < 0) {
			dir = 0;
			Time.timeScale = 1f;
			isShown = false;
		}
	}

	void OnGUI ()
	{
		if (!isShown) {
			return;
		}

		// Fit the background to the screen, keeping its aspect ratio: a 1280x720 screen, a 640x480
		// texture and nowScale 1 give 2 and 1.5, so realScale is 1.5 and the drawn size is
		// 960x720.
		float widthScale = Screen.width * nowScale / background.width;
		float heightScale = Screen.height * nowScale / background.height;
		float realScale = Mathf.Min (widthScale, heightScale);
		
		// Screen.width is an int, so this is integer division: a width of 1281 gives 640.
		float centerX = Screen.width / 2;
		float centerY = Screen.height / 2;
		
		GUI.DrawTexture (
			new Rect (
				centerX - background.width * realScale / 2, 
				centerY - background.height * realScale / 2,
				background.width * realScale,
				background.height * realScale
		), background);
		
		if (_acceptBtn.OnGUI (
			acceptUp, 
			acceptDown, 
				centerX + background.width * realScale / 2 - 15f - acceptUp.width * realScale, 
				centerY + 155f * realScale, 
				acceptUp.width * realScale,
				acceptUp.height * realScale
		)) {
			Profile.notificationEnable = true;
			Profile.UpdateSettings ();
			Hide ();	
		}

		if (_noBtn.OnGUI (
			noUp, 
			noDown, 
				centerX - background.width * realScale / 2 + 15f * realScale, 
				centerY + 155f * realScale, 
				noUp.width * realScale,
				noUp.height * realScale
		)) {
			Profile.notificationEnable = false;
			Profile.UpdateSettings ();
			Hide ();	
		}
	}
}
