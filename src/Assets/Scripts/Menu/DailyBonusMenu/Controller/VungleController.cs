/*
 * Keeps one persistent instance that sets up the VunglePlugin video ads on Android, pauses and
 * resumes the plugin along with the app, and plays an ad when one is available. When an ad ends,
 * it marks today's video task as watched, updates the daily tasks, and refreshes the daily task
 * menu and message box if they exist.
 */
using UnityEngine;

public class VungleController : MonoBehaviour {
	public const string VUNGLE_ID = "YOUR_VUNGLE_APP_ID";
	public static VungleController INSTANCE;

	void Awake() {
		INSTANCE = this;
		DontDestroyOnLoad (gameObject);
		VunglePlugin.onAndroidVungleAdEnd += VungleAdEnd;
		VunglePlugin.onAndroidVungleAdStart += VungleAdStart;
		VunglePlugin.onAndroidVungleView += VungleView;
	}

	void Start () {
		if (Application.platform == RuntimePlatform.Android) {
			VunglePlugin.Setup(VUNGLE_ID);
		}
	}
	
	void OnApplicationPause(bool isPaused) {
		if(isPaused) {
			VunglePlugin.Pause();
		} else {
			VunglePlugin.Resume();
		}
	}

	public void Show() {
		if(VungleAndroidPlugin.isVideoAvailable)
			VunglePlugin.DisplayAdvert();
	}


	public void VungleAdStart()
	{
	}
	
	public void VungleAdEnd()
	{
		Profile.todayVideoDailyTaskWatched = true;
		Profile.UpdateDailyTask();

		if (Menu.INSTANCE != null && Menu.INSTANCE.gameObject != null && Menu.INSTANCE.dailytaskMenu != null) {
			// Slot 8 holds the video task row, so that row switches to its claim button; the menu
			// refresh below updates the other shown rows.
			Menu.INSTANCE.dailytaskMenu.items [8].Refresh ();
		}
		
		if (Menu.INSTANCE != null && Menu.INSTANCE.dailytaskMenu != null && Menu.INSTANCE.dailytaskMenu.gameObject != null) {
			Menu.INSTANCE.dailytaskMenu.Refresh ();
		}

		if (MessageBox.INSTANCE != null && MessageBox.INSTANCE.gameObject != null) {
			MessageBox.INSTANCE.Show(MessageBox.TAG_VUNGLE_WATCHED);
		}
	}
	
	public void VungleView(bool watched, int arg0, int arg1) {
	}
}
