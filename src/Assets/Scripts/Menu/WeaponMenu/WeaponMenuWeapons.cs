using UnityEngine;

// The gun grid of the weapon menu: the Evo guns or the Talos guns.
public class WeaponMenuWeapons : MonoBehaviour
{
	public GameObject evoObj;
	public GameObject talosObj;
	public UITweener[] tweeners;

	public void ResetFactor()
	{
		for (int i=0; i<tweeners.Length; ++i)
		{
			tweeners[i].ResetPlay();
		}
	}

	public void ShowEvo()
	{
		Show(evoObj, talosObj);
	}

	public void ShowTalos()
	{
		Show(talosObj, evoObj);
	}

	/// <summary>
	/// Both grids share one set of tweeners. They are reset to their start before playing forward,
	/// so every tab switch replays the entry animation.
	/// </summary>
	private void Show(GameObject shown, GameObject hidden)
	{
		shown.SetActive(true);
		hidden.SetActive(false);
		for (int i=0; i<tweeners.Length; ++i)
		{
			tweeners[i].ResetStart();
			tweeners[i].Play(true);
		}
	}

	public void Hide()
	{
		for (int i=0; i<tweeners.Length; ++i)
		{
			tweeners[i].Play(false);
		}
	}
}
