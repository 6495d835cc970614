/*
 * Holds the button handlers for the first-page menu. Each navigation handler blocks input, sets
 * Menu.targetMenu before hiding the first page, and marks its help tip as shown. AcceptClick also
 * sends a tutorial analytics event for chapter-3 main-line or branch-line missions. BackClick
 * records play time and then exits through the banner ad controller.
 */
using UnityEngine;

public class FirstpageMenuController : MonoBehaviour {

	public void AcceptClick()
	{
		Menu.SetTouchable(false);
		Menu.targetMenu = Menu.READY;
		Menu.INSTANCE.firstpageMenu.Hide();
		
		HelpController.SetShown(HelpType.FPMissionAccept);

		if (StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_MAIN_LINE || StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_BRANCH_LINE) {
			string index = StageDataManager.selectData.wordItem.missionIndex;
			// missionIndex must begin with an integer chapter; for example, "3-2" splits into
			// ["3","2"] and gives chapter 3, and a non-numeric first part makes int.Parse throw.
			string[] items = index.Split('-');
			int chapter = int.Parse(items[0]);
			
			if(chapter == 3)
			{
				var seg = new System.Collections.Generic.Dictionary<string, string>();
				// The step name joins "accept_" and the full index, so "3-2" becomes "accept_3-2".
				seg.Add("step", "accept_" + StageDataManager.selectData.wordItem.missionIndex);	
				CountlyController.recordEvent("tutorial", seg);
			}
		}
	}
	
	public void ShopClick()
	{
		Menu.SetTouchable(false);
		Menu.targetMenu = Menu.SHOP;
		Menu.INSTANCE.firstpageMenu.Hide();
		
		HelpController.SetShown(HelpType.FPShop);
	}
	
	public void MercenaryClick()
	{
		Menu.SetTouchable(false);
		Menu.targetMenu = Menu.MERCENARY;
		Menu.INSTANCE.firstpageMenu.Hide();
		
		HelpController.SetShown(HelpType.FPMercenary);
	}
	
	public void WeaponClick()
	{
		Menu.SetTouchable(false);
		Menu.targetMenu = Menu.WEAPON;
		Menu.INSTANCE.firstpageMenu.Hide();
		
		HelpController.SetShown(HelpType.FPWeapon);
	}
	
	public void MoreClick()
	{
		Menu.SetTouchable(false);
		Menu.targetMenu = Menu.MORE;
		Menu.INSTANCE.firstpageMenu.Hide();
		
		// This is the help tip marked shown for the More button.
		HelpController.SetShown(HelpType.FPAchievemnt);
	}
	
	public void DailytaskClick()
	{
		Menu.SetTouchable(false);
		Menu.targetMenu = Menu.DAILYTASK;
		Menu.INSTANCE.firstpageMenu.Hide();
		
		HelpController.SetShown(HelpType.FPDailyTask);
	}
	
	public void SlotClick()
	{
		Menu.SetTouchable(false);
		Menu.targetMenu = Menu.SLOT;
		Menu.INSTANCE.firstpageMenu.Hide();
		
		HelpController.SetShown(HelpType.FPSlot);
	}
	
	public void BackClick()
	{
		// Play time is recorded before Exit so the session is logged first.
		AlmeliaAdController.INSTANCE.RecordGameTime();
		BannerAdController.INSTANCE.Exit();
	}
}
