/*
 * Shows the mission grade sprite and counts the player's level bar up from the old experience to
 * the new total. Start picks the grade sprite, computes the target exp (adding the stage xp reward
 * only on mission complete) and a log10 duration. Show plays the grade scale tween and sounds,
 * starts the count-up in Update, and commits the gained exp to Profile only on its first call.
 * When the count-up ends the num_add sound object is destroyed and showEndDelegate fires;
 * GradeAnimEnd fires gradeShowEndDelegate after the scale tween.
 */
using UnityEngine;

public class EndMenuTitle : IgnoreTimeScale {
	
	private const string gradeSpriteNamePrefix = "endmenu_";
	/// <summary>
	/// Indexed by EndMenu.grade, so grade 0 gives the sprite "endmenu_s".
	/// </summary>
	public static string[] suffix = new string[] {"s", "a", "b", "c", "d"};

	public UISprite gradeSprite;
	public TweenScale scaleTweener;

	public UILabel levelLabel;
	public Transform levelBarTrans;
	public UILabel levelPercentLabel;

	private bool isAnim = false;

	[HideInInspector]
	public int preExp;
	[HideInInspector]
	public int targetExp;
	private float timer;
	private float duration;

	public System.Action showEndDelegate;
	public System.Action gradeShowEndDelegate;

	private AudioSource audioSource;
	
	private bool isShown;

	void Start () {
		gradeSprite.spriteName = gradeSpriteNamePrefix + suffix[EndMenu.grade];
		gradeSprite.MakePixelPerfect();
		gradeSprite.gameObject.SetActive(false);

		ResetFactor();

		preExp = Profile.currentExp;
		if(RuntimeProfile.isMissionComplete) {
			// Show adds these same amounts to Profile.currentExp, so targetExp matches the stored
			// total.
			targetExp = preExp + StageDataManager.selectData.xpReward + RuntimeProfile.experience;
		} else {
			targetExp = preExp + RuntimeProfile.experience;
		}
		
		ResetExp(preExp);

		timer = 0;
		// Duration is log10 of the gain: 100 exp takes 2 s, 1000 takes 3 s; gains of 1 or less
		// would give a zero, infinite or undefined log, so they get 0.01 s.
		if(targetExp - preExp <= 1) {
			duration = 0.01f;
		} else {
			duration = Mathf.Log10(targetExp - preExp);
		}
	}

	public void Show() {
		isAnim = true;
		scaleTweener.gameObject.SetActive(true);
		scaleTweener.Play(true);
		scaleTweener.duration = 0.3f;
		scaleTweener.eventReceiver = gameObject;
		scaleTweener.callWhenFinished = "GradeAnimEnd";

		AudioManager.INSTANCE.PlayDelay("success" , 0.5f);
		audioSource = AudioManager.INSTANCE.Play("num_add" , Vector3.zero , true);

		// Tween and sounds restart on every call, but isShown lets the exp be added to Profile
		// once.
		if(isShown) {
			return;
		} else {
			isShown = true;
		}

		Profile.currentExp += RuntimeProfile.experience;
		if(RuntimeProfile.isMissionComplete) {
			Profile.currentExp += StageDataManager.selectData.xpReward;
		}
		Profile.UpdateExp();
	} 
	
	void Update () {
		if(isAnim) {
			timer += Time.deltaTime;
			// Example: preExp 200, targetExp 300, duration 2; after 1 s i is 0.5 and exp is 250,
			// with the int cast truncating.
			float i = Mathf.Clamp01(timer/duration);
			int exp = (int)Mathf.Lerp(preExp, targetExp, i);
	
			ResetExp(exp);

			if(i >= 1) {
				isAnim = false;
				if(audioSource != null) {
					DestroyImmediate(audioSource.gameObject);
				}
				if(showEndDelegate != null) {
					showEndDelegate();
				}
			}
		}
	}
	
	private void ResetExp(int exp) {
		int[] expLevelInfo = Constants.GetLevelInfomation(exp);
		
		levelLabel.text = "lv." + expLevelInfo[0];
		// Index 0 is used as the level and index 1 as a percent; the bar scales from 0.1 at 0% to
		// 210.1 at 100%.
		levelBarTrans.localScale = new Vector3(0.1f + 2.1f*expLevelInfo[1], 15, 1);
		levelPercentLabel.text = expLevelInfo[1] + "%";
	}
	
	private void ResetFactor() {
		scaleTweener.ResetFactor();
	}
	
	#region Tweeners delegates
	public void GradeAnimEnd() {
		float factor = scaleTweener.tweenFactor;
		// Only a finished forward play, factor above 0.5, reports the grade as shown.
		if(factor > 0.5f) {
			if(gradeShowEndDelegate != null) {
				gradeShowEndDelegate();
			}
		}
	}
	#endregion
}
