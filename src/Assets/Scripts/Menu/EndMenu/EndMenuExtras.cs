/*
 * Fills the end-of-mission summary with the mission's bullet, grenade and bloodbox costs and with
 * one icon per equipped extra, then replays every child tween. CheckTweener caches the child
 * tweeners on first use, sets the tween targets, lays out the icons (blue suffix on mission
 * complete, red otherwise) and uses up consumable extras. ResetFactor runs CheckTweener, so it
 * must come before Show, which iterates the cached array. FadeEnd is the tween callback that fires
 * showEndDelegate after a forward play.
 */
using UnityEngine;

public class EndMenuExtras : MonoBehaviour {
	
	public TweenLabelNumber bulletTweener;
	public TweenLabelNumber grenadeTweener;
	public TweenLabelNumber bloodboxTweener;

	public UISprite[] extraSprites;
	/// <summary>
	/// Indexed by the ids stored in Profile.additional_equiped; ids from 3 upward are the ones
	/// whose count drops each mission.
	/// </summary>
	public static string[] extraSpriteNames = new string[] {"noreload", "armor", "infinity", "dmg", "frate", "cash", "exp", "crit"};

	private UITweener[] tweeners;

	public System.Action showEndDelegate;
	
	private void CheckTweener() {
		if(tweeners == null) {
			// Passing true includes inactive children, so tweeners under hidden objects are also
			// reset and played.
			tweeners = GetComponentsInChildren<UITweener>(true);
		}

		bulletTweener.to = RuntimeProfile.missionBulletCost;
		grenadeTweener.to = RuntimeProfile.missionGrenadeCost;
		bloodboxTweener.to = RuntimeProfile.missionBloodboxCost;

		// Every icon is hidden first so slots left unfilled by the loop below stay invisible.
		for(int i=0; i<extraSprites.Length; i++) {
			extraSprites[i].alpha = 0;
		}

		// si counts filled icons apart from i, so icons pack left without gaps: equipped {-1, 4,
		// 2} fills icon slots 0 and 1.
		int si = 0;
		string suffix = RuntimeProfile.isMissionComplete ? "_blue" : "_red";
		for(int i=0; i<Profile.additional_equiped.Length; i++) {
			int id = Profile.additional_equiped[i];
			if(id < 0)
				continue;
			
			extraSprites[si].alpha = 1;
			extraSprites[si].spriteName = "icon_" + extraSpriteNames[id] + suffix;
			extraSprites[si].MakePixelPerfect();
			si++;
			
			// Ids 3 and above spend one use per mission; a count of 1 drops to 0 and the slot is
			// set to -1, unequipping it.
			if(id >= 3) {
				Profile.additional_count[id] --;
				if(Profile.additional_count[id] <= 0) {
					Profile.additional_equiped[i] = -1;
				}
			}
		}

		Profile.UpdateAddition();
	}
	
	/// <summary>
	/// Each call reruns CheckTweener, which decrements consumable counts again, and compounds the
	/// delays: 0.5 becomes 1.2, then 2.6.
	/// </summary>
	public void ResetFactor() {
		CheckTweener();

		for(int i=0; i<tweeners.Length; i++) {
			tweeners[i].ResetFactor();
			tweeners[i].delay *= 2;
			tweeners[i].delay += 0.2f;
		}
	}
	
	public void Show() {
		for(int i=0; i<tweeners.Length; i++) {
			tweeners[i].Play(true);
		}	
	}
	
	#region Tweeners delegates
	public void FadeEnd() {
		// A factor above 0.5 is taken to mean the forward play finished.
		float factor = tweeners[0].tweenFactor;
		if(factor > 0.5f) {
			if(showEndDelegate != null) {
				showEndDelegate();
			}
		}
	}
	#endregion
}
