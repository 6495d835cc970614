/*
 * Drives the in-game heads-up bar. It copies profile, gun, level and mercenary data into labels
 * and bars, and turns button presses into game actions such as pausing, buying ammo, reloading,
 * switching guns and using grenades or blood boxes. Many displays come in pairs indexed 0 and 1,
 * and their setters write both entries together. Awake resolves the private label arrays and calls
 * ShowUI. Start then hides the mode-specific widgets and reveals only the ones for the selected
 * level mode. Most handlers reach other systems through the InGameRoot singleton, and several
 * pause the level manager before opening a dialog.
 */
using UnityEngine;

public class TopBar : MonoBehaviour {

	/// <summary>
	/// Index into UINode used when no mercenary is current (Profile.mercenary_current is -1);
	/// SecondNode below is used otherwise.
	/// </summary>
	public const int OrigNode = 0 ;
	public const int SecondNode = 1 ;

	public TopBarShow topBarShow;
	
	public CProgress hpbar;
	public CProgress armorbar;
	
	public UILabel energyNum;
	public UILabel grenadeNumber;
	public UILabel bloodNumber;
	
	public CProgress[] bossBar ;
	
	public GameObject[] kills ;
	/// <summary>
	/// Filled in Awake from a child named "killNum" under each kills object, so SetKill only works
	/// after Awake has run.
	/// </summary>
	private UILabel[] killNum ;
	
	public GameObject[] time ;
	/// <summary>
	/// Filled in Awake from a child named "timeNum" under each time object, so SetTime needs Awake
	/// to have run first.
	/// </summary>
	private UILabel[] timeNum ;
	
	public TweenPosition topbarTween;
	public TweenPosition[] bossBarTween;

	public GameObject[] bossTimeObject ;
	public GameObject[] bossObject ;
	public UILabel[] bossTime;
	
	public TweenScale tweenBloodScale;
	public TweenScale tweenBuyBulletScale;
	public TweenAlphas killBossHpTimeAlpha;
	public TweenUIPanels tweenPanelAlpha;

    public UILabel[] bossName;

    public CBuyBulletParticle[] buyBulletParticle ;
    /// <summary>
    /// Round-robin cursor over buyBulletParticle; ShowBuyParticle wraps it just before use.
    /// </summary>
    private int particleIndex ;
    
    /// <summary>
    /// Indexed by item slot in Profile.additional_isEquiped, while additionSprite is filled in the
    /// order of equipped items, so the two arrays are not parallel.
    /// </summary>
    public string[] additionSpriteName ;
    public UISprite[] additionSprite ;

	public GameObject changeGun;
	public GameObject noReload;
	public ScaleProperBar bar;

    public void SetBossName( string text )
    {
        // Both labels get the same lowercased text.
        bossName[0].text = text.ToLower();
        bossName[1].text = text.ToLower();
    }
	
