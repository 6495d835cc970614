/*
 * Shows profile statistics with count-up animations. Show and ShowFromInner first rewind every
 * tweener. RefreshAll then loads fresh targets from Profile into the tweeners' to fields, and
 * everything plays forward. The two show methods differ only in the sound they play. Hide plays
 * only the panel and content tweeners backward, leaving the counters as they are.
 */
using UnityEngine;

public class MoreMenuProfile : MonoBehaviour{
	public TweenUIPanel panelTweener;
	public UITweener[] contentTweeners;
    public UILabel levelLabel;
    public TweenScale levelBarTweener;
    public UILabel levelNumLabel;
    public TweenLabelNumber killsTweener;
    public TweenLabelNumber headshotsTweener;
    public TweenLabelNumber critTweener;
    public TweenLabelNumber missionTweener;
    public TweenLabelNumber[] rateTweeners;

	public void Show(){
		gameObject.SetActive(true);
        // Rewinding before playing makes each tween restart from its from value rather than
        // staying at the end of the previous showing.
        ResetFactor();
        RefreshAll();
        panelTweener.Play(true);
		for(int i=0;i<contentTweeners.Length;i++){
			contentTweeners[i].Play(true);
		}
        levelBarTweener.Play(true);
        killsTweener.Play(true);
        headshotsTweener.Play(true);
        critTweener.Play(true);
        missionTweener.Play(true);
        for (int i = 0; i < rateTweeners.Length; i++)
            rateTweeners[i].Play(true);

        AudioManager.INSTANCE.Play("slide_in",Vector3.zero,1,0.8f);
	}

    public void ShowFromInner()
    {
        gameObject.SetActive(true);
        ResetFactor();
        RefreshAll();
        panelTweener.Play(true);
        for (int i = 0; i < contentTweeners.Length; i++)
        {
            contentTweeners[i].Play(true);
        }
        levelBarTweener.Play(true);
        killsTweener.Play(true);
        headshotsTweener.Play(true);
        critTweener.Play(true);
        missionTweener.Play(true);
        for (int i = 0; i < rateTweeners.Length; i++)
            rateTweeners[i].Play(true);

        AudioManager.INSTANCE.Play("slide_inner", Vector3.zero, 1, 0.8f);
    }

    public void Hide(){
        panelTweener.Play(false);
        for (int i = 0; i < contentTweeners.Length; i++)
        {
            contentTweeners[i].Play(false);
        }
    }

    void RefreshAll()
    {
        // As used here, [0] is the level, [3]/[2] is shown as the progress fraction, and [1]
        // drives the bar.
        int[] levelInfo = Constants.GetLevelInfomation();
        levelLabel.text = "lv." + levelInfo[0];
        levelNumLabel.text = levelInfo[3] + "/" + levelInfo[2];
        // The bar target scales linearly: levelInfo[1] = 49 gives x = 0.5 and 99 gives 1.0.
        levelBarTweener.to.x = (levelInfo[1] + 1) / 100f;
        // The kill counter shows enemy and boss kills together.
        killsTweener.to = Profile.totalEnemyKill + Profile.totalBossKill;
        headshotsTweener.to = Profile.totalHeadshot;
        critTweener.to = Profile.totalCrit;
        missionTweener.to = Profile.totalMission;
        for (int i = 0; i < rateTweeners.Length; i++)
            rateTweeners[i].to = Profile.totalMissionRate[i];
    }

    public void ResetFactor()
    {
        panelTweener.ResetFactor();
        for (int i = 0; i < contentTweeners.Length; i++)
        {
            contentTweeners[i].ResetFactor();
        }
        levelBarTweener.ResetFactor();
        killsTweener.ResetFactor();
        headshotsTweener.ResetFactor();
        critTweener.ResetFactor();
        missionTweener.ResetFactor();
        for (int i = 0; i < rateTweeners.Length; i++)
            rateTweeners[i].ResetFactor();
    }
	
}
