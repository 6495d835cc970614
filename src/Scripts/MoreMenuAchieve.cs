/*
 * Drives an achievements panel of 18 entries grouped into four tabs: indices 0-4, 5-9, 10-13 and
 * 14 up, each tab drawn by one entry of controllers. Awake indexes the child items by achievement
 * type and hooks item and arrow clicks. Show opens on the first completed but unclaimed
 * achievement, or else on the stored selection. The selection lives in the shared
 * Constants.MORE_ACHIEVE_CHECKED_INDEX, which ItemClick writes and which ClaimClick, the arrows,
 * Hide and the claim button read. Static helpers compare Profile kill counts and unlock data
 * against the requirement tables to find completed, unclaimed achievements.
 */
using UnityEngine;

public class MoreMenuAchieve : MonoBehaviour{
	public TweenUIPanel panelTweener;
    public MoreMenuAchieveItemController[] controllers;
    public ShopMenuArrow leftArrow;
    public ShopMenuArrow rightArrow;
    public UILabel infoLabel;
    public Collider claimBtnCollider;
    public UISprite claimBtnBg;
    public UISprite claimBtnText;
	MoreMenuAchievementItem[] items;
	
	void Awake(){
		MoreMenuAchievementItem[] itemArr = base.gameObject.GetComponentsInChildren<MoreMenuAchievementItem>(true);
		items = new MoreMenuAchievementItem[itemArr.Length];
		for(int i=0;i<itemArr.Length;i++){
			// The array slot equals the enum value, so each achieveType must appear once and fall
			// within 0 to Length-1; otherwise this throws or overwrites a slot and leaves another
			// null.
			items[(int)itemArr[i].achieveType] = itemArr[i];
		}
		
		for(int i=0;i<items.Length;i++){
			items[i].clickDelegate += ItemClick;
		}
		
        leftArrow.clickDelegate += LeftClick;
        rightArrow.clickDelegate += RightClick;
	}
	
	public void Show(){
		gameObject.SetActive(true);
        panelTweener.Play(true);
		RefreshAll();
        // newAchieved returns the lowest index that is complete and unclaimed, or -1 when there is
        // none.
        int idx = newAchieved();
        if(idx>=0)
            SetItems(idx);
        else
            SetItems(Constants.MORE_ACHIEVE_CHECKED_INDEX);

        AudioManager.INSTANCE.Play("slide_in",Vector3.zero,1,0.8f);
	}

    /// <summary>
    /// Does the same as Show but plays the inner slide sound.
    /// </summary>
    public void ShowFromInner()
    {
        gameObject.SetActive(true);
        panelTweener.Play(true);

        RefreshAll();
        int idx = newAchieved();
        if(idx>=0)
            SetItems(idx);
        else
            SetItems(Constants.MORE_ACHIEVE_CHECKED_INDEX);

        AudioManager.INSTANCE.Play("slide_inner", Vector3.zero, 1, 0.8f);
    }

    public void Hide(){
        // Hides only the controller for the tab of the stored selection.
        GetController(Constants.MORE_ACHIEVE_CHECKED_INDEX).Hide();
        leftArrow.gameObject.SetActive(false);
        rightArrow.gameObject.SetActive(false);
        panelTweener.Play(false);
    }

    public void SetItems(int index)
    {
        ReleaseAllExcept(index);
        int cindex = Constants.MORE_ACHIEVE_CHECKED_INDEX;
        // Hides the tab of the stored selection before showing the tab of index. When both are the
        // same tab, that one controller gets Hide and then Show.
        MoreMenuAchieveItemController controller = GetController(cindex);
        controller.Hide();
        controller = GetController(index);
        controller.Show();
        items[index].SetCheck();

        int cash = Constants.AchieveRewards[index];
        // Indices below 10 pay cash, shown with C, and 10 and above pay gold, shown with G. For
        // example, index 12 gives "reward   " followed by its amount and G.
        string cashIcon = (index<10)?"C":"G";
        SetText("reward   " + cash + cashIcon);

        ResetArrow();
        ResetClaimBtn();
    }

