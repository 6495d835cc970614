/*
 * Ready menu with info, medal, armor and weapon-effect subviews. Show rewinds and plays the panel
 * and content tweeners and refreshes the subviews. The finish callbacks FadeEnd and BackFadeEnd
 * read the current alpha or factor to tell whether a show or a hide just ended. When a hide ends,
 * hideEndDelegate runs and the object deactivates. The armor buttons reach RepairClick and
 * UpgradeClick, which open a MessageBox. The End methods refresh the matching subview after a
 * purchase.
 */
using UnityEngine;

public class ReadyMenu : AbsMenu {
    public TweenUIPanel panelTweener;
    public UITweener[] contentTweeners;
    public ReadyMenuInfo info;
    public ReadyMenuMedals medals;
    public ReadyMenuArmor armor;
    public ReadyMenuLightning lightning;
    public WeaponMenuDmgAddEffect addEffect;
    public ReadyMenuArmorEffect armorEffect;

	/// <summary>
	/// Hooks the armor buttons to this menu's cost checks.
	/// </summary>
	void Awake(){
		armor.RepairClickDelegate += RepairClick;
		armor.UpgradeClickDelegate += UpgradeClick;
	}

    public override void Show()
    {
		gameObject.SetActive(true);

        // Hidden by default; the weapon check below turns it on.
        lightning.gameObject.SetActive(false);
		ResetFactor();
        panelTweener.Play(true);
        for (int i = 0; i < contentTweeners.Length; i++)
		{
            contentTweeners[i].Play(true);
		}

		info.Refresh();
        medals.Refresh();
		// Matching preBlood to the current value keeps armor.Refresh from animating the percentage
		// on open.
		armor.preBlood = Profile.armorBlood;
		armor.Refresh();
		addEffect.gameObject.SetActive(false);
		// True only when the secondary weapon index minus the primary equals the TALOS_LASER
		// value.
		if(Profile.secondary_weapon - Profile.primitive_weapon == (int)GunType.TALOS_LASER){
			lightning.Show();
			addEffect.Show(BaseGameData.INSTANCE().weapon.weapons[Profile.primitive_weapon].luckDmgAdd);
		}
        medals.Show();
        
		AudioManager.INSTANCE.Play("slide_in",Vector3.zero,1,0.8f);
    }

    public override void Hide()
    {
        panelTweener.Play(false);
        for (int i = 0; i < contentTweeners.Length; i++)
		{
            contentTweeners[i].Play(false);
		}
		
		lightning.Hide();

        AudioManager.INSTANCE.Play("slide_in", Vector3.zero, 1, 1f);
    }

    void ResetFactor()
    {
        panelTweener.ResetFactor();
        for (int i = 0; i < contentTweeners.Length; i++)
        {
            contentTweeners[i].ResetStart();
            contentTweeners[i].ResetFactor();
        }
    }
	
	#region tweener callbacks
	/// <summary>
	/// Reads the alpha to tell a finished fade-in (above 0.5) from a fade-out (below 0.5); exactly
	/// 0.5 triggers neither.
	/// </summary>
	public void FadeEnd(){
		if(panelTweener.alpha > 0.5f){
			ShowPanelEnd();
		}else if(panelTweener.alpha < 0.5f){
			HidePanelEnd();
		}
	}
	
	public void BackFadeEnd(){
		// The first content tweener alone stands for the whole group, so contentTweeners must not
		// be empty.
		float f = contentTweeners[0].tweenFactor;
		if(f > 0.5f){
			ShowContentEnd();
		}else if(f < 0.5f){
			HideContentEnd();
		}
	}
	
	void ShowPanelEnd(){
	}
	
	void HidePanelEnd(){
        if (hideEndDelegate != null)
            hideEndDelegate();
		gameObject.SetActive(false);
	}
	
	void ShowContentEnd(){
        if (showEndDelegate != null)
            showEndDelegate();
	}
	
	void HideContentEnd(){
	}
	#endregion

    #region button callbacks
    
    public void RepairClick()
    {
        // type 0 checks cash. Repair costs 20 per missing point, e.g. a maximum of 500 with 350
        // left costs 150*20 = 3000. The first MessageBox argument is -1 when the balance is too
        // low, 7 otherwise.
        int type = 0;
        int cost = (Constants.ArmorBlood(Profile.armorLevel) - Profile.armorBlood) * 20;
        if ((type == 0 && Profile.cash < cost) ||
            (type == 1 && Profile.gold < cost))
        {
            MessageBox.INSTANCE.Show(-1, type, cost, 0);
        }
        else
        {
            MessageBox.INSTANCE.Show(7, type, cost, 0);
        }
    }

    public void UpgradeClick()
    {
        // type 1 checks gold against the upgrade price for the current level; -1 is used when the
        // balance is short, 8 otherwise.
        int type = 1;
        int cost = Constants.ArmorUpgradeCost(Profile.armorLevel);
        if ((type == 0 && Profile.cash < cost) ||
            (type == 1 && Profile.gold < cost))
        {
            MessageBox.INSTANCE.Show(-1, type, cost, 0);
        }
        else
        {
            MessageBox.INSTANCE.Show(8, type, cost, 0);
        }
    }

    public void RepairArmorEnd()
    {
        armor.Refresh();
        AudioManager.INSTANCE.Play("gun_upgrade");
    }

    public void UpgradeArmorEnd()
    {
        armor.Refresh();
        armor.UpdateLevel();
        armorEffect.Show(1f);
        AudioManager.INSTANCE.Play("gun_upgrade");
    }
	
	/// <summary>
	/// Updates only the info parts the purchase changed.
	/// </summary>
	public void BuyItemEnd(bool grenadeChanged, bool bloodboxChanged){
		if(grenadeChanged){
			info.UpdateGrenade();
		}
		
		if(bloodboxChanged){
			info.UpdateBloodBox();
		}
	}
	
	public void BuyExtraEnd(){
		medals.Refresh();
	}
	
	public void BuyExtraBoxEnd(){
		info.Refresh();
	}
	
	/// <summary>
	/// Blocks input, sets WEAPONMENU_FROM_READY and the weapon menu as target, then starts this
	/// menu's hide.
	/// </summary>
	public void ChangeWeapon(){
        Menu.SetTouchable(false);
        Constants.WEAPONMENU_FROM_READY = true;
        Menu.targetMenu = Menu.WEAPON;
        Menu.INSTANCE.readyMenu.Hide();
	}

    #endregion

}
