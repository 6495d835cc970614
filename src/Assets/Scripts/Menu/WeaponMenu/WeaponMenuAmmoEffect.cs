/*
 * Shows each text on the next label in turn, wrapping around.
 */
using UnityEngine;

public class WeaponMenuAmmoEffect : MonoBehaviour
{
	public WeaponMenuAmmoLabel[] ammoLabels;
	
	private int index;
	
	public void Show(string text)
	{
		ammoLabels[index].Show(text);
		index = (index + 1) % ammoLabels.Length;
	}
}
