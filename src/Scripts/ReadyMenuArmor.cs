/*
 * Armor panel. Refresh switches between the locked and unlocked views and shows the level, or max
 * at level 25 and above. It also shows the upgrade price and the repair percentage, in red below
 * 50%. When preBlood differs from the current armor, a counter animates between the two
 * percentages. The click handlers forward to the owner's delegates, then store the current armor
 * value as preBlood.
 */
using UnityEngine;

public class ReadyMenuArmor : MonoBehaviour{
    public UISimpleButton upgradeBtn;
	public UISimpleButton repairBtn;
	public GameObject lockObj;
	public GameObject unlockObj;
	public UILabel upgradeLabel;
	public UILabel repairLabel;
	public TweenLabelNumber numTweener;
	public UILabel levelLabel;
	public int preBlood;
	public System.Action UpgradeClickDelegate;
	public System.Action RepairClickDelegate;
	
	public void Refresh(){
		if(Profile.isArmorLocked){
			lockObj.SetActive(true);
			unlockObj.SetActive(false);
		}else{
			lockObj.SetActive(false);
			unlockObj.SetActive(true);
			
			// armorLevel counts from 0, so it is shown plus one.
			levelLabel.text = "lv." + (Profile.armorLevel + 1);
			
			if(Profile.armorLevel >= 25){
				upgradeBtn.SetEnabled(false);
				upgradeLabel.text = "max";
				levelLabel.text = "lv.max";
			}else{
				upgradeBtn.SetEnabled(true);
				upgradeLabel.text = Constants.ArmorUpgradeCost(Profile.armorLevel) + "G";
			}

			repairLabel.color = Color.white;
			if(Profile.armorBlood >= Constants.ArmorBlood(Profile.armorLevel)){
				repairBtn.SetEnabled(false);
				repairLabel.text = "100%";
			}else{
				repairBtn.SetEnabled(true);
				// Integer division truncates: 349 of 500 shows 69%.
				int v = Profile.armorBlood*100/Constants.ArmorBlood(Profile.armorLevel);
				repairLabel.text = v + "%";
				if(v < 50){
					repairLabel.color = new Color(1,0.2f,0.2f);
				}else{
					repairLabel.color = Color.white;
				}
			}
			
			// Animates the same truncated percentages as the label, from the stored value to the
			// current one.
			if(preBlood != Profile.armorBlood){
				numTweener.from = preBlood * 100 / Constants.ArmorBlood(Profile.armorLevel);
				numTweener.to = Profile.armorBlood * 100 / Constants.ArmorBlood(Profile.armorLevel);
				numTweener.ResetFactor();
				numTweener.ResetStart();
				numTweener.Play(true);
			}
		}
	}
	
	public void UpdateLevel(){
        ZoomInOutEffect.Play(levelLabel.gameObject, 1.3f);
	}
	
	void Awake(){
		upgradeBtn.clickDelegate += UpgradeClick;
		repairBtn.clickDelegate += RepairClick;
	}
	
	void UpgradeClick(){
		if(UpgradeClickDelegate != null){
			UpgradeClickDelegate();
		}
        // Stored after the delegate returns, so a Refresh after a purchase animates from the value
        // held before it.
        preBlood = Profile.armorBlood;
	}
	
	void RepairClick(){
		if(RepairClickDelegate != null){
			RepairClickDelegate();
		}
        preBlood = Profile.armorBlood;
	}
	
}
