/*
 * Drives the mercenary selection screen: the arrows, hidden at the ends, step the shared static
 * Constants.MERCENARY_CHECKED_INDEX between 0 and 3, swap the visible item controller and refresh
 * the info panel for the new index. Show and Hide play the content tweeners forward or backward,
 * and BackFadeEnd reads the first tweener's factor to decide whether to finish showing or hiding.
 * The checked index is read again whenever the menu opens.
 */
using UnityEngine;

public class MercenaryMenu : AbsMenu {
	
	public UITweener[] contentTweeners;
	
	public MercenaryMenuInfo info;
	public MercenaryMenuItemController[] itemControllers;
	public ShopMenuArrow leftArrow;
	public ShopMenuArrow rightArrow;
	
	private void Awake(){
		leftArrow.clickDelegate += LeftArrowClick;
		rightArrow.clickDelegate += RightArrowClick;

		// Shows the stored selection at start; the previous and new index are the same here, so
		// that controller is hidden and then shown again.
		SetMercenary (Constants.MERCENARY_CHECKED_INDEX);
	}
		
	public override void Show (){
		gameObject.SetActive (true);
		ResetFactor ();
		for (int i=0; i<contentTweeners.Length; i++) {
			contentTweeners[i].Play(true);
		}
		SetMercenary (Constants.MERCENARY_CHECKED_INDEX);
		Constants.MERCENARY_CHECKED = true;
		AudioManager.INSTANCE.Play ("slide_in", Vector3.zero, 1, 0.8f, false);
	}
	
	public override void Hide(){
		info.Hide ();
		for (int i=0; i<contentTweeners.Length; i++) {
			contentTweeners[i].Play(false);
		}
		itemControllers [Constants.MERCENARY_CHECKED_INDEX].Hide ();
		AudioManager.INSTANCE.Play ("slide_in", Vector3.zero, 1, 1, false);
	}
	
	public void ResetFactor(){
		info.ResetFactor ();
		for (int i=0; i<contentTweeners.Length; i++) {
			contentTweeners[i].ResetStart ();
			contentTweeners[i].ResetFactor ();
		}
	}
	
	public void BackFadeEnd(){
		float value = contentTweeners [0].tweenFactor;
		// A factor of exactly 0.5 triggers neither branch.
		if (value > .5f) {
			BackShowEnd();
		} else if (value < .5f) {
			BackHideEnd();
		}
	}
	
	private void BackShowEnd(){
		info.Show();
		if (showEndDelegate != null) {
			showEndDelegate();
		}
	}
	
	private void BackHideEnd(){
		if (hideEndDelegate != null) {
			hideEndDelegate();
		}
		gameObject.SetActive(false);
	}
	
	private void ShowMercenary(int index){
		int pre = Constants.MERCENARY_CHECKED_INDEX;
		// Unlike SetMercenary, the outgoing and incoming items animate sideways, and the profile
		// is told of the new selection.
		itemControllers [pre].HideToSide ();
		
		Constants.MERCENARY_CHECKED_INDEX = index;
		Profile.UpdateMercenaryMenu();
		
		itemControllers [index].ShowFromSide();
		
		ResetArrow ();
		info.ResetInfo (index);
	}
	
	private void SetMercenary(int index){
		int preIndex = Constants.MERCENARY_CHECKED_INDEX;
		itemControllers [preIndex].Hide ();
		
		Constants.MERCENARY_CHECKED_INDEX = index;
			
		itemControllers [index].Show ();
		ResetArrow ();

		info.ResetInfo (index);
	}
	
	private void LeftArrowClick(){
		ShowMercenary (Constants.MERCENARY_CHECKED_INDEX - 1);
		AudioManager.INSTANCE.Play ("slide_in", Vector3.zero, 1, .8f, false);
	}
	
	private void RightArrowClick(){
		ShowMercenary (Constants.MERCENARY_CHECKED_INDEX + 1);
		AudioManager.INSTANCE.Play ("slide_in", Vector3.zero, 1, .8f, false);
	}
	
	private void ResetArrow(){
		// Indices 0 and 3 are the ends, so the arrow pointing past them is hidden.
		if (Constants.MERCENARY_CHECKED_INDEX <= 0) {
			leftArrow.gameObject.SetActive (false);
		} else {
			leftArrow.gameObject.SetActive (true);
		}
		if (Constants.MERCENARY_CHECKED_INDEX >= 3) {
			rightArrow.gameObject.SetActive (false);
		} else {
			rightArrow.gameObject.SetActive (true);
		}
	}
	
	public void UpgradeMercenaryEnd(){
		//6.15 升级完成后将升级的特工设置为装配状态
		int index = Constants.MERCENARY_CHECKED_INDEX;
		Profile.mercenary_current = index;
		Profile.UpdateMercenary();
			
		AudioManager.INSTANCE.Play ("mercenary_upgrade");
		info.ResetInfo (index);
		
		// Only levels of 1 or below are recorded, as a Buy_Companion event named after the
		// mercenary.
		if (Profile.mercenary_level [index] <= 1) {
			GAController.recordEvent("Buy_Companion", Constants.MERCENARY_NAMES[index], string.Empty, 0L);
		}
	}
}
