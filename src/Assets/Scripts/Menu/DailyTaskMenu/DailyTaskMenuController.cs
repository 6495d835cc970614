/*
 * Back button: plays a sound, blocks touches, targets the first page and hides the daily task
 * menu.
 */
using UnityEngine;

public class DailyTaskMenuController : MonoBehaviour {
	public void BackClick() {
		AudioManager.INSTANCE.Play ("back");
		Menu.SetTouchable (false);
		
		Menu.targetMenu = Menu.FIRSTPAGE;
		Menu.INSTANCE.dailytaskMenu.Hide ();
	}
}