	void Awake()
	{
		killNum = new UILabel[2];
		killNum[0] = Helper.GetComponent(kills[0],"killNum",typeof(UILabel)) as UILabel;
		killNum[1] = Helper.GetComponent(kills[1],"killNum",typeof(UILabel)) as UILabel;
		
		timeNum = new UILabel[2];
		timeNum[0] = Helper.GetComponent(time[0],"timeNum",typeof(UILabel)) as UILabel;
		timeNum[1] = Helper.GetComponent(time[1],"timeNum",typeof(UILabel)) as UILabel;

        // These public arrays are rebuilt here from components on the bossTime labels, so any
        // values set in the inspector are replaced.
        bonusBossTimeScale = new TweenScale[2];
        bonusBossTimeScale[0] = (bossTime[0]).GetComponent<TweenScale>();
        bonusBossTimeScale[1] = (bossTime[1]).GetComponent<TweenScale>();

        bonusBossTimeColor = new TweenColor[2];
        bonusBossTimeColor[0] = (bossTime[0]).GetComponent<TweenColor>();
        bonusBossTimeColor[1] = (bossTime[1]).GetComponent<TweenColor>();
		
		tweenTimeScale = new TweenScale[2];
		tweenTimeScale[0] = Helper.GetComponent<TweenScale>(time[0]);
		tweenTimeScale[1] = Helper.GetComponent<TweenScale>(time[1]);
		tweenTimeColor = new TweenColor[2];
		tweenTimeColor[0] = Helper.GetComponent<TweenColor>(time[0]);
		tweenTimeColor[1] = Helper.GetComponent<TweenColor>(time[1]);

        // Replaces the field with every CBuyBulletParticle found through the buy-bullet tween's
        // object; ShowBuyParticle takes a modulo by this length, so an empty result would throw
        // there.
        buyBulletParticle = Helper.GetComponents<CBuyBulletParticle>(tweenBuyBulletScale.gameObject);

		killBossHpTimeAlpha.alpha = 1.0f;
		
		SetAdditionEquip();
		
		ShowUI();
        topBarShow.ForExitPosition();
	}
    /// <summary>
    /// Packs the equipped items into the leading sprite slots. Example: additional_isEquiped
    /// {true,false,true} gives sprite 0 the name at index 0 and sprite 1 the name at index 2, and
    /// the rest stay hidden. additionSprite needs at least as many entries as there are equipped
    /// items.
    /// </summary>
    public void SetAdditionEquip()
    {
        bool[] additionInfo = Profile.additional_isEquiped ;
        
        
        int index = 0 ;
        // Every slot is hidden first, so slots left over from an earlier call with more equipped
        // items do not stay visible.
        for(int i=0;i<additionSprite.Length ;i++)
        {
            additionSprite[i].gameObject.SetActive( false );
        }
        for (int i = 0; i < additionInfo.Length; i++)
        {
            if (additionInfo[i])
            {
                additionSprite[index].gameObject.SetActive( true );
              
                additionSprite[index].spriteName = additionSpriteName[i] ;
                additionSprite[index].MakePixelPerfect();
                index++ ;
            }
        }
    }
    public void ShowBuyParticle(string s)
    {
        // Wrapping before use keeps the index in range; with 3 particles, successive calls use 0,
        // 1, 2, 0.
        particleIndex = particleIndex % buyBulletParticle.Length ;
        buyBulletParticle[particleIndex].Show(s);
        particleIndex++ ;
    }
	
    /// <summary>
    /// Acts only when the current level is a BossLevel with a non-null boss. It sets the boss name
    /// from the stage's bossType and replays both boss-bar tweens forward from their start.
    /// </summary>
    public void ShowBossHPTween()
    {
        if (SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel is BossLevel)
        {
            BossLevel bossLevel = SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel as BossLevel;
            if(bossLevel.boss != null)
            {
                SetBossName(StageDataManager.selectData.bossType + string.Empty);
                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.bossBarTween[0].ResetFactor();
                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.bossBarTween[0].ResetStart();
                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.bossBarTween[0].Play(true);

                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.bossBarTween[1].ResetFactor();
                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.bossBarTween[1].ResetStart();
                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.bossBarTween[1].Play(true);
            }
        }
    }

    /// <summary>
    /// Same guard as ShowBossHPTween, but both tweens play backward, which reverses the show
    /// animation.
    /// </summary>
    public void DismissBossHPTween()
    {
        if (SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel is BossLevel)
        {
            BossLevel bossLevel = SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel as BossLevel;
            if(bossLevel.boss != null)
            {
                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.bossBarTween[0].ResetStart();
                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.bossBarTween[0].Play(false);
                
                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.bossBarTween[1].ResetStart();
                SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.bossBarTween[1].Play(false);
            }
        }
    }
    
    /// <summary>
    /// Fades the whole panel from opaque to transparent.
    /// </summary>
    public void HideAll()
    {
        tweenPanelAlpha.from = 1f;
        tweenPanelAlpha.to = 0f;
        tweenPanelAlpha.ResetPlay();
        tweenPanelAlpha.ResetFactor();
        tweenPanelAlpha.Play(true); 
    }
    
