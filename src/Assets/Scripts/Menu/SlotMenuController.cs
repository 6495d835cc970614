/*
 * Back button handler: hides the slot menu with the first page as target.
 */
using UnityEngine;

public class SlotMenuController : MonoBehaviour {
	public void BackClick(){
		AudioManager.INSTANCE.Play("back");

		Menu.SetTouchable(false);

		Menu.targetMenu = Menu.FIRSTPAGE;
		Menu.INSTANCE.slotMenu.Hide();
	}
}
