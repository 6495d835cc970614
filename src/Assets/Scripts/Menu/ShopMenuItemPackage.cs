/*
 * The same select and double-click behaviour as the item entry, but with no lock or label display.
 * The corners object marks the selected state.
 */
using UnityEngine;

public class ShopMenuItemPackage : ShopMenuItemAbs {
    public GameObject corners;

	private bool isChecked;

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
