/*
 * Shows the selected stage's mission title, description and rewards in a panel that zooms open and
 * shut through its TweenScale and TweenUIPanel components. FadeEnd reads the panel alpha to tell
 * whether a show or a hide has finished, and fires the matching delegate. Every frame, Update
 * polls the selected stage through Check. When Check reports the stage finished, the point display
 * is rebuilt and the panel hides. Otherwise the reward line is rewritten with the string Check
 * supplies.
 */
using UnityEngine;

public class MissionMenuInfo : MonoBehaviour {

	public UILabel titleLabel;
	public UILabel rewardLabel;
	public UILabel introLabel;

	private UIPanel panel;
	private TweenScale scaleTweener;
	private TweenUIPanel panelTweener;

	public System.Action hideEndDelegate;
	public System.Action showEndDelegate;

	void Awake() {
		panel = GetComponent<UIPanel>();
		scaleTweener = GetComponent<TweenScale>();
		panelTweener = GetComponent<TweenUIPanel>();
		// ResetFactor calls both tweeners without a null check, so the object needs TweenScale and
		// TweenUIPanel attached before Awake runs.
		ResetFactor();
	}
	
	void Start() {
		// The panel starts hidden and only appears once ZoomOut activates it.
		gameObject.SetActive(false);
	}

	public void ZoomOut() {
		// Without a TweenScale both zoom calls do nothing, and ZoomOut then does not activate the
		// object either.
		if(scaleTweener == null) return;
		gameObject.SetActive(true);
		scaleTweener.Play(true);
		panelTweener.Play(true);
	}

	public void ZoomIn() {
		if(scaleTweener == null) return;
		scaleTweener.Play(false);
		panelTweener.Play(false);
	}

	public void Hide() {
		ZoomIn();
	}
	
	public void ResetFactor() {
		scaleTweener.ResetFactor();
		panelTweener.ResetFactor();
	}

	public void Refresh() {
		StageData data = StageDataManager.selectData;
		GameWordItem wordItem = data.wordItem;
		// The title depends on line type first and mode second. Modes with no case leave the
		// previous title text in place.
		switch(data.levelLineType) {
		case LevelLineType.LEVEL_BONUS_LINE:
			titleLabel.text = "bonus: SSS";
			break;
		case LevelLineType.LEVEL_MAIN_LINE:
		case LevelLineType.LEVEL_BRANCH_LINE:
			switch(data.mode) {
			case LevelMode.LEVEL_BOSS:
			case LevelMode.LEVEL_CALL_BOSS:
				titleLabel.text = "boss: SSS";
				break;
			case LevelMode.LEVEL_RESCUE:
				titleLabel.text = "kills: SS";
				break;
			case LevelMode.LEVEL_SURVIVE:
				titleLabel.text = "survive: SS";
				break;
			}
			break;
		case LevelLineType.LEVEL_RANDOM_LINE:
			switch(data.mode) {
			case LevelMode.LEVEL_BOSS:
			case LevelMode.LEVEL_CALL_BOSS:
				titleLabel.text = "boss: S";
				break;
			case LevelMode.LEVEL_RESCUE:
				titleLabel.text = "kills: S";
				break;
			case LevelMode.LEVEL_SURVIVE:
				titleLabel.text = "survive: S";
				break;
			}
			break;
		}
		introLabel.text = wordItem.description;
		
		rewardLabel.text = "reward    " + data.goldReward + "G    " + data.cashReward + "C";
		
		// Zeroing lastTime and calling Update directly runs Check at once, so the reward line is
		// set now instead of on the next frame.
		StageDataManager.selectData.lastTime = 0;
		Update();
	}

	public void FadeEnd() {
		// Above 0.5 alpha counts as a finished show and below it as a finished hide. At exactly
		// 0.5 nothing fires.
		if(panel.alpha > 0.5f && showEndDelegate != null) {
			showEndDelegate();
		} else if(panel.alpha < 0.5f && hideEndDelegate != null) {
			hideEndDelegate();
			// The panel deactivates only when a hide delegate is attached.
			gameObject.SetActive(false);
		}
	}
	
	void Update() {
		StageDataManager.selectData.Check(FinishAction, UpdateAction);
	}
	
	private void FinishAction() {
		Menu.INSTANCE.missionMenu.points.SetPointDisplay();
		Hide();
	}
	
	private void UpdateAction(string updateString) {
		rewardLabel.text = updateString + "  reward    " + StageDataManager.selectData.goldReward + "G    " + StageDataManager.selectData.cashReward + "C";
	}
}
