/*
 * Numbers its tutorial items by position. Each Show disables touches, shows the step at the saved
 * profile index and moves that index forward.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {

	public static TutorialController INSTANCE;

	public HelpItem[] items;

	void Awake () {
		INSTANCE = this;
		for(int i=0; i<items.Length; i++){
			items[i].index = i;
		}
	}
	
	void Update () {
		// The A and S keys show and hide the first item directly.
		if(Input.GetKeyDown(KeyCode.A)){
			items[0].Show(true);
		}
		if(Input.GetKeyDown(KeyCode.S)){
			items[0].Hide();
		}
	}

	public void Show()
	{
		if(!Profile.isTutorial || Profile.turorialIndex >= items.Length){
			return;
		}

		Menu.SetTutorialTouchable(false);
		items[Profile.turorialIndex].Show(true);
		Profile.turorialIndex ++;
	}
}
