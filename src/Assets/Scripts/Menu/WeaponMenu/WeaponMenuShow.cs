using UnityEngine;

// The weapon menu's large view of one gun (its detail page).
public class WeaponMenuShow : MonoBehaviour
{
	public GameObject[] guns; // indexed by GunType

	/// <summary>
	/// Only the child at gunIndex stays active, and an index outside guns hides them all.
	/// </summary>
	public void ShowGun(int gunIndex)
	{
		gameObject.SetActive(true);
		for (int i=0; i<guns.Length; ++i)
		{
			guns[i].SetActive(i == gunIndex);
		}
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
