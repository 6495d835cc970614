/*
 * Fills the mercenary detail panel for one index: ResetInfo sets the button sprite, cost and level
 * label from lock state and level, enables rest or join by whether that mercenary is current, and
 * animates the stat bars. Rest and join rewrite Profile.mercenary_current and redraw the panel.
 * FadeEnd deactivates the panel once it has faded out.
 */
using UnityEngine;

public class MercenaryMenuInfo : MonoBehaviour {
	
	private const string buySpriteName = "text_buy";
	private const string upgradeSpriteName = "text_upgrade";
	private const string lockedSpriteName = "text_locked";
	private const string maxSpriteName = "text_max";
	
	public UILabel nameLabel;
	public UISimpleButton restBtn;
	public UISimpleButton joinBtn;
	public UISimpleButton buyBtn;
	public UILabel costLabel;
	public UISprite btnSprite;
	
	public TweenUIPanel panelTweener;

	public ScaleProperBar surviveBar;
	public ScaleProperBar proficiencyBar;
	public ScaleProperBar headshotBar;
	public ScaleProperBar dmgBar;
	public ScaleProperBar frateBar;
	
	public ScaleProperBar surviveBarBase;
	public ScaleProperBar proficiencyBarBase;
	public ScaleProperBar headshotBarBase;
	public ScaleProperBar dmgBarBase;
	public ScaleProperBar frateBarBase;
	
	private void Awake(){
		restBtn.clickDelegate += RestClick;
		joinBtn.clickDelegate += JoinClick;
	}
	
	public void Show(){
		gameObject.SetActive (true);
		ResetFactor ();
		panelTweener.Play (true);
	}
	
	public void Hide(){
		panelTweener.Play (false);
	}
	
	public void ResetFactor(){
		panelTweener.ResetFactor ();
	}
	
	public void FadeEnd(){
		float alpha = panelTweener.alpha;
		// An alpha of exactly 0.5 ends neither way.
		if (alpha > .5f) {
			ShowEnd();
		} else if (alpha < .5f) {
			HideEnd();
		}
	}
	
	private void RestClick(){
		// -1 marks that no mercenary is current, which leaves join enabled on the redraw.
		Profile.mercenary_current = -1;
		Profile.UpdateMercenary();
		ResetInfo(Constants.MERCENARY_CHECKED_INDEX);
		AudioManager.INSTANCE.Play ("companion_rest");
	}
	
	private void JoinClick(){
		Profile.mercenary_current = Constants.MERCENARY_CHECKED_INDEX;
		Profile.UpdateMercenary();
		ResetInfo(Constants.MERCENARY_CHECKED_INDEX);
		AudioManager.INSTANCE.Play ("companion_join");
	}
	
	private void ShowEnd(){
		
	}
	
	private void HideEnd(){
		gameObject.SetActive (false);
	}
	
	public void ResetInfo(int index){
		bool locked = Profile.mercenary_isLocked [index];
		int current = Profile.mercenary_current;
		int level = Profile.mercenary_level [index];
		// Levels from 1 to 3 offer an upgrade; level 4 or higher shows the max state with the buy
		// button disabled.
		int maxLevel = 4;
		
		costLabel.alpha = 1;
		btnSprite.gameObject.SetActive (true);
		costLabel.gameObject.SetActive (true);
		btnSprite.transform.localPosition = new Vector3 (40, -10, 0);
		
		string s = "lv.[ffff00]" + level;
		if (locked) {
			btnSprite.spriteName = lockedSpriteName;
			btnSprite.transform.localPosition = new Vector3(40, 0, 0);
			btnSprite.MakePixelPerfect();
			s = "unlock in some main mission";
			buyBtn.SetEnabled(false);
			costLabel.alpha = 0f;
		} else if (level <= 0) {
			// Level 0 or below means not yet bought: the price for that level is shown and the
			// level label is blank.
			costLabel.text = BaseGameData.INSTANCE().mercenary.price(index, level) + "C";
			
			btnSprite.spriteName = buySpriteName;
			btnSprite.MakePixelPerfect();
			buyBtn.SetEnabled(true);
			s = string.Empty;
		} else if (level < maxLevel) {
			costLabel.text = BaseGameData.INSTANCE().mercenary.price(index, level) + "C";
			
			btnSprite.spriteName = upgradeSpriteName;
			btnSprite.MakePixelPerfect();
			buyBtn.SetEnabled(true);
		} else {
			s = "lv.[ffff00]max";
			
			btnSprite.spriteName = maxSpriteName;
			btnSprite.MakePixelPerfect();
			btnSprite.transform.localPosition = new Vector3(40, 0, 0);
			buyBtn.SetEnabled(false);
			costLabel.gameObject.SetActive (false);
		}
		
		nameLabel.text = s;
		
		// Rest and join need an owned, unlocked mercenary; of the two, only the one that would
		// change its current state is enabled.
		if (locked) {
			restBtn.SetEnabled(false);
			joinBtn.SetEnabled(false);
		} else if (level <= 0) {
			restBtn.SetEnabled(false);
			joinBtn.SetEnabled(false);
		} else {
			if (current == index) {
				restBtn.SetEnabled(true);
				joinBtn.SetEnabled(false);
			} else {
				restBtn.SetEnabled(false);
				joinBtn.SetEnabled(true);
			}
		}
		
		CMercenaryProperty property = BaseGameData.INSTANCE().mercenary.property(index, level);
		// Each stat is scaled to a bar fraction: survive 200, headshot 22 and damage 765 map to 1,
		// and proficiency maps 37.5 to 0 and 96 to 1.
		float survive = property.survive / 200f;
		float proficiency = (property.proficiency-37.5f)/58.5f;
		float headshot = property.headShot / 22f;
		// The 0.7 power compresses large damage values: 765 gives 1, while a quarter of it, about
		// 191, gives roughly 0.38.
		float dmg = Mathf.Pow(property.damage, 0.7f) / Mathf.Pow (765, .7f);
		// Fire rate is inverted so a smaller value gives a longer bar: 150 gives 1 and 300 gives
		// 0.5.
		float frate = 150f/property.frate;
		
		// Level-0 figures fill the base bars, drawn alongside the current-level bars.
		CMercenaryProperty property2 = BaseGameData.INSTANCE().mercenary.property(index, 0);
		float survive2 = property2.survive / 200f;
		float proficiency2 = (property2.proficiency-37.5f)/58.5f;
		float headshot2 = property2.headShot / 22f;
		float dmg2 = Mathf.Pow(property2.damage, 0.7f) / Mathf.Pow (765, .7f);
		float frate2 = 150f/property2.frate;
		
		surviveBarBase.SetValue (survive2);
		proficiencyBarBase.SetValue (proficiency2);
		headshotBarBase.SetValue (headshot2);
		dmgBarBase.SetValue (dmg2);
		frateBarBase.SetValue (frate2);
		
		surviveBar.SetValue (survive);
		proficiencyBar.SetValue (proficiency);
		headshotBar.SetValue (headshot);
		dmgBar.SetValue (dmg);
		frateBar.SetValue (frate);
	}
}
