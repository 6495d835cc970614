/*
 * Rotates the mission globe from touchpad drags plus a constant auto spin, and decays the drag
 * speed over time. It shows the point markers that have stage data and reports a chosen point
 * through checkEndDelegate. Two static indices keep track of the chosen point across instances.
 * Show uses them to reactivate the last selected point, or else the point whose stage has the
 * lowest line type.
 */
using UnityEngine;

public class MissionMenuPointController : MonoBehaviour {
	
	private const float sensitiveX = 3.5f;
	private const float sensitiveY = 2f;
	
	private const float baseMaxSpeed = 120f;
	private const float smoothBaseAcc = 0.2f;
	private const float smoothResistance = 150f;
	private const float minSmoothResistance = 0.5f;
	
	private static Vector2 autoRotateSpeed = new Vector2(-1.5f, -0.7f);
	
	/// <summary>
	/// It is static, so the last chosen point is remembered across instances and across Show calls.
	/// </summary>
	private static int selectedPointIndex = -1;
	public static int targetIndex = -1;
	
	public TweenUIPanel panelTweener;
	public MissionMenuPointNew[] points;
	private Vector2 rotateSpeed = Vector2.zero;
	
	private MissionMenuPointNew nowCheckedPoint;
	
	private bool isToHide;
	
	public System.Action checkEndDelegate;
	
	void Awake() {
		foreach(MissionMenuPointNew p in points) {
			p.pointClickDelegate += MissionMenuPointClick;
		}
	}
	
	void Start() {
		Menu.INSTANCE.touchpad.dragDelegate += MenuTouchpadDrag;
		SetPointDisplay();
	}
	
	void Update() {
		ApplyRotate();
	}
	
	public void Show() {
		gameObject.SetActive(true);
		nowCheckedPoint = null;
		panelTweener.ResetFactor();
		panelTweener.Play(true);
		// Show clears nowCheckedPoint before SetToPoint, so clicks are accepted again.
		SetToPoint();
		rotateSpeed = Vector2.zero;
	}
	
	public void Hide() {
		isToHide = true;
		panelTweener.Play(false);
	}
	
	public void Fade() {
		isToHide = false;
		panelTweener.Play(false);
	}
	
	public void ResetFactor() {
		panelTweener.ResetFactor();
	}
	
	private void ApplyRotate() {
		if(Profile.isTutorial) return;
		
		// Vertical drag speed, doubled, turns the globe about the world X axis. Horizontal drag
		// speed, times 3.5, turns it about Y. The auto speed keeps it turning even when the drag
		// speed is zero.
		transform.Rotate(new Vector3(rotateSpeed.y * 2 + autoRotateSpeed.y, rotateSpeed.x * sensitiveX + autoRotateSpeed.x, 0) * Time.smoothDeltaTime, Space.World);
		float magnitude = rotateSpeed.magnitude;
		if(magnitude > 0) {
			// The decay rate scales with speed. At magnitude 60 the lerp factor is 0.5, so the
			// speed drops by 75.25 per second. Near zero it drops by only about 0.5 per second.
			float smoothAmount = Mathf.Lerp(minSmoothResistance, smoothResistance, magnitude / baseMaxSpeed);
			float target = Mathf.Max(magnitude - smoothAmount * Time.smoothDeltaTime, 0);
			// The vector is rescaled rather than reset so that the drag direction is kept.
			rotateSpeed *= target / magnitude;
		}
	}
	
	public bool isChecked { get { return nowCheckedPoint != null; } }
	
	public void ReleaseCheck() {
		if(nowCheckedPoint != null) {
			nowCheckedPoint.gameObject.SetActive(true);
			nowCheckedPoint = null;
		}
	}
	
	public void CheckEnd() {
		Menu.SetTouchable(true);
		Hide();
		if(checkEndDelegate != null) checkEndDelegate();
	}
	
	public void FadeEnd() {
		float p = panelTweener.alpha;
		// At exactly 0.5 neither branch runs.
		if(p > 0.5f) {
			ShowEnd();
		} else if(p < 0.5f) {
			HideEnd();
		}
	}
	
	private void ShowEnd() {
		
	}
	
	private void HideEnd() {
		// Only Hide deactivates the object. Fade leaves it active at zero alpha.
		if(isToHide) gameObject.SetActive(false);
	}
	
	private void MissionMenuPointClick(MissionMenuPointNew point) {
		// While a point is checked, further clicks are ignored until Show clears it.
		if(isChecked) return;
		Menu.SetTouchable(false);
		selectedPointIndex = point.index;
		nowCheckedPoint = point;
		StageDataManager.SelectStageData(point.index);
		CheckEnd();
	}

	private void SetToPoint() {
		// The remembered point is used only if its stage still has data.
		if(selectedPointIndex >= 0 && StageDataManager.GetStageData(selectedPointIndex) != null) {
			SetToPoint(points[selectedPointIndex]);
			return;
		}
		
		int pointCount = points.Length;
		targetIndex = -1;
		for(int i = 0; i < pointCount; i ++) {
			StageData sd = StageDataManager.GetStageData(i);
			if(sd == null) continue;
			if(targetIndex < 0) {
				targetIndex = i;
			} else {
				StageData lastSd = StageDataManager.GetStageData(targetIndex);
				// Strictly lower wins, so on ties the earliest index is kept.
				if(sd.levelLineType < lastSd.levelLineType) {
					targetIndex = i;
				}
			}
		}
		if(targetIndex >= 0) {
			SetToPoint(points[targetIndex]);
		}
	}
	
	public bool IsRandomMissionExist() {
		int count = points.Length;
		for(int i = 0; i < count; i++) {
			StageData sd = StageDataManager.GetStageData(i);
			if(sd != null && sd.levelLineType == LevelLineType.LEVEL_RANDOM_LINE) {
				return true;
			}
		}
		return false;
	}
	
	private void SetToPoint(MissionMenuPointNew point) {
		selectedPointIndex = point.index;
		point.gameObject.SetActive(true);
	}
	
	public void SetPointDisplay() {
		int count = points.Length;
		for(int i = 0; i < count; i ++) {
			if(StageDataManager.IsStageDataIn(i)) {
				points[i].SetStageData(StageDataManager.GetStageData(i));
				points[i].gameObject.SetActive(true);
			} else {
				points[i].gameObject.SetActive(false);
			}
		}
	}
	
	private void MenuTouchpadDrag(Vector2 delta) {
		// X is negated so that dragging turns the globe the other way about Y.
		delta.x = -delta.x;
		rotateSpeed += delta * smoothBaseAcc;
		float magnitude = rotateSpeed.magnitude;
		// Speed is capped at 120. For example, (200, 0) becomes (120, 0).
		if(magnitude > baseMaxSpeed) {
			rotateSpeed *= baseMaxSpeed / magnitude;
		}
	}
}
