/*
 * One selectable medal in the ready menu grid. It shows its lock, owned count and equipped tint
 * from the profile, and forwards clicks and presses to whatever subscribed to its delegates.
 */
using UnityEngine;

public class ReadyMenuMedal : MonoBehaviour {
	
	public delegate void ReadyMenuMedalDelegate(ReadyMenuMedal medal);
	
	public int index;
	public UISprite spriteItem;
	public GameObject objLock;
	public UILabel labelNum;
	
	public ReadyMenuMedalDelegate medalClickDelegate;
	public ReadyMenuMedalDelegate medalDownDelegate;
	
	private static Color equipedColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);
	private static Color unequipedColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	private static Color zeroColor = new Color(1.0f, 0.2f, 0.2f, 1.0f);
	public Vector3 itemPos {
		get {
			return spriteItem.transform.position;
		}
	}
	
	public void SetLocked(bool isLocked) {
		spriteItem.gameObject.SetActive(!isLocked);
		labelNum.gameObject.SetActive(!isLocked);
		objLock.SetActive(isLocked);
	}
	
	public void SetState(bool isEquiped) {
		Color color = isEquiped ? equipedColor : unequipedColor;
		spriteItem.color = color;
		labelNum.color = color;

		// The label shows the owned count, except that medals 0 to 2 show "O" once owned. A count
		// of zero or less turns the label red, overriding the equipped grey.
		int num = Profile.additional_count[index];
		labelNum.text = "" + num;
		if(index <= 2 && num > 0) {
			labelNum.text = "O";
		}
		if(num <= 0) {
			labelNum.color = zeroColor;
		}
	}
	
	public void ItemClick() {
		if(medalClickDelegate != null) {
			medalClickDelegate(this);
		}
	}
	
	public void ItemDown() {
		if(medalDownDelegate != null) {
			medalDownDelegate(this);
		}
	}
	
}