    public void ShowItems(int index, bool fromRight)
    {
        ReleaseAllExcept(index);
        int cindex = Constants.MORE_ACHIEVE_CHECKED_INDEX;
        MoreMenuAchieveItemController controller = GetController(cindex);
        // The right arrow slides the old tab out to the left and brings the new tab in from the
        // right; the left arrow does the mirror image.
        if (fromRight)
            controller.HideToLeft();
        else
            controller.HideToRight();

        controller = GetController(index);
        if (fromRight)
            controller.ShowFromRight();
        else
            controller.ShowFromLeft();
        items[index].SetCheck();
        int cash = Constants.AchieveRewards[index];
        string cashIcon = (index<10)?"C":"G";
        SetText("reward   " + cash + cashIcon);
        ResetArrow();
    }

    void SetText(string str)
    {
        infoLabel.gameObject.SetActive(true);
        infoLabel.text = str;
    }

    void SetClaimEnable(bool isEnabled)
    {
        claimBtnCollider.enabled = isEnabled;
        if (!isEnabled)
        {
            // A disabled button is dimmed to 40% alpha and its collider is turned off, so it takes
            // no clicks.
            claimBtnBg.alpha = 0.4f;
            claimBtnText.alpha = 0.4f;
        }
        else
        {
            claimBtnBg.alpha = 1f;
            claimBtnText.alpha = 1f;
        }
    }

    bool isRewardable(int index)
    {
        return items[index].rewardState == AchieveRewardState.REWARD;
    }
	
	public void ClaimClick(){
        int cIndex = Constants.MORE_ACHIEVE_CHECKED_INDEX;
        // Pays the reward of the stored selection, using the same split at index 10 between cash
        // and gold as the label.
        int reward = Constants.AchieveRewards[cIndex];
        if (cIndex >= 10)
            Profile.UpdateGold(reward);
        else
            Profile.UpdateCash(reward);
        AudioManager.INSTANCE.Play("claim_reward");
        Menu.INSTANCE.topbar.UpdateMoney();

        // Once claimed, isNewAchieved returns false for this index. The items are then refreshed
        // and the button is checked again.
        Profile.achieveRewardState[cIndex] = true;
        Profile.UpdateAchievement();
        RefreshAll();
        ResetClaimBtn();
	}

    void LeftClick()
    {
        // Steps one tab left and selects that tab's first index. For example, selection 12 is tab
        // 2, so tab 1 gives index 5.
        int tab = GetTab(Constants.MORE_ACHIEVE_CHECKED_INDEX) - 1;
        int index = GetTabIndex(tab);
        ShowItems(index, false);
        AudioManager.INSTANCE.Play("slide_inner", Vector3.zero, 1, 0.8f);
    }

    void RightClick()
    {
        int tab = GetTab(Constants.MORE_ACHIEVE_CHECKED_INDEX) + 1;
        int index = GetTabIndex(tab);
        ShowItems(index, true);
        AudioManager.INSTANCE.Play("slide_inner", Vector3.zero, 1, 0.8f);
    }
	
	void ItemClick(Achievement achieveType){
		ReleaseAllExcept((int)achieveType);
		items[(int)achieveType].SetCheck();
        int achieveIndex = (int)achieveType;
        // Stores the new selection and saves it through Profile.
        Constants.MORE_ACHIEVE_CHECKED_INDEX = achieveIndex;
        Profile.UpdateMoreMenu();
        int cash = Constants.AchieveRewards[achieveIndex];
        string cashIcon = (achieveIndex<10)?"C":"G";
        SetText("reward   " + cash + cashIcon);
        ResetClaimBtn();
        // Sends an analytics event by group: 0-5 is Kills, 6-9 is Boss and 10 up is Extra, each
        // with a 1-based position inside the group. For example, type 7 sends Boss with 2.
        if ((int)achieveType <= 5){
            int at = (int)achieveType;
            GAController.recordEvent("Achievemnt","Kills",(at+1) + "");
        }else if ((int)achieveType <= 9){
            int at = (int)achieveType - 6;
            GAController.recordEvent("Achievemnt","Boss",(at+1) + "");
        }else{
            int at = (int)achieveType - 10;
            GAController.recordEvent("Achievemnt","Extra",(at+1) + "");
        }
	}

