using UnityEngine;

public class SlotMenuController : MonoBehaviour {
	public void BackClick(){
		AudioManager.INSTANCE.Play("back");

		Menu.SetTouchable(false);

		Menu.targetMenu = 0;
		Menu.INSTANCE.slotMenu.Hide();
	}
}
