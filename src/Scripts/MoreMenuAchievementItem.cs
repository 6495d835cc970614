/*
 * Shows one achievement row. Refresh reads the saved received flag and progress counters from
 * Profile, writes the progress text, sets rewardState, and pulses the background alpha while a
 * reward is claimable. A click selects the row once, until ReleaseCheck, and passes the
 * achievement to clickDelegate. Pressing darkens the background.
 */
using UnityEngine;


public class MoreMenuAchievementItem : MonoBehaviour{
	public Achievement achieveType;
	[HideInInspector]
	public AchieveRewardState rewardState;
    public GameObject checkObj;
    public UISprite bg;
    public UILabel progLabel;
    public UILabel title;

	private bool isChecked;
    private const float bgUpAlpha = 0.12f;
    private const float bgDownAlpha = 0.3f;
    /// <summary>
    /// Added on the first Refresh that finds the reward claimable, and reused after that.
    /// </summary>
    private TweenUIAlpha bgAlphaTweener;
    public AchievementItemClickDelegate clickDelegate;

	/// <summary>
	/// Starts unselected, with the check mark hidden.
	/// </summary>
	void Awake(){
		ReleaseCheck();
	}

    public void Refresh()
    {
        // The enum value indexes Profile.achieveRewardState and picks a range: 0–5 are enemy
        // kills, 6–9 boss kills (indexed from 0 by subtracting 6), and 10–17 additions 0–7. A
        // value above 17 that is not yet received leaves the label empty and rewardState
        // unchanged.
        int type = (int)achieveType;
        string progStr = "";
        if (Profile.achieveRewardState[type])
        {
            progStr = "Received";
            rewardState = AchieveRewardState.RECEIVED;
        }
        else if (type <= 5)
        {
            int aty = Constants.AchieveEnemyKillRequired[type];
            // Clamped so the label never shows more than the target, e.g. 150 kills against 100
            // shows "100/100".
            int cur = Mathf.Min(Profile.totalEnemyKill, aty);
            progStr = cur + "/" + aty;
            if (cur >= aty)
                rewardState = AchieveRewardState.REWARD;
            else
                rewardState = AchieveRewardState.PROCESS;
        }
        else if (type <= 9)
        {
            int aty = Constants.AchieveBossKillRequired[type-6];
            int cur = Mathf.Min(Profile.totalBossKill, aty);
            progStr = cur + "/" + aty;
            if (cur >= aty)
                rewardState = AchieveRewardState.REWARD;
            else
                rewardState = AchieveRewardState.PROCESS;
        }
        else if (type <= 17)
        {
            int index = (type - 10);
            bool isLocked = true;
            // The first three additions count as unlocked when their count is above zero; the rest
            // use a stored locked flag.
            if (index < 3)
                isLocked = Profile.additional_count[index] <= 0;
            else
                isLocked = Profile.additional_locked[index];

            if (isLocked)
            {
                progStr = "Unlock " + Constants.ADDITION_ACHIEVE_NAME[index];
                rewardState = AchieveRewardState.PROCESS;
            }
            else
            {
                progStr = "Unlock " + Constants.ADDITION_ACHIEVE_NAME[index];
                rewardState = AchieveRewardState.REWARD;
            }
        }
        progLabel.text = progStr;
        if (rewardState == AchieveRewardState.REWARD)
        {
            if (bgAlphaTweener == null)
                bgAlphaTweener = bg.gameObject.AddComponent<TweenUIAlpha>();
            bgAlphaTweener.from = bgUpAlpha;
            bgAlphaTweener.to = 0.4f;
            bgAlphaTweener.duration = 0.6f;
            bgAlphaTweener.method = UITweener.Method.Linear;
            // PingPong swings the alpha between 0.12 and 0.4 every 0.6s until the else branch
            // disables it.
            bgAlphaTweener.style = UITweener.Style.PingPong;
            bgAlphaTweener.ResetFactor();
            bgAlphaTweener.Play(true);
        }
        else
        {
            // Resets the alpha and stops the pulse when the row is no longer claimable.
            bg.alpha = bgUpAlpha;
            if (bgAlphaTweener != null)
                bgAlphaTweener.enabled = false;
        }
        if (rewardState == AchieveRewardState.RECEIVED)
            title.color = new Color(0.82f, 0.82f, 0f);
        else
            title.color = new Color(1, 1, 1);
    }
	
    public void OnClick()
    {
        SetCheck();
        AudioManager.INSTANCE.Play("select");
    }

	/// <summary>
	/// Fires the delegate only when the row changes from unselected to selected, so repeated clicks
	/// do nothing until ReleaseCheck.
	/// </summary>
	public void SetCheck(){
		if(!isChecked){
			isChecked = true;
            checkObj.SetActive(true);
            if(clickDelegate != null)
                clickDelegate(achieveType);
		}
	}
	
	public void ReleaseCheck(){
		isChecked = false;
        checkObj.SetActive(false);
	}

    public void OnPress(bool isDown)
    {
        if (isDown)
            bg.alpha = bgDownAlpha;
        else
            bg.alpha = bgUpAlpha;
    }

    public delegate void AchievementItemClickDelegate(Achievement type);
	
}
