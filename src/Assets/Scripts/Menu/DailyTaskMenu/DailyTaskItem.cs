/*
 * One row of the daily task list. It slides and fades itself in and out with tweeners it adds to
 * its own object on first use. Refresh fills its labels and buttons from the Profile counters
 * according to its DailyTaskType: types up to 3 are kill tasks, 4 to 7 are mission tasks, then
 * comes the video task, and any other type is treated as the offerwall task. Button clicks are
 * passed on, with the row's type, to the two delegates that DailyTaskMenu subscribes to.
 */
using UnityEngine;
using DataCenter.Utils;

public class DailyTaskItem : MonoBehaviour
{
	public DailyTaskType type;
	
	public UILabel rewardLabel;
	public UILabel introLabel;
	public UILabel progLabel;
	
	public UISimpleButton claimBtn;
	public UISimpleButton goBtn;
	
	public UISprite bg;
	/// <summary>
	/// Added to bg's object only when the row first becomes claimable, to pulse the background.
	/// </summary>
	TweenUIAlpha bgAlphaTweener;
	
	public delegate void DailyTaskTypeDelegate(DailyTaskType type);
	public DailyTaskTypeDelegate claimBtnClickDelegate;
	public DailyTaskTypeDelegate goBtnClickDelegate;
	
	private TweenPosition posTweener;
	private TweenUIPanel alphaTweener;
	/// <summary>
	/// Resting position, read once by CheckTweener on first use; all slide targets are offsets from
	/// it.
	/// </summary>
	private Vector3 startPos;
	
	void Awake() {
		claimBtn.clickDelegate += ClaimClick;
		goBtn.clickDelegate += GoClick;
	}

	/// <summary>
	/// Adds the two tweeners on the first call, so every show and hide method calls this before
	/// touching them. startPos is read here, before any tween has moved the row.
	/// </summary>
	void CheckTweener() {
		if (posTweener == null) {
			startPos = transform.localPosition;
			posTweener = gameObject.AddComponent<TweenPosition> ();
			posTweener.enabled = false;
			alphaTweener = gameObject.AddComponent<TweenUIPanel> ();
			alphaTweener.enabled = false;
		}
	}

	public void ShowWithoutAnim ()
	{
		CheckTweener ();
		
		gameObject.SetActive (true);
		
		// Points the tweens at the resting state and disables them, so no pending slide or fade
		// moves the row.
		posTweener.from = startPos;
		alphaTweener.from = 1f;
		
		posTweener.ResetFactor ();
		alphaTweener.ResetFactor ();
		posTweener.enabled = false;
		alphaTweener.enabled = false;
	}

	public void ShowDelay (float delay)
	{
		CheckTweener ();
		
		gameObject.SetActive (true);
		
		// Starts 1500 units to the right and slides to startPos; the delay lets the menu stagger
		// its rows.
		posTweener.from = startPos + new Vector3 (1500f, 0f, 0f);
		posTweener.to = startPos;
		posTweener.delay = delay;
		posTweener.duration = 0.4f;
		posTweener.method = UITweener.Method.EaseInOut;
		posTweener.ResetFactor ();
		posTweener.ResetStart ();
		posTweener.Play (true);
		
		alphaTweener.from = 0f;
		alphaTweener.to = 1f;
		alphaTweener.delay = delay;
		alphaTweener.duration = 0.5f;
		alphaTweener.method = UITweener.Method.Linear;
		alphaTweener.ResetFactor ();
		alphaTweener.ResetStart ();
		// ShowEnd is the finish callback, and it does nothing.
		alphaTweener.callWhenFinished = "ShowEnd";
		alphaTweener.eventReceiver = gameObject;
		alphaTweener.Play (true);
	}
	
