/*
 * Shows one item type's lock state and count, tinted by selection. Colours are applied in order,
 * so the red zero colour overrides both the checked and unchecked text colours.
 */
using UnityEngine;

public class ShopMenuMedal : MonoBehaviour {
    public ShopItemType type;
    public UISprite icon;
    public GameObject lockSprite;
    public UILabel num;

	private static Color uncheckedColor = new Color(0.5f, 0.5f, 0.5f, 1f);
	private static Color checkedColor = new Color(1f, 1f, 1f, 1f);
	private static Color zeroColor = new Color(1f, 0.2f, 0.2f, 1f);

	public void Refresh(){
		int i = (int) type;

		if (Profile.additional_locked[i]) {
			icon.gameObject.SetActive(false);
			num.gameObject.SetActive(false);
			lockSprite.SetActive(true);

		} else {
			icon.gameObject.SetActive(true);
			num.gameObject.SetActive(true);
			lockSprite.SetActive(false);
		}

		// The count text is written even when the lock hides it. For indices 0 to 2, any positive
		// count is replaced by "O".
		num.text = Profile.additional_count[i] + "";
		if (i <= 2 && Profile.additional_count[i] > 0) {
			num.text = "O";
		}

		if (Constants.SHOP_ITEM_CHECKED_INDEX == i) {
			icon.color = checkedColor;
			num.color = checkedColor;
		} else {
			icon.color = uncheckedColor;
			num.color = uncheckedColor;
		}

		if (Profile.additional_count[i] <= 0) {
			num.color = zeroColor;
		}
	}
}
