/*
 * Chains the corner, info and point views through their end delegates. Clicking a point ends the
 * check and calls ShowMission. The corners zoom out, and when they finish the info panel zooms
 * out. HideMission reverses this: when the info panel finishes hiding, the corners zoom in. When
 * the corners finish, the points return unless a full Hide set isToHide.
 */
using UnityEngine;

public class MissionMenu : MonoBehaviour {
	
	public MissionMenuCorners corners;
	public MissionMenuInfo info;
	public MissionMenuPointController points;
	
	private bool isToHide;
	
	void Awake() {
		corners.showEndDelegate += CornerShow;
		corners.hideEndDelegate += CornerHide;
		info.showEndDelegate += InfoShow;
		info.hideEndDelegate += InfoHide;
		points.checkEndDelegate += PointCheckEnd;
	}
	
	public void ShowMission() {
		gameObject.SetActive(true);
		corners.ZoomOut();
		info.Refresh();
		Menu.INSTANCE.firstpageMenu.ShowAccept();
		AudioManager.INSTANCE.Play("mission");
	}
	
	public void HideMission() {
		info.ZoomIn();
		Menu.INSTANCE.firstpageMenu.HideAccept();
		AudioManager.INSTANCE.Play("mission");
	}
	
	public void Show() {
		gameObject.SetActive(true);
		// Clearing isToHide lets CornerHide bring the points back after a later HideMission.
		isToHide = false;
		points.Show();
		info.ResetFactor();
		corners.ResetFactor();
	}
	
	public void Hide() {
		isToHide = true;
		points.Hide();
		corners.Hide();
		info.Hide();
		Menu.INSTANCE.firstpageMenu.HideAccept();
	}
	
	private void CornerShow() {
		info.ZoomOut();
	}
	
	private void CornerHide() {
		// During a full Hide the corners closing must not reopen the points.
		if(!isToHide) {
			points.Show();
		}
	}
	
	private void InfoShow() {
		
	}
	
	private void InfoHide() {
		corners.ZoomIn();
	}
	
	private void PointCheckEnd() {
		ShowMission();
	}
	
}