	/// <summary>
	/// Same slide-in as ShowDelay with no delay; DailyTaskMenu.ClaimClick uses it to bring in the
	/// next task after a claim.
	/// </summary>
	public void Show ()
	{
		CheckTweener ();
		
		gameObject.SetActive (true);
		
		posTweener.from = startPos + new Vector3 (1500f, 0f, 0f);
		posTweener.to = startPos;
		posTweener.delay = 0f;
		posTweener.duration = 0.4f;
		posTweener.method = UITweener.Method.EaseInOut;
		posTweener.ResetFactor ();
		posTweener.Play (true);
		
		alphaTweener.from = 0f;
		alphaTweener.to = 1f;
		alphaTweener.delay = 0f;
		alphaTweener.duration = 0.5f;
		alphaTweener.method = UITweener.Method.Linear;
		alphaTweener.ResetFactor ();
		alphaTweener.callWhenFinished = "ShowEnd";
		alphaTweener.eventReceiver = gameObject;
		alphaTweener.Play (true);
	}
	
	public void Hide ()
	{
		// Buttons are disabled first so the row can't be clicked again while it slides out;
		// Refresh turns them back on.
		claimBtn.SetEnabled (false);
		goBtn.SetEnabled (false);
		
		CheckTweener ();
		
		// Starts from the current position, so a hide during a slide-in continues from where the
		// row is, then exits 1500 units to the left.
		posTweener.from = transform.localPosition;
		posTweener.to = startPos + new Vector3 (-1500f, 0f, 0f);
		posTweener.delay = 0f;
		posTweener.duration = 0.4f;
		posTweener.method = UITweener.Method.EaseInOut;
		posTweener.ResetFactor ();
		posTweener.Play (true);
		
		alphaTweener.from = 1f;
		alphaTweener.to = 0f;
		alphaTweener.delay = 0f;
		alphaTweener.duration = 0.3f;
		alphaTweener.method = UITweener.Method.Linear;
		alphaTweener.ResetFactor ();
		// HideEnd deactivates the row once the fade finishes.
		alphaTweener.callWhenFinished = "HideEnd";
		alphaTweener.eventReceiver = gameObject;
		alphaTweener.Play (true);
	}

	public void HideDelay (float delay)
	{
		claimBtn.SetEnabled (false);
		goBtn.SetEnabled (false);
		
		CheckTweener ();
		
		posTweener.from = transform.localPosition;
		posTweener.to = startPos + new Vector3 (-1500f, 0f, 0f);
		posTweener.duration = 0.3f;
		posTweener.delay = delay;
		posTweener.method = UITweener.Method.EaseInOut;
		posTweener.ResetStart ();
		posTweener.ResetFactor ();
		posTweener.Play (true);
		
		alphaTweener.from = 1f;
		alphaTweener.to = 0f;
		alphaTweener.duration = 0.2f;
		alphaTweener.method = UITweener.Method.Linear;
		alphaTweener.delay = delay;
		alphaTweener.ResetStart ();
		alphaTweener.ResetFactor ();
		// No finish callback here, so the row stays active after fading; DailyTaskMenu.Show
		// deactivates all rows before showing the next set.
		alphaTweener.callWhenFinished = string.Empty;
		alphaTweener.eventReceiver = null;
		alphaTweener.Play (true);
	}
	
	public void  ShowEnd ()
	{
		
	}
	
	public void  HideEnd ()
	{
		gameObject.SetActive (false);
	}
	
