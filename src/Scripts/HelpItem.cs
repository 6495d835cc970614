/*
 * Handles one help or tutorial step. Showing it hides its panel and tip, then reveals them after
 * an optional delay. The tip animates only on a first show, and when that animation ends, tutorial
 * touches are enabled again. A click forwards to the targeted menu, logs some steps, queues the
 * next tutorial step and hides the item.
 */
using UnityEngine;

public class HelpItem : MonoBehaviour {

	public TweenUIPanel panelTweener;
	public HelpTipBox tip;

	/// <summary>
	/// TutorialController sets this to the item's array position, and Click switches on it.
	/// </summary>
	public int index;
	public float delay;

	private float timer;
	private bool isFirstShow;

	public void Show()
	{
		Show(false);
	}

	public void Show(bool isFirstShow)
	{
		this.isFirstShow = isFirstShow;
		this.gameObject.SetActive(true);

		// The panel and tip start hidden, so nothing appears before the delay has passed.
		panelTweener.ResetFactor();
		panelTweener.gameObject.SetActive(false);
		tip.gameObject.SetActive(false);

		timer = 0;
		// With no delay the content shows at once; setting timer to 1 puts it above a delay of 0,
		// so Update does not show it a second time.
		if(delay == 0){
			ShowWithoutDelay();
			timer = 1;
		}
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}

	void Update () {
		// Counts until timer passes delay. For example, with a delay of 0.5 the content appears on
		// the first frame where the summed time exceeds 0.5, and then counting stops.
		if(timer <= delay){
			timer += Time.deltaTime;
			if(timer > delay){
				ShowWithoutDelay();
			}
		}
	}

	void ShowWithoutDelay()
	{
		panelTweener.gameObject.SetActive(true);
		tip.gameObject.SetActive(true);

		panelTweener.enabled = true;
		// On a repeat show the tip is hidden again and only the panel stays visible.
		if(isFirstShow && tip != null){
			tip.Show();
			tip.showEndDelegate = ShowEnd;
		}else if(tip != null){
			tip.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Runs when the tip animation ends and re-enables the touches that TutorialController.Show
	/// disabled.
	/// </summary>
	public void ShowEnd()
	{
		Menu.SetTutorialTouchable(true);
	}

	/// <summary>
	/// The cases follow the tutorial order twice: 0–9 are the first weapon, mission and play pass,
	/// and 10–21 are the second. Most cases also call TutorialController.Show to show the next
	/// step.
	/// </summary>
	public void Click()
	{
		switch(index){
		case 0:
			Menu.INSTANCE.firstpageMenu.SendMessage("WeaponClick");
			TutorialController.INSTANCE.Show();
			// Logs a tutorial analytics event keyed by the step name.
			var seg_1 = new System.Collections.Generic.Dictionary<string, string>();
			seg_1.Add("step", "weapon_1");	
			CountlyController.recordEvent("tutorial", seg_1);
			break;
		case 1:
			Menu.INSTANCE.weaponMenu.info.SendMessage("InfoClick");
			TutorialController.INSTANCE.Show();
			break;
		case 2:
			Menu.INSTANCE.weaponMenu.SendMessage("BuyClick");
			break;
		case 3:
			Menu.INSTANCE.weaponMenu.info.SendMessage("EquipClick");
			TutorialController.INSTANCE.Show();
			break;
		case 4:
			Menu.INSTANCE.weaponMenu.info.SendMessage("AmmoClick");
			TutorialController.INSTANCE.Show();
			break;
		case 5:
			Menu.INSTANCE.weaponMenu.SendMessage("InfoBackClick");
			TutorialController.INSTANCE.Show();
			break;
		case 6:
			Menu.INSTANCE.weaponMenu.SendMessage("BackClick");
			TutorialController.INSTANCE.Show();
			var seg_2 = new System.Collections.Generic.Dictionary<string, string>();
			seg_2.Add("step", "back_1");	
			CountlyController.recordEvent("tutorial", seg_2);
			break;
		case 7:
			// Opens the mission point picked by MissionMenuPointController.targetIndex.
			Menu.INSTANCE.missionMenu.points.points[MissionMenuPointController.targetIndex].MissionClick();
			TutorialController.INSTANCE.Show();
			break;
		case 8:
			Menu.INSTANCE.firstpageMenu.SendMessage("AcceptClick");
			TutorialController.INSTANCE.Show();
			var seg_3 = new System.Collections.Generic.Dictionary<string, string>();
			seg_3.Add("step", "accept_1");	
			CountlyController.recordEvent("tutorial", seg_3);
			break;
		case 9:
			Menu.INSTANCE.readyMenu.SendMessage("PlayClick");
			var seg = new System.Collections.Generic.Dictionary<string, string>();
			seg.Add("step", "play_1");	
			CountlyController.recordEvent("tutorial", seg);
			break;
		case 10:
			Menu.INSTANCE.firstpageMenu.SendMessage("WeaponClick");
			TutorialController.INSTANCE.Show();
			var seg_4 = new System.Collections.Generic.Dictionary<string, string>();
			seg_4.Add("step", "weapon_2");	
			CountlyController.recordEvent("tutorial", seg_4);
			break;
		case 11:
			Menu.INSTANCE.weaponMenu.SendMessage("TalosCheck");
			TutorialController.INSTANCE.Show();
			break;
		case 12:
			Menu.INSTANCE.weaponMenu.info.SendMessage("InfoClick");
			TutorialController.INSTANCE.Show();
			break;
		case 13:
			Menu.INSTANCE.weaponMenu.SendMessage("BuyClick");
			break;
		case 14:
			Menu.INSTANCE.weaponMenu.SendMessage("BuyClick");
			break;
		case 15:
			Menu.INSTANCE.weaponMenu.info.SendMessage("EquipClick");
			TutorialController.INSTANCE.Show();
			break;
		case 16:
			Menu.INSTANCE.weaponMenu.info.SendMessage("AmmoClick");
			TutorialController.INSTANCE.Show();
			break;
		case 17:
			Menu.INSTANCE.weaponMenu.SendMessage("InfoBackClick");
			TutorialController.INSTANCE.Show();
			break;
		case 18:
			Menu.INSTANCE.weaponMenu.SendMessage("BackClick");
			TutorialController.INSTANCE.Show();
			var seg_5 = new System.Collections.Generic.Dictionary<string, string>();
			seg_5.Add("step", "back_2");	
			CountlyController.recordEvent("tutorial", seg_5);
			break;
		case 19:
			Menu.INSTANCE.missionMenu.points.points[MissionMenuPointController.targetIndex].MissionClick();
			TutorialController.INSTANCE.Show();
			break;
		case 20:
			Menu.INSTANCE.firstpageMenu.SendMessage("AcceptClick");
			TutorialController.INSTANCE.Show();
			var seg_6 = new System.Collections.Generic.Dictionary<string, string>();
			seg_6.Add("step", "accept_2");	
			CountlyController.recordEvent("tutorial", seg_6);
			break;
		case 21:
			Menu.INSTANCE.readyMenu.SendMessage("PlayClick");
			// The last step ends the tutorial, so later TutorialController.Show calls return early
			// and HelpController can show help again.
			Profile.isTutorial = false;
			var seg_7 = new System.Collections.Generic.Dictionary<string, string>();
			seg_7.Add("step", "play_2");	
			CountlyController.recordEvent("tutorial", seg_7);
			break;
		}

		// Every click hides this item, whatever its index.
		Hide();
	}
}
