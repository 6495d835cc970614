/*
 * Handles the ready screen's buttons before a level starts. Navigation buttons block touch input,
 * store the destination in Menu.targetMenu, then hide the ready menu. Purchase buttons compare a
 * fixed gold price with the player's gold and open either a charge prompt or a purchase
 * confirmation. Play requires an equipped weapon, may log an analytics event, and then loads the
 * game scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReadyMenuController : MonoBehaviour {
	public void BackClick() {
		AudioManager.INSTANCE.Play("back");
		Menu.SetTouchable(false);
		Menu.targetMenu = Menu.FIRSTPAGE;
		Menu.INSTANCE.readyMenu.Hide();
	}
	
	public void ShopClick() {
		Menu.SetTouchable(false);
		Menu.targetMenu = Menu.SHOP;
		Menu.INSTANCE.readyMenu.Hide();
	}
	
	public void GrenadeClick() {
		int type = 1;
		int num = 4;
		// type picks the currency (0 checks cash, 1 checks gold), so with type 1 and a price of 4,
		// a player holding 3 gold gets NEED_CHARGE.
		if(type == 0 && Profile.cash < num || type == 1 && Profile.gold < num) {
			MessageBox.INSTANCE.Show((int)MsgType.NEED_CHARGE, type, num, 0);
		} else {
			MessageBox.INSTANCE.Show((int)MsgType.BUY_GRENADE, type, num, 0);
		}
	}
	
	public void BloodBoxClick() {
		int type = 1;
		int num = 3;
		if(type == 0 && Profile.cash < num || type == 1 && Profile.gold < num) {
			MessageBox.INSTANCE.Show((int)MsgType.NEED_CHARGE, type, num, 0);
		} else {
			MessageBox.INSTANCE.Show((int)MsgType.BUY_BLOODBOX, type, num, 0);
		}
	}
	
	public void GunLockClick() {
		int type = 1;
		int num = 15;
		if(type == 0 && Profile.cash < num || type == 1 && Profile.gold < num) {
			MessageBox.INSTANCE.Show((int)MsgType.NEED_CHARGE, type, num, 0);
		} else {
			MessageBox.INSTANCE.Show((int)MsgType.BUY_GUNLOCK, type, num, 0);
		}
	}
	
	public void Change1Click() {
		// Type 0 here and 1 in Change2Click tell the weapon menu which slot to edit, and the flag
		// records that it was opened from this screen.
		Constants.WEAPONMENU_SELECTED_TYPE = 0;
		Constants.WEAPONMENU_FROM_READY = true;
		Menu.SetTouchable(false);
		Menu.targetMenu = Menu.WEAPON;
		Menu.INSTANCE.readyMenu.Hide();
	}
	
	public void Change2Click() {
		Constants.WEAPONMENU_SELECTED_TYPE = 1;
		Constants.WEAPONMENU_FROM_READY = true;
		Menu.SetTouchable(false);
		Menu.targetMenu = Menu.WEAPON;
		Menu.INSTANCE.readyMenu.Hide();
	}
	
	public void LockClick() {
		int type = 1;
		// The price is indexed by how many extra boxes are already unlocked, so that count must
		// stay within the cost array.
		int num = Constants.ADDITION_BOX_UNLOCK_COST[Profile.additional_box_count];
		if(type == 0 && Profile.cash < num || type == 1 && Profile.gold < num) {
			MessageBox.INSTANCE.Show((int)MsgType.NEED_CHARGE, type, num, 0);
		} else {
			MessageBox.INSTANCE.Show((int)MsgType.UNLOCK_ADDITION, type, num, 0);
		}
	}

	public void PlayClick() {
		// Play is refused only when both weapon slots are negative, so one equipped weapon is
		// enough.
		if(Profile.primitive_weapon < 0 && Profile.secondary_weapon < 0) {

			MessageBox.INSTANCE.Show((int)MsgType.MSG_NO_WEAPON, 0, 0, 0);
			return;
		}
		if (StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_MAIN_LINE ||
			StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_BRANCH_LINE)
		{
			// A missionIndex such as "3-1" splits on '-', and a first part of 3 sends step
			// "play_3-1"; int.Parse throws if that part is not numeric.
			string[] missionIndexs = StageDataManager.selectData.wordItem.missionIndex.Split("-"[0]);
			int chapterIndex = int.Parse(missionIndexs[0]);
			if (chapterIndex == 3){
				//"tutorial" event: "play_3-1"
				Dictionary<string, string> dic = new Dictionary<string, string>();
				dic.Add("step","play_" + StageDataManager.selectData.wordItem.missionIndex);
				CountlyController.recordEvent("tutorial",dic);
			}
		}

		Menu.ResetState();
		AudioManager.INSTANCE.StopBG();
		LoadingScene.ShowLoadLevel("_game");
	}
}
