/*
 * Activates itself and shows a percent as text, e.g. 25 becomes "+25%".
 */
using UnityEngine;

public class WeaponMenuDmgAddEffect : MonoBehaviour
{
	public UILabel label;
	
	public void Show(int percent)
	{
		gameObject.SetActive(true);
		label.text = "+" + percent + "%";
	}
}
