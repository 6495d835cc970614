/*
 * Draws a mission marker on the rotating globe. Three rings grow from scale 1 to 100 in a loop
 * while fading. The whole marker fades and shrinks as it turns away from world forward, and its
 * colliders switch off on the far side. SetStageData sets the name label, sizes the text collider
 * to it, and colours the icon by line type and boss mode. Each frame Check updates the label or
 * refreshes all points.
 */
using UnityEngine;

public class MissionMenuPoint : MonoBehaviour {
	
	public delegate void MissionMenuPointDelegate(MissionMenuPoint point);
	
	private const float growSpeed = 0.5f;
	private const float minScale = 0.5f;
	public int index;

	public Transform ballTransform;

	public UISprite[] circles;
	public UISprite point;
	public Transform spinTrans;
	public UISprite line;
	public UILabel label;
	public UISprite icon;
	public UISprite iconBorder;
	private Collider[] colliders;
	public BoxCollider textCollider;
	
	private float[] circleAlphas;
	
	/// <summary>
	/// This is 1 when the marker faces world forward, 0 side-on and negative facing away.
	/// </summary>
	private float _alpha { get { return Vector3.Dot(transform.forward, Vector3.forward); } }
	
	private StageData stageData;
	private static Vector3 maxCircleSize = new Vector3(100, 100, 1);
	private static Vector3 minCircleSize = new Vector3(1, 1, 1);
	private static Quaternion spinRot = new Quaternion(0, 0, 0, 1);
	
	private static Color bossColor = new Color(0.9f, 0.4f, 0f);
	private static Color normalColor = Color.white;
	private static Color mainColor = new Color(1f, 0.9f, 0.4f);
	
	public MissionMenuPointDelegate pointClickDelegate;
	
	void Awake() {
		// Phases spaced by a third keep the three rings evenly apart.
		circleAlphas = new float[]{0, 0.33f, 0.66f};
		// Inactive children are included so their colliders are toggled too.
		colliders = GetComponentsInChildren<Collider>(true);
	}
	
	void Update() {
		for(int i = 0; i < circleAlphas.Length; i++) {
			circleAlphas[i] += Time.deltaTime * growSpeed;
			// Subtracting 1 keeps the overshoot. For example, 0.99 plus 0.02 wraps to 0.01.
			if(circleAlphas[i] >= 1) circleAlphas[i] -= 1;
			circles[i].transform.localScale = Vector3.Lerp(minCircleSize, maxCircleSize, circleAlphas[i]);
		}

		float alpha = _alpha;
		// At exactly 0, facing side-on, clicks are disabled.
		if(alpha <= 0) {
			SetCollider(false);
		} else {
			SetCollider(true);
		}
		SetAlpha(alpha);
		
		if(stageData != null) {
			stageData.Check(FinishedAction, UpdateAction);
		}
	}
	
	private void FinishedAction() {
		Menu.INSTANCE.missionMenu.points.SetPointDisplay();
	}
	
	private void UpdateAction(string time) {
		label.text = time;
	}

	public void ResetRot() {
		spinTrans.rotation = spinRot;
	}
	
	private void SetAlpha(float alpha) {
		alpha = Mathf.Clamp01(alpha);
		for(int i = 0; i < circleAlphas.Length; i++) {
			// Ring alpha falls with the square of its growth. At growth 0.5 and alpha 1, that
			// gives 0.25.
			circles[i].alpha = (1 - circleAlphas[i]) * (1 - circleAlphas[i]) * alpha;
		}
		point.alpha = alpha;
		line.alpha = alpha;
		label.alpha = alpha;
		icon.alpha = alpha;
		iconBorder.alpha = alpha;
		// The marker scales from 0.5 when side-on or behind up to 1 when facing forward.
		float sc = 0.5f * alpha + 0.5f;
		transform.localScale = new Vector3(sc, sc, sc);
	}

	private void SetCollider(bool enabled) {
		for(int i = 0; i < colliders.Length; i++) {
			colliders[i].enabled = enabled;
		}
	}
	
	public void SetStageData(StageData data) {
		stageData = data;
		label.text = data.wordItem.missionName.ToLower();
		
		// The collider width comes from the label's size after the new text is set. Its centre is
		// shifted by half so the box starts at the label's origin.
		float labelTextLength = label.relativeSize.x;
		textCollider.center = new Vector3(labelTextLength / 2, 0, -1);
		textCollider.size = new Vector3(labelTextLength, 1.2f, 0);
		
		switch(stageData.levelLineType) {
		case LevelLineType.LEVEL_MAIN_LINE:
			icon.spriteName = "icon_mission_main";
			icon.color = mainColor;
			break;
		case LevelLineType.LEVEL_BRANCH_LINE:
			icon.spriteName = "icon_mission_sub";
			icon.color = normalColor;
			break;
		case LevelLineType.LEVEL_BONUS_LINE:
			icon.spriteName = "icon_mission_bonus";
			icon.color = normalColor;
			break;
		case LevelLineType.LEVEL_RANDOM_LINE:
			icon.spriteName = "icon_mission_random";
			icon.color = normalColor;
			break;
		}
		icon.MakePixelPerfect();

		// Boss modes replace the colour chosen by line type. The icon sprite is kept.
		switch(stageData.mode) {
		case LevelMode.LEVEL_BOSS:
		case LevelMode.LEVEL_CALL_BOSS:
			icon.color = bossColor;
			break;
		case LevelMode.LEVEL_SURVIVE:
		case LevelMode.LEVEL_RESCUE:
			break;
		}
		
		if(stageData != null) {
			// lastTime is set to -2 before an immediate Check, so the label is updated now rather
			// than on the next Update.
			stageData.lastTime = -2f;
			stageData.Check(FinishedAction, UpdateAction);
		}
	}
	
	public void MissionClick() {
		AudioManager.INSTANCE.Play("choose_mission");
		if(pointClickDelegate != null) {
			pointClickDelegate(this);
		}
		StageDataManager.selectData = stageData;
		
		HelpController.Hide(HelpType.FPRANDOM);
		if(!Profile.helpShown[(int)HelpType.FPMissionAccept]) {
			HelpController.Show(HelpType.FPMissionAccept);
		}
	}
}
