/*
 * Shows kill and headshot counts for normal enemies, bosses and their sums by setting the target
 * numbers of label tweens and replaying every child tweener. ResetFactor caches the tweener array
 * that Show iterates, so it must be called first.
 */
using UnityEngine;

public class EndMenuKills : MonoBehaviour {

	public TweenLabelNumber normalKillTweener;
	public TweenLabelNumber normalHeadshotTweener;
	public TweenLabelNumber bossKillTweener;
	public TweenLabelNumber bossHeadshotTweener;
	public TweenLabelNumber totalKillTweener;
	public TweenLabelNumber totalHeadshotTweener;

	private UITweener[] tweeners;

	private void CheckTweener() {
		if(tweeners == null) {
			tweeners = GetComponentsInChildren<UITweener>(true);
		}

		normalKillTweener.to = RuntimeProfile.missionEnemyKill;
		normalHeadshotTweener.to = RuntimeProfile.missionEnemyHeadshot;
		bossKillTweener.to = RuntimeProfile.missionBossKill;
		bossHeadshotTweener.to = RuntimeProfile.missionBossHeadshot;
		// Totals are the plain sums, e.g. 12 normal kills plus 2 boss kills gives 14.
		totalKillTweener.to = RuntimeProfile.missionEnemyKill + RuntimeProfile.missionBossKill;
		totalHeadshotTweener.to = RuntimeProfile.missionEnemyHeadshot + RuntimeProfile.missionBossHeadshot;
	}
	
	public void ResetFactor() {
		CheckTweener();

		for(int i=0; i<tweeners.Length; i++) {
			tweeners[i].ResetFactor();
			// The stored delay doubles on every call, so 0.3 becomes 0.6, then 1.2.
			tweeners[i].delay *= 2;
		}
	}
	
	public void Show() {
		for(int i=0; i<tweeners.Length; i++) {
			tweeners[i].Play(true);
		}	
	}
}
