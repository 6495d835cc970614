/*
 * Back button handler: plays a sound, blocks input, makes the ready menu the target and hides the
 * more menu.
 */
using UnityEngine;

public class MoreMenuController : MonoBehaviour{
    public void BackClick()
    {
        AudioManager.INSTANCE.Play("back");
        Menu.SetTouchable(false);
        Menu.targetMenu = Menu.READY;
        Menu.INSTANCE.moreMenu.Hide();
    }	
	
}