    void RefreshAll()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].Refresh();
        }
    }

    void ReleaseAllExcept(int index)
    {
        for (int i = 0; i < items.Length; i++)
        {
            if (i != index)
            {
                items[i].ReleaseCheck();
            }
        }
    }

    void ResetArrow()
    {
        int tab = GetTab(Constants.MORE_ACHIEVE_CHECKED_INDEX);
        // There are four tabs, and each arrow hides at its edge: the left one on tab 0 and the
        // right one on tab 3.
        int tabCnt = 4;
        if (tab <= 0)
            leftArrow.gameObject.SetActive(false);
        else
            leftArrow.gameObject.SetActive(true);

        if (tab >= tabCnt - 1)
            rightArrow.gameObject.SetActive(false);
        else
            rightArrow.gameObject.SetActive(true);
    }

    void ResetClaimBtn()
    {
        SetClaimEnable(isRewardable(Constants.MORE_ACHIEVE_CHECKED_INDEX));
    }

    /// <summary>
    /// Maps an achievement index to its tab: 0-4 to 0, 5-9 to 1, 10-13 to 2 and anything above to
    /// 3.
    /// </summary>
    int GetTab(int index)
    {
        if (index < 5)
            return 0;
        else if (index < 10)
            return 1;
        else if (index < 14)
            return 2;
        else
            return 3;
    }

    MoreMenuAchieveItemController GetController(int index)
    {
        int tab = GetTab(index);
        return controllers[tab];
    }

    /// <summary>
    /// Returns the first index of each tab. Tabs below 0 clamp to index 0 and tabs above 2 go to
    /// 14.
    /// </summary>
    int GetTabIndex(int tab)
    {
        if (tab <= 0)
            return 0;
        else if (tab <= 1)
            return 5;
        else if (tab <= 2)
            return 10;
        else
            return 14;
    }

    /* static method */
    public static bool isNewAchieved()
    {
        // Scans all 18 achievements and stops at the first one that is complete and unclaimed.
        for (int i = 0; i < 18; i++)
        {
            if (isNewAchieved(i))
                return true;
        }
        return false;
    }

    public static int newAchieved()
    {
        for (int i = 0; i < 18; i++)
        {
            if (isNewAchieved(i))
                return i;
        }
        return -1;
    }

    public static bool isNewAchieved(int indexOffset)
    {
        // An achievement whose reward has been claimed never counts as new.
        if (Profile.achieveRewardState[indexOffset])
            return false;

        if (indexOffset <= 5)
        {
            int aty = Constants.AchieveEnemyKillRequired[indexOffset];
            // Clamping to the requirement leaves the test equal to kills >= required. For example,
            // 150 kills against a requirement of 100 gives cur 100, which is true.
            int cur = Mathf.Min(Profile.totalEnemyKill, aty);
            if (cur >= aty)
                return true;
            else
                return false;
        }
        else if (indexOffset <= 9)
        {
            int aty = Constants.AchieveBossKillRequired[indexOffset - 6];
            int cur = Mathf.Min(Profile.totalBossKill, aty);
            if (cur >= aty)
                return true;
            else
                return false;
        }
        else if (indexOffset <= 17)
        {
            // Offsets 10-12 count as done once additional_count is above zero. Offsets 13-17 read
            // additional_locked at positions 3-7.
            int index = (indexOffset - 10);
            bool isLocked = true;
            if (index < 3)
                isLocked = Profile.additional_count[index] <= 0;
            else
                isLocked = Profile.additional_locked[index];
            if (isLocked)
                return false;
            else
                return true;
        }
        return false;
    }

    public static int newAchieveCount
    {
        get{
            int cnt = 0;
            // Counts every achievement that is complete but not yet claimed.
            for (int i = 0; i < 18; i++)
            {
                if (isNewAchieved(i))
                    cnt++;
            }
            return cnt;
        }
    }
	
}
