/*
 * Switches one day's cell in the daily bonus list between highlighted, with its bottom sprite and
 * corners shown and white labels, and dimmed, with those hidden and grey labels.
 */
using UnityEngine;

public class DailyBonusItem : MonoBehaviour
{
	public UISprite bottom;
	public UILabel dayLabel;
	public UILabel getLabel;
	public GameObject corners;

	/// <summary>
	/// Grey at 40% alpha, shared by every item.
	/// </summary>
	private static Color uncheckedColor = new Color (0.7f, 0.7f, 0.7f, 0.4f);

	public void SetCheck() {
		bottom.gameObject.SetActive (true);
		corners.SetActive (true);
		dayLabel.color = Color.white;
		getLabel.color = Color.white;
	}

	public void ReleaseCheck() {
		bottom.gameObject.SetActive (false);
		corners.SetActive (false);
		dayLabel.color = uncheckedColor;
		getLabel.color = uncheckedColor;
	}
}
