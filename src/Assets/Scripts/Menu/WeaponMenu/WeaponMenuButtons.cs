/*
 * Switches between two button groups, the main list buttons and the detail view buttons, by
 * playing their tweeners forward or backward. Showing one group rewinds and plays it in while the
 * other plays out; Hide plays both out, and ResetFactor rewinds both.
 */
using UnityEngine;

public class WeaponMenuButtons : MonoBehaviour
{
	public GameObject mainObj;
	public GameObject infoObj;
	public UITweener[] mainBtnTweeners;
	public UITweener[] infoBtnTweeners;

	public void ResetFactor()
	{
		for (int i=0; i<mainBtnTweeners.Length; ++i)
		{
			mainBtnTweeners[i].ResetStart();
			mainBtnTweeners[i].ResetFactor();
		}
		for (int i=0; i<infoBtnTweeners.Length; ++i)
		{
			infoBtnTweeners[i].ResetStart();
			infoBtnTweeners[i].ResetFactor();
		}
	}
	
	public void ShowMainButtons()
	{
		// Only mainObj is activated here; infoObj is left as it is.
		mainObj.SetActive(true);
		for (int i=0; i<mainBtnTweeners.Length; ++i)
		{
			mainBtnTweeners[i].ResetStart();
			mainBtnTweeners[i].Play(true);
		}
		for (int i=0; i<infoBtnTweeners.Length; ++i)
		{
			infoBtnTweeners[i].Play(false);
		}
	}
	
	public void ShowInfoButtons()
	{	
		infoObj.SetActive(true);
		for (int i=0; i<mainBtnTweeners.Length; ++i)
		{
			mainBtnTweeners[i].Play(false);
		}
		for (int i=0; i<infoBtnTweeners.Length; ++i)
		{
			infoBtnTweeners[i].ResetStart();
			infoBtnTweeners[i].Play(true);
		}
	}
	
	public void Hide()
	{
		for (int i=0; i<mainBtnTweeners.Length; ++i)
		{
			mainBtnTweeners[i].Play(false);
		}
		for (int i=0; i<infoBtnTweeners.Length; ++i)
		{
			infoBtnTweeners[i].Play(false);
		}
	}
}