    /// <summary>
    /// Sets both endpoints to 0 and resets the tween without playing it, unlike HideAll.
    /// </summary>
    public void HideAllInstant()
    {
        tweenPanelAlpha.from = 0f;
        tweenPanelAlpha.to = 0f;
        tweenPanelAlpha.ResetPlay();
        tweenPanelAlpha.ResetFactor();
	}
	
	// Use this for initialization
	void Start () {
		
		SetBloodGrenadeInfo();
		
		// Every optional widget starts hidden; the switch below re-enables only what the selected
		// mode needs.
		kills[0].SetActive(false);
		kills[1].SetActive(false);

		time[0].SetActive(false);
		time[1].SetActive(false);
		
		bossTimeObject[0].SetActive(false);
		bossTimeObject[1].SetActive(false);
		
		bossObject[0].SetActive(false);
		bossObject[1].SetActive(false);

		// The change-gun button is hidden when either weapon slot is empty (-1).
		if(Profile.primitive_weapon == -1 || Profile.secondary_weapon == -1)
		{
			changeGun.SetActive(false);
		}
		
		// With equipment 0 the reload button is hidden; DoReload and RefreshBulletNum also branch
		// on this flag.
		if(RuntimeProfile.IsEquip(0))
		{
			noReload.SetActive(false) ;
		}
		
		switch(StageDataManager.selectData.mode)
		{
            case LevelMode.LEVEL_BOSS:
            case LevelMode.LEVEL_CALL_BOSS:
                bossBar[0].SetProgress(1.0f);
                bossBar[1].SetProgress(1.0f);

                // Puts the boss bars at their tween's start position so the show tween begins from
                // where the bars sit.
                bossObject[0].transform.localPosition = bossBarTween[0].from ;
                bossObject[1].transform.localPosition = bossBarTween[1].from;

                bossObject[0].SetActive(true);
                bossObject[1].SetActive(true);

                // The boss timer appears only on bonus-line boss levels.
                if (StageDataManager.selectData.levelLineType == LevelLineType.LEVEL_BONUS_LINE)
                {
                    bossTimeObject[0].SetActive(true);
                    bossTimeObject[1].SetActive(true);
                }
                break;
            case LevelMode.LEVEL_RESCUE:
                kills[0].SetActive(true);
                kills[1].SetActive(true);
                break;
            case LevelMode.LEVEL_SURVIVE:
                time[0].SetActive(true);
                time[1].SetActive(true);
                break;
		}
	}
	
	public void SetBloodGrenadeInfo()
	{
		grenadeNumber.text = Profile.grenadeNum + string.Empty;
		bloodNumber.text = Profile.bloodboxNum + string.Empty;
	}
	
	public void SetPlayerBlood(float blood)
	{
		// Takes health on a 0–100 scale and converts it to a fraction, so 75 becomes 0.75; SetHp
		// below takes the fraction directly.
		hpbar.SetProgress(blood / 100.0f);
	}
	
	public void SetTime( string time )
	{
		timeNum[0].text = time;
		timeNum[1].text = time;
	}
	
	public void SetKill( string kill )
	{
		killNum[0].text = kill;
		killNum[1].text = kill;
	}
	
	public void SetBossHp( float percent)
    {
		
        bossBar[0].SetProgress(percent);
		bossBar[1].SetProgress(percent);
    }

    public void ExitTopBar()
    {
        
        topBarShow.Dismiss(null);
        DismissBossHPTween();
    }

