/*
 * Fills the ready menu's info panel from the profile: medal slots, both weapon slots, and the
 * grenade and blood box counts. Awake routes each slot's equip and unequip completion here through
 * delegates. Count changes can be animated with a zoom effect whose callback writes the new value.
 */
using UnityEngine;

public class ReadyMenuInfo : MonoBehaviour {
	public ReadyMenuMedalEquip[] medalEquips;
	
	public ReadyMenuGun gun1;
	public ReadyMenuGun gun2;

	public UILabel grenadeLabel;
	public UILabel bloodboxLabel;

	private static Color zeroColor = new Color(1.0f, 0.2f, 0.2f, 1.0f);

	void Awake() {
		for(int i = 0; i < medalEquips.Length; i++) {
			medalEquips[i].equipEndDelegate += MedalEquipEnd;
			medalEquips[i].unequipEndDelegate += MedalUnequipEnd;
		}
	}
	
	public void Refresh() {
		for(int i = 0; i < medalEquips.Length; i++) {
			// A slot is locked when its box index is not below the unlocked box count, e.g. with a
			// count of 2, slots 0 and 1 are open. An equipped value of -1 hides the slot's icon.
			medalEquips[i].SetLocked(medalEquips[i].boxIndex >= Profile.additional_box_count);
			medalEquips[i].SetAddition(Profile.additional_equiped[medalEquips[i].boxIndex]);
		}
		
		gun1.Refresh();
		gun2.Refresh();

		grenadeLabel.text = "*" + Profile.grenadeNum + "";
		bloodboxLabel.text = "*" + Profile.bloodboxNum + "";

		// A count of zero or less turns the label red, and any positive count turns it white.
		if(Profile.grenadeNum <= 0) {
			grenadeLabel.color = zeroColor;
		} else {
			grenadeLabel.color = Color.white;
		}

		if(Profile.bloodboxNum <= 0) {
			bloodboxLabel.color = zeroColor;
		} else {
			bloodboxLabel.color = Color.white;
		}
	}

	public void UpdateGrenade() {
		ZoomInOutEffect animInstance = ZoomInOutEffect.Play(grenadeLabel.gameObject, 1.5f);
		animInstance.SetEvent(SetGrenade);
	}

	private void SetGrenade() {
		grenadeLabel.color = Color.white;
		grenadeLabel.text = "*" + Profile.grenadeNum;
	}

	public void UpdateBloodBox() {
		ZoomInOutEffect animInstance = ZoomInOutEffect.Play(bloodboxLabel.gameObject, 1.5f);
		animInstance.SetEvent(SetBloodBox);
	}

	public void SetBloodBox() {
		bloodboxLabel.color = Color.white;
		bloodboxLabel.text = "*" + Profile.bloodboxNum;
	}

	public void MedalEquipEnd(ReadyMenuMedalEquip medalEquip) {
		
	}
	
	public void MedalUnequipEnd(ReadyMenuMedalEquip medalEquip) {
		// The profile entry is cleared only here, after the return animation. The medal grid is
		// then refreshed so the medal no longer shows as equipped.
		Profile.additional_equiped[medalEquip.boxIndex] = -1;
		Profile.UpdateAddition();
		Menu.INSTANCE.readyMenu.medals.Refresh();
	}
}
