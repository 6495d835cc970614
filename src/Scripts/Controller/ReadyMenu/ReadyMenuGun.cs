/*
 * Shows one weapon slot of the ready menu from the player's profile, using the primary weapon when
 * index is 0 or less and the secondary weapon otherwise.
 */
using UnityEngine;

public class ReadyMenuGun : MonoBehaviour {
	public int index; // 0: primitive weapon; 1: secondary weapon
	public GameObject objLock;
	public Transform transGun;
	public UISprite spriteGun;
	public GameObject objButton;
	public UILabel labelName;
	public UISprite spriteChange;

	public void Refresh() {
		if(index <= 0) {
			objLock.SetActive(false);
			// A negative weapon id means the slot is empty, so the gun sprite is hidden and the
			// label offers "equip". Otherwise the sprite is named from the id, e.g. id 3 gives
			// "gun3", and the label reads "change".
			if(Profile.primitive_weapon < 0) {
				spriteGun.gameObject.SetActive(false);
				labelName.text = "equip";
			} else {
				spriteGun.gameObject.SetActive(true);
				spriteGun.spriteName = "gun" + Profile.primitive_weapon;
				spriteGun.MakePixelPerfect();
				labelName.text = "change";
			}
		} else {
			if(Profile.secondary_weapon < 0) {
				objLock.SetActive(false);

				spriteGun.gameObject.SetActive(false);
				objButton.SetActive(true);
				labelName.gameObject.SetActive(true);
				spriteChange.gameObject.SetActive(true);
				labelName.text = "equip";
			} else {
				objLock.SetActive(false);

				spriteGun.gameObject.SetActive(false);
				objButton.SetActive(true);
				labelName.gameObject.SetActive(true);
				spriteChange.gameObject.SetActive(true);
				spriteGun.gameObject.SetActive(true);
				spriteGun.spriteName = "gun" + Profile.secondary_weapon;
				spriteGun.MakePixelPerfect();
				labelName.text = "change";
			}
		}
	}
	
	public void LockClick() {
		
	}
	
	public void ButtonClick() {
		
	}
}