    /// <summary>
    /// Picks the node by mercenary state, restores full panel alpha, shows the bar, fills in the
    /// mercenary widgets if one is hired, returns the game state to Game and replays the boss-bar
    /// tween.
    /// </summary>
    public void ShowUI()
    {
        if (Profile.mercenary_current != -1)
        {
            currentNode = SecondNode;
        }
        else
        {
            currentNode = OrigNode;
        }

        // Both nodes are turned off before one is turned back on, so only currentNode stays
        // active.
        UINode[OrigNode].SetActive(false);
        UINode[SecondNode].SetActive(false);

        UINode[currentNode].SetActive(true);
        // With both endpoints at 1 the panel is fully opaque again, which undoes HideAll or
        // HideAllInstant.
        tweenPanelAlpha.from = 1f;
        tweenPanelAlpha.to = 1f;
        tweenPanelAlpha.ResetPlay();
        tweenPanelAlpha.ResetFactor();
        topBarShow.Show(null);
        if (Profile.mercenary_current != -1)
        {
            mercenaryNode.SetActive(true);
            mercenaryNodeTween.Play(true);
            mercenaryName.text = (string.Empty + (MercenaryType)Profile.mercenary_current).ToLower();
            // Printed width of the name in local units, scaled by the label's x scale.
            float nameLength = mercenaryName.font.CalculatePrintedSize(mercenaryName.text, true, UIFont.SymbolStyle.None).x * mercenaryName.transform.localScale.x;

            Vector3 pos = mercenaryName.transform.localPosition ;
            
            Vector3 rightPos = mercRightNode.transform.localPosition;

            // Places the right-hand node at the name's x plus its width, so it follows the name;
            // for example, a name at x=10 and 50 units wide moves the node to x=60.
            pos.x += nameLength;
            rightPos.x = pos.x ;

            mercRightNode.transform.localPosition = rightPos ;


            RefreshMerGunBullet();
            SetMerHp();
        }
        else
        {
            mercenaryNode.SetActive(false);
        }
        // OnClickPause sets Processing; this is where the state returns to Game.
        InGameRoot.state = InGameState.Game;
        
        ShowBossHPTween();
    }
	
	public void SetHp(float hp)
	{
		hpbar.SetProgress(hp) ;
	}
	
	public void SetArmor(float armor)
	{
		armorbar.SetProgress(armor);
	}
	
	public void OnBgPressLeft()
	{
		SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.OnBgPressLeft();
	}
	public void OnBgReleaseLeft()
	{
		SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.OnBgReleaseLeft();
	}
	
	public void OnBgPressRight()
	{
		SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.OnBgPressRight();
	}
	public void OnBgReleaseRight()
	{
		SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.OnBgReleaseRight();
	}
	
	/// <summary>
	/// Cancels touches and marks the game as Processing before the tutorial, input, aim and top bar
	/// are shut down, then opens the pause menu and pauses the level.
	/// </summary>
	public void OnClickPause()
	{
        SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.OnCancel();
		InGameRoot.state = InGameState.Processing;

		SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.FinishTutorialDirectlyWithAction(CTutorialHint.PressPause, SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.PauseTutorialFinishAction);
        SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.HideTutorial(new CTutorialHint[]{
            CTutorialHint.BuyBullet,
            CTutorialHint.DragLeft,
            CTutorialHint.PressFire,
            CTutorialHint.PressReload,
            CTutorialHint.UseBlood,
            CTutorialHint.UseGrenade,
            CTutorialHint.ChangeGun
        });
		
        SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(false);
        SingletonMonoBehaviour<InGameRoot>.instance.aim.gameObject.SetActive(false);
        ExitTopBar();
		
		
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.pauseMenu.Show();
		
		SingletonMonoBehaviour<InGameRoot>.instance.levelManager.DoPause();
        AudioManager.INSTANCE.Play("blue_btn");
	}

    /// <summary>
    /// price[0] is the cash cost and price[1] the bullets added, as used below. The sound plays and
    /// the pulse stops even when the purchase is then refused.
    /// </summary>
    public void OnClickBuyBullet()
    {
        SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.FinishTutorialDirectlyWithAction(CTutorialHint.BuyBullet, SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.InGameTutorialFinishAction);
        int[] price = GunData.gunBulletPrice();
        StopBuyBulletDamp();
        AudioManager.INSTANCE.Play("buy_bullet");
        // Caps ammo under 999: with 900 in reserve, 30 in the clip and a 70-bullet pack the total
        // is 1000, so nothing is bought.
        if (GunData.gunBullet + GunData.gunClipBullet + price[1] >= 999)
        {
            return;
        }

        // When cash is short, input is disabled, message 121 shows the price, and the level is
        // paused; OnQuitNoMoney turns input back on and resumes.
        if (Profile.cash < GunData.gunBulletPrice()[0])
        {
            SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(false);
            MessageBox.INSTANCE.Show(121, 0, GunData.gunBulletPrice()[0], -1, gameObject);
            SingletonMonoBehaviour<InGameRoot>.instance.levelManager.DoPause();
            InGameUI.RemoveAllTouchState();
        }
        else
        {
            GunData.gunBullet += price[1];
            Profile.UpdateCash(-price[0]);
            SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.RefreshBulletNum();
            // Shows the cost as a floating text; for a price of 50 the text is "-50C".
            ShowBuyParticle(string.Empty + -price[0] + "C") ;
            GunData.SaveCurrentGunBullet();
            // An empty clip is refilled at once from the bullets just bought.
            if(GunData.gunClipBullet <= 0 )
            {
                DoReload();
            }
        }
    }
    public void OnQuitNoMoney()
    {
        SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(true);
        SingletonMonoBehaviour<InGameRoot>.instance.levelManager.DoResume();
    }

