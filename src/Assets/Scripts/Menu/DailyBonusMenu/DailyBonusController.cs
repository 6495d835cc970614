/*
 * Handles the OK button of the daily bonus popup: it blocks menu touches, hides the popup and pays
 * the reward for the current day.
 */
using UnityEngine;

public class DailyBonusController : MonoBehaviour {

	public void OKClick() {
		Menu.SetTouchable (false);
		Menu.INSTANCE.dailyBonusMenu.Hide ();
		
		// Day 1 maps to case 0, which pays 1000 cash. Day 5 and later clamp to case 4, which only
		// shows a message.
		int day = Mathf.Clamp (Profile.currentDay - 1, 0, 4);
		switch (day) {
		case 0:
			Profile.UpdateCash(1000);
			Menu.INSTANCE.topbar.UpdateMoney();
			break;
		case 1:
			Profile.UpdateCash(2000);
			Menu.INSTANCE.topbar.UpdateMoney();
			break;
		case 2:
			Profile.UpdateGold(5);
			Menu.INSTANCE.topbar.UpdateMoney();
			break;
		case 3:
			Profile.UpdateCash(2000);
			Profile.UpdateGold(5);
			Menu.INSTANCE.topbar.UpdateMoney();
			break;
		case 4:
			MessageBox.INSTANCE.Show(MessageBox.TAG_DAILY_BONUS_FINAL);
			break;
		}
	}
}
