/*
 * A selectable shop entry that shows whether its item type is locked. The inherited type is used
 * as an index into Profile.additional_locked. The first click selects the entry and notifies
 * clickDelegate, and a click on an entry that is already selected notifies doubleClickDelegate.
 */
using UnityEngine;

public class ShopMenuItemItem : ShopMenuItemAbs {
    public GameObject corners;
    public GameObject lockObj;
    public UILabel numLabel;
    public GameObject[] otherObjs;

    private bool isChecked;

	public override void Refresh(){
	 
		int i = (int) type;
		bool locked = Profile.additional_locked[i];
		if (locked) {
			lockObj.SetActive(true);
			numLabel.text = "locked";

			for(int j = 0; j < otherObjs.Length; ++j){
				otherObjs[j].SetActive(false);	
			}
		} else {
			lockObj.SetActive(false);
			// Types 0 to 2 read "unlimited  use", and every later unlocked type reads "*2".
			if (i < 3) {
				numLabel.text = "unlimited  use";
			} else {
				numLabel.text = "*2";
			}
			
			for (int j = 0; j < otherObjs.Length; ++j) {
				otherObjs[j].SetActive(true);	
			}
		}
	}

	public void OnClick(){
		SetCheck();
		AudioManager.INSTANCE.Play("select");
	}

	public override void SetCheck(){
		if (!isChecked) {
			isChecked = true;
			corners.gameObject.SetActive(true);
			if (clickDelegate != null) {
				clickDelegate(this);
			}
		} else {
			if (doubleClickDelegate != null) {
				doubleClickDelegate(this);
			}
		}
	}
	
	/// <summary>
	/// Selects the entry without invoking either delegate, for when the selection is set from code.
	/// </summary>
	public override void SetCheckWithoutDelegate(){
		if (!isChecked) {
			isChecked = true;
			corners.gameObject.SetActive(true);
		}
	}
	
	public override void ReleaseCheck(){
		isChecked = false;
		
		corners.gameObject.SetActive(false);
	}
}