	/// <summary>
	/// Only works when a secondary weapon exists. It requests a swap only when the gun is not
	/// already reloading, equipping or unequipping, so a swap is never started mid-transition.
	/// </summary>
	public void OnClickChangeGun()
	{
        AudioManager.INSTANCE.Play("blue_btn");
		if(Profile.secondary_weapon >= 0)
		{
			SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.FinishTutorialDirectlyWithAction(CTutorialHint.ChangeGun, SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.InGameTutorialFinishAction);
			
			SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.resetOthers() ;
			
			if(SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.state != GunState.STATE_RELOAD 
					&& SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.state != GunState.STATE_UNEQUIP
					&& SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.state != GunState.STATE_EQUIP )
				SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.unEquip = true ;
		}
		
	}
	
	public void OnClickReload()
	{
		SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.FinishTutorialDirectlyWithAction(CTutorialHint.PressReload, SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.InGameTutorialFinishAction);

		DoReload () ;
	}


	/// <summary>
	/// Plays the click, then returns if the clip is full or the reserve is empty. With equipment 0
	/// the reload happens at once through GunData. Otherwise the gun is flagged to reload and the
	/// ammo bar is animated.
	/// </summary>
	public void DoReload()
	{
        AudioManager.INSTANCE.Play("blue_btn");
		if(GunData.gunClipBullet >= GunData.gunClipMaxBullet)
		{
			return ;
		}
		
		if(GunData.gunBullet <= 0)
		{
			return ;
		}
		
		if(RuntimeProfile.IsEquip(0))
		{
			GunData.gunReload() ;
		}
		else
		{
			if(SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.state != GunState.STATE_RELOAD)
			{
				SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.resetOthers();
				SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.isReload = true;
				
				DoGunReload ();
				AudioManager.INSTANCE.Play("game_gun_change");
				//每个武器换弹的PLAY
				float time = BaseGameData.INSTANCE().weapon.property(RuntimeProfile.currentGunID, GunData.GetGunLevel(RuntimeProfile.currentGunID)).reloadTime / 1000.0f ;
                AudioManager.INSTANCE.PlayDelay("game_gun_change",time - 0.8f);
			}
		}
		
	}
	
	/// <summary>
	/// Formats clip/reserve. Equipment 2 replaces the reserve with ∞ and equipment 0 replaces the
	/// clip with R; with neither, 12 in the clip and 48 in reserve shows "12/48".
	/// </summary>
	public void RefreshBulletNum()
	{
		if(RuntimeProfile.IsEquip(2))
		{
			if(RuntimeProfile.IsEquip(0))
			{
				energyNum.text =    "R" +  "/" +  "∞" ;
			}
			else
			{
				energyNum.text =    GunData.gunClipBullet + "/" +  "∞" ;
			}
		}
		else
		{
			if(RuntimeProfile.IsEquip(0))
			{
				energyNum.text =    "R" + "/" + GunData.gunBullet ;
			}
			else
			{
				energyNum.text =    GunData.gunClipBullet + "/" + GunData.gunBullet ;
			}
		}
	}
	
