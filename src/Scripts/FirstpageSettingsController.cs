/*
 * Opens and closes a fan of setting items. The on and off buttons start a staggered show or hide
 * on every item, 0.05 s apart. enableClick ignores taps until the last item reports through its
 * delegates that its animation is done. Show resets every item to hidden and allows clicks again,
 * and Hide collapses all items with no stagger.
 */
using UnityEngine;

public class FirstpageSettingsController : MonoBehaviour {

	public GameObject buttonSettingOn;
	public GameObject buttonSettingOff;

	public FirstpageSettingsItem[] settingItems;

	private bool enableClick = true;

	void Awake()
	{
		// Only the last item is hooked because it starts last; with four items it starts 0.15 s
		// after the first.
		settingItems[settingItems.Length-1].showEndDelegate += ShowEnd;
		settingItems[settingItems.Length-1].hideEndDelegate += HideEnd;
	}

	void ShowEnd(){
		enableClick = true;
	}

	void HideEnd(){
		enableClick = true;
	}
	
	public void SettingOnClick()
	{
		if(!enableClick){
			return;
		}
		enableClick = false;
		for(int i=0; i<settingItems.Length; i++){
			settingItems[i].ShowDelay(i*0.05f);
		}
		buttonSettingOn.SetActive(false);
		buttonSettingOff.SetActive(true);
		AudioManager.INSTANCE.Play("show");
	}
	
	public void SettingOffClick()
	{
		if(!enableClick){
			return;
		}
		enableClick = false;
		for(int i=0; i<settingItems.Length; i++){
			settingItems[i].HideDelay(i*0.05f);
		}
		buttonSettingOn.SetActive(true);
		buttonSettingOff.SetActive(false);
		AudioManager.INSTANCE.Play("close");
	}

	public void Hide()
	{
		for(int i=0; i<settingItems.Length; i++){
			// Hide leaves enableClick as it is; the last item's hideEndDelegate sets it to true
			// again.
			settingItems[i].HideDelay(0);
		}
		buttonSettingOn.SetActive(true);
		buttonSettingOff.SetActive(false);
	}
	
	public void Show()
	{
		for(int i=0; i<settingItems.Length; i++){
			settingItems[i].ResetFactor();
		}
		enableClick = true;
	}
}
