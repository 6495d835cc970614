/*
 * Runs the ready menu's medal grid and its info line. Clicking a medal the player owns none of
 * opens a buy or charge message. Otherwise the click hands the medal to the slot chosen in the
 * profile. Pressing a medal cross-fades the info line to that medal's name and description.
 */
using UnityEngine;

public class ReadyMenuMedals : MonoBehaviour {
	private const string infoText = "Click to equip or unequip or buy your extra";
	public ReadyMenuMedal[] medals;
	public UILabel labelInfo;
	
	private string targetText = string.Empty;
	
	void Awake() {
		for(int i = 0; i < medals.Length; i++) {
			medals[i].medalClickDelegate += MedalClick;
			medals[i].medalDownDelegate += MedalDown;
		}
	}
	
	public void Show() {
		ShowInfoWithoutAnim(infoText);
	}
	
	public void Refresh() {
		bool[] isEquiped = Profile.additional_isEquiped;
		for(int i = 0; i < medals.Length; i++) {
			int index = medals[i].index;
			medals[i].SetLocked(Profile.additional_locked[index]);
			medals[i].SetState(isEquiped[index]);
		}
	}
	
	public void MedalClick(ReadyMenuMedal medal) {
		bool[] isEquiped = Profile.additional_isEquiped;
		// Equipped medals ignore clicks here, because unequipping goes through the slot's own
		// click.
		if(isEquiped[medal.index]) return;
		
		if(Profile.additional_count[medal.index] <= 0) {
			// Because type is fixed at 1, only gold is compared with the cost, e.g. a cost of 50
			// with 30 gold shows NEED_CHARGE, while 80 gold shows BUY_ADDITION.
			int type = 1;
			int num = Constants.ADDITION_COST[medal.index];
			if(type == 0 && Profile.cash < num || type == 1 && Profile.gold < num) {
				MessageBox.INSTANCE.Show((int)MsgType.NEED_CHARGE, type, num, medal.index);
			} else {
				MessageBox.INSTANCE.Show((int)MsgType.BUY_ADDITION, type, num, medal.index);
			}
			return;
		}
		int slotIndex = Profile.additional_toEquip_index;
		// A negative slot index means no target slot is chosen, so the click does nothing.
		if(slotIndex < 0) return;
		
		Menu.INSTANCE.readyMenu.info.medalEquips[slotIndex].SetAdditionEquip(medal.index, medal.itemPos);
	}
	
	public void MedalDown(ReadyMenuMedal medal) {
		int index = medal.index;
		string str = Constants.ADDITION_NAME[index] + ": " + Constants.ADDITION_INTRO[index];
		ShowInfo(str);
	}
	
	private void CheckTweener() {
		TweenUIAlpha tweener = labelInfo.GetComponent<TweenUIAlpha>();
		if(tweener == null) {
			tweener = labelInfo.gameObject.AddComponent<TweenUIAlpha>();
		}
		
		// Disabling the tweener stops any running fade until the next Play. The receiver lets
		// finish callbacks reach this object by method name.
		tweener.enabled = false;
		tweener.eventReceiver = gameObject;
	}
	
	private void ShowInfoWithoutAnim(string text) {
		labelInfo.text = text;
		CheckTweener();
		
		TweenUIAlpha tweener = labelInfo.GetComponent<TweenUIAlpha>();
		tweener.from = labelInfo.alpha;
		tweener.to = 1.0f;
		tweener.duration = 0.3f;
		
		tweener.ResetFactor();
		tweener.ResetStart();
		tweener.Play(true);
		// Clearing the callback stops a pending ShowInfoMiddle from replacing this text if a
		// fade-out was cut short.
		tweener.callWhenFinished = string.Empty;
	}
	
	private void ShowInfo(string text) {
		targetText = text;
		
		CheckTweener();
		
		TweenUIAlpha tweener = labelInfo.GetComponent<TweenUIAlpha>();
		// Fading from the label's current alpha lets a new press interrupt a fade without a jump.
		// The finish callback then swaps in targetText and fades back in.
		tweener.from = labelInfo.alpha;
		tweener.to = 0.0f;
		tweener.duration = 0.3f;
		
		tweener.ResetFactor();
		tweener.ResetStart();
		tweener.Play(true);
		tweener.callWhenFinished = "ShowInfoMiddle";
	}
	
	public void ShowInfoMiddle() {
		labelInfo.text = targetText;
		
		TweenUIAlpha tweener = labelInfo.GetComponent<TweenUIAlpha>();
		tweener.from = labelInfo.alpha;
		tweener.to = 1.0f;
		tweener.duration = 0.3f;
		
		tweener.ResetFactor();
		tweener.ResetStart();
		tweener.Play(true);
		tweener.callWhenFinished = string.Empty;
	}
}