    /// <summary>
    /// Maps the clip fill onto a bar 1 to 138 units long over 0.1 s; 15 of 30 bullets gives 0.5.
    /// </summary>
    public void RefreshGunBullet()
    {
		RefreshBulletNum();
        bar.minLength = 1.0f;
        bar.maxLength = 138.0f;
        bar.SetValue((GunData.gunClipBullet) / (1.0f * GunData.gunClipMaxBullet), 0.1f);
    }
	
    public void SetPreScale()
    {
        
    }

    /// <summary>
    /// Animates the bar to the clip level after a reload, which is clip plus reserve capped at the
    /// clip maximum. With 5 in reserve, 10 in the clip and a maximum of 30 the target is 15, or
    /// 0.5, over gunReloadTime. minLength keeps whatever it was last set to.
    /// </summary>
    public void DoGunReload()
    {
        int totalBullet = GunData.gunBullet;
        int currentBullet = GunData.gunClipBullet;
        int bulletClipMax = GunData.gunClipMaxBullet;
        int targetBulletLeft = 0;
        if (totalBullet + currentBullet < bulletClipMax)
        {
            targetBulletLeft = totalBullet + currentBullet;
        }
        else
        {
            targetBulletLeft = bulletClipMax;
        }
        bar.maxLength = 138.0f;
        bar.SetValue((targetBulletLeft) / (1.0f * bulletClipMax), GunData.gunReloadTime());
    }
	
	/// <summary>
	/// Does nothing unless grenadeControl allows a click. With grenades left, one is spent and
	/// counted for the mission, the profile is saved, and all enemies are killed in the grenade
	/// screen's callback. With none left, the game pauses and the buy dialog opens.
	/// </summary>
	public void OnClickGrenade()
	{
		if(SingletonMonoBehaviour<InGameRoot>.instance.grenadeControl.canClickGrenade)
		{
			SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.FinishTutorialDirectlyWithAction(CTutorialHint.UseGrenade, SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.InGameTutorialFinishAction);
		
			if(Profile.grenadeNum > 0)
			{
				AudioManager.INSTANCE.Play("grenade_explo");
				Profile.grenadeNum -- ;
				RuntimeProfile.missionGrenadeCost++;
				SingletonMonoBehaviour<InGameRoot>.instance.grenadeControl.ShowGrenadeScreen(()=>{
					SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel.killAllEnemy(true);
				});
				SetBloodGrenadeInfo();
				Profile.UpdateAddition();
			}
			else
			{
				InGameRoot.state = InGameState.Processing;
				AudioManager.INSTANCE.Play("blue_btn");
				SingletonMonoBehaviour<InGameRoot>.instance.levelManager.DoPause();
				SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.inGameBuyGrenadeBlood.Show();
			}
		}
	}
	
	
	/// <summary>
	/// Only starts the pulse when the tween is disabled, so repeated calls don't restart it. The
	/// duration ends up at 1 s because the later assignment replaces 0.8.
	/// </summary>
	public void StartBloodDamp()
	{
		if(tweenBloodScale.enabled == false)
		{
			tweenBloodScale.enabled = true ;
			tweenBloodScale.duration = 0.8f;
			tweenBloodScale.from = Vector3.one * 0.9f;
			tweenBloodScale.to = 1.2f * Vector3.one;
			tweenBloodScale.duration = 1f ;
			tweenBloodScale.ResetPlay();
			tweenBloodScale.ResetFactor();
			tweenBloodScale.Play(true);
		}
	}
	
	/// <summary>
	/// Disabling the tween stops the pulse, and the scale is reset to 1 so the icon isn't left
	/// mid-pulse.
	/// </summary>
	public void StopBloodDamp()
	{
		tweenBloodScale.enabled = false;
		tweenBloodScale.transform.localScale = Vector3.one ;
	}

    /// <summary>
    /// Pulses the buy-bullet button while the reserve is under 5 and one pack is affordable.
    /// </summary>
    public void CheckBuyBulletDamp()
    {
        if (GunData.gunBullet < 5 && GunData.gunBulletPrice()[0] <= Profile.cash)
        {
            StartBuyBulletDamp();
        }
        else
        {
            StopBuyBulletDamp();
        }
    }
	