	public void Refresh() {
		// Both buttons start hidden and each branch shows only the one that applies, so no button
		// from an earlier state stays visible.
		claimBtn.gameObject.SetActive (false);
		goBtn.gameObject.SetActive (false);
		bool isAchieved = false;
		if ((int)type <= 3) {
			int index = (int)type;
			int get = Constants.DAILYTASK_ENEMY_GET[index];
			int require = Constants.DAILYTASK_ENEMY_REQUIRE[index];
			int now = Profile.todayEnemyKill;
			
			rewardLabel.text = "reward:" + get + "C";
			introLabel.text = "kill " + require + " scythes";
			// An index of 4 or more means all four kill tasks are claimed. The row then shows no
			// progress and no claim button.
			if (Profile.todayEnemyDailyTaskIndex >= 4) {
				progLabel.gameObject.SetActive (false);
			} else {
				claimBtn.gameObject.SetActive (true);
				progLabel.gameObject.SetActive (true);
				// Progress is not capped: 30 kills against 25 required reads "30/25" and enables
				// the claim button.
				progLabel.text = now + "/" + require;
				if (now >= require) {
					claimBtn.SetEnabled(true);
					isAchieved = true;
				} else {
					claimBtn.SetEnabled(false);
				}
			}
		} else if ((int)type <= 7) {
			// Mission types 4 to 7 map to array slots 0 to 3; the reward is gold, where kill tasks
			// pay cash.
			int index = (int)type - 4;
			int get = Constants.DAILYTASK_MISSION_GET[index];
			int require = Constants.DAILYTASK_MISSION_REQUIRE[index];
			int now = Profile.todayMissionFinished;
			
			rewardLabel.text = "reward:" + get + "G";
			introLabel.text = "finish " + require + " missions";
			if (Profile.todayMissionDailyTaskIndex >= 4) {
				progLabel.gameObject.SetActive (false);
			} else {
				claimBtn.gameObject.SetActive (true);
				progLabel.gameObject.SetActive (true);
				progLabel.text = now + "/" + require;
				if (now >= require) {
					claimBtn.SetEnabled(true);
					isAchieved = true;
				} else {
					claimBtn.SetEnabled(false);
				}
			}
		} else if (type == DailyTaskType.Video) {
			int get = Constants.DAILYTASK_VIDEO_GET;
			
			rewardLabel.text = "reward:" + get + "G";
			// After an ad has ended the claim button shows. Before that the go button shows,
			// enabled only while a video is available.
			if (Profile.todayVideoDailyTaskWatched) {
				claimBtn.gameObject.SetActive (true);
				claimBtn.SetEnabled (true);
				
				isAchieved = true;
			} else {
				if (VungleAndroidPlugin.isVideoAvailable) {
					goBtn.gameObject.SetActive (true);
					goBtn.SetEnabled (true);
				} else {
					goBtn.gameObject.SetActive (true);
					goBtn.SetEnabled (false);
				}
			}
		} else {
			// Its go button is always enabled, and the claim button appears once the Profile flag
			// is set.
			int get = Constants.DAILYTASK_OFFERWALL_GET;
			
			rewardLabel.text = "reward:" + get + "G";
			if (Profile.todayOfferwallDailyTaskFinished) {
				claimBtn.gameObject.SetActive (true);
				claimBtn.SetEnabled (true);
				
				isAchieved = true;
			} else {
				goBtn.gameObject.SetActive (true);
				goBtn.SetEnabled (true);
			}
		}
		
		// Claimable rows pulse their background alpha between 0.12 and 0.4 over 0.6 s each way.
		// Other rows hold 0.12 and stop any running pulse.
		if (isAchieved) {
			if (bgAlphaTweener == null) {
				bgAlphaTweener = bg.gameObject.AddComponent<TweenUIAlpha>();
			}
			
			bgAlphaTweener.from = 0.12f;
			bgAlphaTweener.to = 0.4f;
			bgAlphaTweener.duration = 0.6f;
			bgAlphaTweener.method = UITweener.Method.Linear;
			bgAlphaTweener.style = UITweener.Style.PingPong;
			bgAlphaTweener.ResetFactor();
			bgAlphaTweener.Play(true);
		} else {
			bg.alpha = 0.12f;
			if (bgAlphaTweener != null) {
				bgAlphaTweener.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Passes the row's type on so one menu handler serves all rows.
	/// </summary>
	private void ClaimClick() {
		if (claimBtnClickDelegate != null) {
			claimBtnClickDelegate (type);	
		}
	}
	
	private void GoClick() {
		if (goBtnClickDelegate != null) {
			goBtnClickDelegate (type);	
		}
	}
}
