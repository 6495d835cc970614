/*
 * Draws one mission marker. Its three circle sprites pulse in alpha between 0.2 and 1.
 * SetStageData picks colour, icon and text sprites from the stage's line type and mode, and sets
 * the difficulty letters. Each frame the stage's Check either writes a time string into the label
 * or, once finished, rebuilds every point display. A click notifies the controller and sets the
 * selected stage.
 */
using UnityEngine;

public class MissionMenuPointNew : MonoBehaviour {
	
	public delegate void MissionMenuPointDelegate(MissionMenuPointNew point);
	
	private const float growSpeed = 0.8f;
	public int index;

	public UISprite[] circles;
	public UISprite icon;
	public UISprite text;
	public UILabel diff;
	public UILabel label;
	public UISprite light;
	
	private float[] circleAlphas;
	private int[] dir;
	
	private StageData stageData;
	
	public MissionMenuPointDelegate pointClickDelegate;
	
	void Awake() {
		// Staggered start values of 0.4, 0.6 and 0.8 keep the three circles out of phase.
		circleAlphas = new float[]{0.4f, 0.6f, growSpeed};
		dir = new int[] {1, 1, 1};
		label.text = string.Empty;
		text.depth = 15;
	}
	
	void Update() {
		for(int i = 0; i < circleAlphas.Length; i++) {
			// At 0.8 per second, a full pass from 0.2 to 1 takes 1 second.
			circleAlphas[i] += Time.deltaTime * growSpeed * dir[i];
			// Hitting either bound clamps the value and reverses the direction, so it ping-pongs.
			if(circleAlphas[i] >= 1) {
				circleAlphas[i] = 1;
				dir[i] = -1;
			} else if(circleAlphas[i] <= 0.2f) {
				circleAlphas[i] = 0.2f;
				dir[i] = 1;
			}
			circles[i].alpha = circleAlphas[i];
		}
		
		if(stageData != null) {
			stageData.Check(FinishedAction, UpdateAction);
		}
	}
	
	public void SetStageData(StageData data) {
		stageData = data;
		bool isBoss = stageData.mode == LevelMode.LEVEL_BOSS || stageData.mode == LevelMode.LEVEL_CALL_BOSS;
		bool isRandom = stageData.levelLineType == LevelLineType.LEVEL_RANDOM_LINE;
		bool isBonus = stageData.levelLineType == LevelLineType.LEVEL_BONUS_LINE;
		
		// Bonus is tested before random and boss, so a bonus boss gets the blue bonus sprites.
		if(isBonus) {
			circles[0].spriteName = "c_blue_b";
			circles[1].spriteName = "c_blue_m";
			circles[2].spriteName = "c_blue_s";
			icon.spriteName = "icon_bonus_blue";
			text.spriteName = "text_bonus_blue";
			light.spriteName = "light_blue";
		} else if(isRandom) {
			circles[0].spriteName = "c_green_b";
			circles[1].spriteName = "c_green_m";
			circles[2].spriteName = "c_green_s";
			light.spriteName = "light_green";
			// Modes without a case keep the icon and text sprite names they had before.
			switch(stageData.mode) {
			case LevelMode.LEVEL_RESCUE:
				icon.spriteName = "icon_kill_green";
				text.spriteName = "text_kill_green";
				break;
			case LevelMode.LEVEL_SURVIVE:
				icon.spriteName = "icon_survive_green";
				text.spriteName = "text_survive_green";
				break;
			}
		} else if(isBoss) {
			circles[0].spriteName = "c_red_b";
			circles[1].spriteName = "c_red_m";
			circles[2].spriteName = "c_red_s";
			icon.spriteName = "icon_boss";
			text.spriteName = "text_boss";
			light.spriteName = "light_red";
		} else {
			circles[0].spriteName = "c_blue_b";
			circles[1].spriteName = "c_blue_m";
			circles[2].spriteName = "c_blue_s";
			light.spriteName = "light_blue";
			switch(stageData.mode) {
			case LevelMode.LEVEL_RESCUE:
				icon.spriteName = "icon_kill_blue";
				text.spriteName = "text_kill_blue";
				break;
			case LevelMode.LEVEL_SURVIVE:
				icon.spriteName = "icon_survive_blue";
				text.spriteName = "text_survive_blue";
				break;
			}
		}
		
		text.MakePixelPerfect();
		// The letters sit 2 units right of the text sprite's X scale, which is read after
		// MakePixelPerfect has resized it.
		diff.transform.localPosition = new Vector3(text.transform.localScale.x + 2, -5, 0);
		
		switch(stageData.levelLineType) {
			case LevelLineType.LEVEL_MAIN_LINE:
				diff.text = "SS";
				break;
			case LevelLineType.LEVEL_BRANCH_LINE:
				diff.text = "SS";
				break;
			case LevelLineType.LEVEL_BONUS_LINE:
				diff.text = "SSS";
				break;
			case LevelLineType.LEVEL_RANDOM_LINE:
				diff.text = "S";
				break;
			default:
				break;
		}
		// Boss mode overrides the line-type letters.
		if(isBoss) diff.text = "SSS";
		
		if(stageData != null) {
			// lastTime is set to -2 before an immediate Check, so the label is filled in now
			// rather than on the next Update.
			stageData.lastTime = -2f;
			stageData.Check(FinishedAction, UpdateAction);
		}
	}
	
	public void MissionClick() {
		AudioManager.INSTANCE.Play("choose_mission");
		if(pointClickDelegate != null) {
			pointClickDelegate(this);
		}
		
		// This runs after the click delegate. Anything the delegate triggers therefore sees
		// selectData as StageDataManager.SelectStageData left it.
		StageDataManager.selectData = stageData;
		
		HelpController.Hide(HelpType.FPRANDOM);
		// The accept hint is shown only until Profile records it as shown.
		if(!Profile.helpShown[(int)HelpType.FPMissionAccept]) {
			HelpController.Show(HelpType.FPMissionAccept);
		}
	}

	private void FinishedAction() {
		Menu.INSTANCE.missionMenu.points.SetPointDisplay();
	}
	
	private void UpdateAction(string time) {
		label.text = time;
	}
}
