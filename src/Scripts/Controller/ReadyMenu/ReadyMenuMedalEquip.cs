/*
 * One equip slot holding a medal's icon. Equipping writes the choice to the profile at once, flies
 * the icon from the medal's position to the slot centre, and then reports EquipEnd. Unequipping
 * flies the icon back and reports UnequipEnd, leaving the listener to clear the profile. Both
 * moves share one TweenPosition on the icon, added on first use, and call back by method name.
 */
using UnityEngine;

public class ReadyMenuMedalEquip : MonoBehaviour {
	public delegate void ReadyMenuMedalEquipDelegate(ReadyMenuMedalEquip medalEquip);
	
	public int boxIndex;
	public GameObject objLock;
	public UISprite spriteItem;
	
	public ReadyMenuMedalEquipDelegate equipEndDelegate;
	public ReadyMenuMedalEquipDelegate unequipEndDelegate;
	
	private static Vector3 spriteTargetPosition = Vector3.zero;
	
	private static string iconSpriteNamePrefix = "readymenu_icon_";
	/// <summary>
	/// Indexed by the addition index, e.g. index 1 gives "readymenu_icon_armor".
	/// </summary>
	private static string[] iconSpriteNameSuffix = {"noreload", "armor", "infinity", "dmg", "frate", "cash", "exp", "crit"};

	public void SetLocked(bool isLocked) {
		objLock.SetActive(isLocked);
	}
	
	public void SetAddition(int index) {
		if(index < 0) {
			spriteItem.gameObject.SetActive(false);
		} else {
			spriteItem.spriteName = iconSpriteNamePrefix + iconSpriteNameSuffix[index];
			spriteItem.MakePixelPerfect();
		}
	}

	public void SetAdditionEquip(int index, Vector3 startPosition) {
		Profile.additional_equiped[boxIndex] = index;
		Profile.UpdateAddition();

		// The world position takes this slot's depth and is converted to local space, because the
		// icon and tween work in local coordinates, where the slot centre is the zero target.
		startPosition.z = this.transform.position.z;
		startPosition = this.transform.InverseTransformPoint(startPosition);
		spriteItem.transform.localPosition = startPosition;
		spriteItem.gameObject.SetActive(true);
		spriteItem.spriteName = iconSpriteNamePrefix + iconSpriteNameSuffix[index];
		spriteItem.MakePixelPerfect();

		TweenPosition tweener = spriteItem.GetComponent<TweenPosition>();
		if(tweener == null) {
			tweener = spriteItem.gameObject.AddComponent<TweenPosition>();
		}
		
		tweener.from = startPosition;
		tweener.to = spriteTargetPosition;
		tweener.duration = 0.15f;
		tweener.method = UITweener.Method.EaseOut;
		tweener.eventReceiver = gameObject;
		tweener.callWhenFinished = "EquipEnd";
		
		tweener.ResetFactor();
		tweener.Play(true);

		// The grid is refreshed now rather than at EquipEnd, because the profile already counts
		// the medal as equipped.
		Menu.INSTANCE.readyMenu.medals.Refresh();
		AudioManager.INSTANCE.Play("gun_equip");
	}

	public void SetAdditionUnequip(Vector3 startPosition) {
		startPosition.z = this.transform.position.z;
		startPosition = this.transform.InverseTransformPoint(startPosition);

		TweenPosition tweener = spriteItem.GetComponent<TweenPosition>();
		if(tweener == null) {
			tweener = spriteItem.gameObject.AddComponent<TweenPosition>();
		}

		tweener.from = spriteTargetPosition;
		tweener.to = startPosition;
		tweener.duration = 0.2f;
		tweener.method = UITweener.Method.EaseOut;
		tweener.eventReceiver = gameObject;
		tweener.callWhenFinished = "UnequipEnd";
		
		tweener.ResetFactor();
		tweener.Play(true);
		AudioManager.INSTANCE.Play("gun_unequip");
	}

	public void ItemClick() {
		int addition = Profile.additional_equiped[boxIndex];
		if(addition < 0) {
			Debug.Log("Item Index smaller than 0");
			return;
		}
		// The equipped value is used directly as a position in the grid's medal array, so that
		// array must be ordered by medal index.
		SetAdditionUnequip(Menu.INSTANCE.readyMenu.medals.medals[addition].itemPos);
	}

	public void EquipEnd() {
		if(equipEndDelegate != null) {
			equipEndDelegate(this);
		}
	}
	
	public void UnequipEnd() {
		spriteItem.gameObject.SetActive(false);
		if(unequipEndDelegate != null) {
			unequipEndDelegate(this);
		}
	}
}