	private void StartBuyBulletDamp()
    {
        if (!tweenBuyBulletScale.enabled)
        {
            tweenBuyBulletScale.enabled = true;
            tweenBuyBulletScale.duration = 0.8f;
            tweenBuyBulletScale.from = Vector3.one * 0.9f;
            tweenBuyBulletScale.to = 1.2f * Vector3.one;
            tweenBuyBulletScale.ResetFactor();
            tweenBuyBulletScale.ResetStart();
            tweenBuyBulletScale.Play(true);
        }
    }

    public void StopBuyBulletDamp()
    {
        tweenBuyBulletScale.enabled = false;
        tweenBuyBulletScale.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// A blood box is used only when health is below 100; at full health a click does nothing. With
    /// no boxes, the level pauses and the buy dialog opens.
    /// </summary>
    public void OnClickBlood()
    {
        AudioManager.INSTANCE.Play("blue_btn");
        SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.FinishTutorialDirectly(CTutorialHint.UseBlood);

        if (Profile.bloodboxNum > 0)
        {
            if(RuntimeProfile.playerBlood < 100f)
            {
                RuntimeProfile.playerBlood = 100f;
                RuntimeProfile.RefreshPlayerbloodAndArmorBlood();
                StopBloodDamp();
                Profile.bloodboxNum--;
                RuntimeProfile.missionBloodboxCost++;
                SetBloodGrenadeInfo();
				Profile.UpdateAddition();
            }
        }
        else
        {
            SingletonMonoBehaviour<InGameRoot>.instance.levelManager.DoPause();
            SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.inGameBuyGrenadeBlood.Show();
        }
    }
	
	
	/// <summary>
	/// Mercenary widgets, filled by ShowUI and the mercenary refresh methods below.
	/// </summary>
	public GameObject mercenaryNode;
	public GameObject mercRightNode;
	
	public TweenPosition mercenaryNodeTween ;
	
	public UILabel mercenaryName ;
	public UILabel merenaryBullet ;
	
	public ScaleProperBar mercenaryBulletBar ;
	public CProgress  mercenaryHpBar;

	public TweenScale[] tweenTimeScale ;
	public TweenColor[] tweenTimeColor ;

    public TweenScale[] bonusBossTimeScale;
    public TweenColor[] bonusBossTimeColor ;
	
	/// <summary>
	/// Does nothing without a mercenary instance; otherwise shows "current/max" and a bar 0.1 to
	/// 138 units long at that fraction.
	/// </summary>
	public void RefreshMerGunBullet()
	{
		if(Mercenary.INSTANCE != null)
		{
			merenaryBullet.text =  Mercenary.INSTANCE.currentBullet + "/" + Mercenary.INSTANCE.maxBullet ;
			mercenaryBulletBar.minLength = 0.1f;
			mercenaryBulletBar.maxLength = 138.0f;
			mercenaryBulletBar.SetValue( Mercenary.INSTANCE.currentBullet / (1.0f * Mercenary.INSTANCE.maxBullet), 0.1f);
		}
	}
	
	public void SetMercName()
	{
		if(Mercenary.INSTANCE != null)
		{
			mercenaryName.text = Mercenary.INSTANCE.type + string.Empty ;
			mercenaryName.text = mercenaryName.text.ToLower() ;
		}
	}
	
	/// <summary>
	/// Sets the mercenary health bar to the fraction currentHp / maxHp.
	/// </summary>
	public void SetMerHp()
	{
		if(Mercenary.INSTANCE != null )
		{
			float currentHp = Mercenary.INSTANCE.currentHp  ;
			float maxHp = Mercenary.INSTANCE.maxHp ;
			mercenaryHpBar.SetProgress(currentHp / maxHp);
		}
	}
	
	/// <summary>
	/// Two alternative roots indexed by OrigNode and SecondNode; ShowUI needs both to exist.
	/// </summary>
	public GameObject[] UINode ;
	
	
	/// <summary>
	/// Set in ShowUI from whether a mercenary is current.
	/// </summary>
	private int currentNode ;
	
}
