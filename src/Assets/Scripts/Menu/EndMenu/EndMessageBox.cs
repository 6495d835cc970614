/*
 * Two popup dialogs that grant rewards or show guidance tips. In EndMessageBox, Show stores a tag
 * with gold, cash and extra index, and ResetInfo lays out the panel for that tag. Both buttons
 * call Confirm, which writes the reward into Profile, and then Hide plays the tweens backward.
 * ShowForTip uses TAG_TIP instead: SetTypeTip shows one of three tip panels and sets the shop,
 * mercenary or weapon menu state at once, so Confirm does nothing for tips. FreshRewardMessageBox
 * grants a fixed reward on either button and opens the tutorial once its fade has gone past
 * halfway.
 */
using System;
using UnityEngine;

//this class for confirming add 3 item from the end of level up or get a armor at the end of wave
public class EndMessageBox : MonoBehaviour
{
	/// <summary>
	/// Play(true) runs these tweeners forward to open the box, and Play(false) runs them backward
	/// to close it.
	/// </summary>
	public TweenUIPanel panelTweener;
	public TweenScale scaleTweener;
	
	public UISprite bg;
	public Transform titleOffset;
	public UILabel titleLabel;
	public UILabel introLabel;
	public UILabel goldLabel;
	public UILabel cashLabel;
	public Transform rewardOffset;
	public Transform closeBtn;
	public Transform okBtn;
	
	
	public GameObject extraObj;
	public GameObject armorObj;
	
	public UISprite[] extraSprites;
	public UILabel extraLabel;

	/// <summary>
	/// The tag chooses the layout in ResetInfo and the reward in Confirm. Only ShowForTip sets
	/// TAG_TIP.
	/// </summary>
	public const int TAG_NO_EXTRA = 0;
	public const int TAG_EXTRA = 1;
	public const int TAG_ARMOR = 2;
	public const int TAG_TIP = 3;
	
	private const string extraSpriteNamePrefix = "readymenu_icon_";
	/// <summary>
	/// extraIndex indexes this array, and the sprite name is the prefix plus the entry. For
	/// example, extraIndex 2 gives "readymenu_icon_infinity". Indices outside 0 to 7 throw in
	/// ResetInfo.
	/// </summary>
	private static string[] extraSpriteNames = new string[]{"noreload", "armor", "infinity", "dmg", "frate", "cash", "exp", "crit"};
	
	private int tag;
	private int gold;
	private int cash;
	
	private int extraIndex;
	
	/// <summary>
	/// Hide sets this flag and both Show methods clear it. The click handlers return early while it
	/// is true, so a second click during the close animation cannot grant the reward twice.
	/// </summary>
	private bool isHiding = false;
	
	//显示对话框的类型
	public static CTipType tipType;
	//Tip index
	public static int tipIndex;
	/***************************提示对话框 p28.2----------------------------************/
	public GameObject Tipsnode;
	public GameObject additionTip;
	public GameObject weaponTip;
	public GameObject mercenaryTip;
	/*附加选项提示*/
	public UILabel additionLabel;
	public GameObject []additionIcons;
	/* 武器提示*/
	public UISprite spriteWeapon;
	public UILabel weaponLabel;
	/* 佣兵提示*/
	public GameObject[] mercenarys;
	public UILabel mercenaryLabel;
	
	private void ResetInfo()
	{
		// Only the reward tags use this title. SetTypeTip sets the titles for tips.
		titleLabel.text = "level up!";
		
		if (tag == TAG_NO_EXTRA)
		{
			SetTypeNoExtra();
			cashLabel.text = "C " + cash;
			goldLabel.text = "G " + gold;
		}
		else if (tag == TAG_EXTRA)
		{
			SetTypeExtra();
			cashLabel.text = "C " + cash;
			goldLabel.text = "G " + gold;
			
			// Every extra sprite gets the same icon.
			for (int i = 0; i < extraSprites.Length; i++)
			{
				extraSprites[i].spriteName = extraSpriteNamePrefix + extraSpriteNames[extraIndex];
			}
			
			// This count matches the 3 items that Confirm adds for TAG_EXTRA.
			extraLabel.text = "3";
		}
		else if (tag == TAG_ARMOR)
		{
			SetTypeArmor();
			cashLabel.text = "C " + cash;
			goldLabel.text = "G " + gold;
		}
	}
	
	private void Confirm()
	{
		// Cash and gold are added for each of the three reward tags. TAG_TIP adds nothing here.
		if (tag == TAG_NO_EXTRA)
		{
			Profile.UpdateCash(cash);
			Profile.UpdateGold(gold);
		}
		else if (tag == TAG_EXTRA)
		{
			Profile.UpdateCash(cash);
			Profile.UpdateGold(gold);
			
			// The same extraIndex that chose the icon unlocks this slot and adds 3 uses to it.
			Profile.additional_locked[extraIndex] = false;
			Profile.additional_count[extraIndex] += 3;
			
			Profile.UpdateAddition();
		}
		else if (tag == TAG_ARMOR)
		{
			Profile.UpdateCash(cash);
			Profile.UpdateGold(gold);
			
			Profile.isArmorLocked = false;
			// The armor is unlocked and its blood is refilled to the value for the current
			// armorLevel before UpdateArmor runs.
			Profile.armorBlood = Constants.ArmorBlood(Profile.armorLevel);
			
			Profile.UpdateArmor();
		}else if(tag == TAG_TIP)
		{
			//In SetTypeTip Func has execute .
		}
	}
	
	private void SetTypeNoExtra()
	{
		extraObj.SetActive(false);
		armorObj.SetActive(false);
		
		rewardOffset.gameObject.SetActive(true);
		
		// The no-extra layout is 160 tall. The extra and armor layouts are 280 tall, which moves
		// the title and close button up by 60 and the OK button down by 60.
		bg.transform.localScale = new Vector3(600, 160, 1);
		titleOffset.localPosition = new Vector3(-300, 110, 1);
		rewardOffset.localPosition = new Vector3(0, 0, 0);
		
		closeBtn.transform.localPosition = new Vector3(292, 30, 0);
		okBtn.transform.localPosition = new Vector3(225, -130, 0);
	}
	
	private void SetTypeExtra()
	{
		extraObj.SetActive(true);
		armorObj.SetActive(false);
		
		rewardOffset.gameObject.SetActive(true);
		
		bg.transform.localScale = new Vector3(600, 280, 1);
		titleOffset.localPosition = new Vector3(-300, 170, 1);
		rewardOffset.localPosition = new Vector3(0, 60, 0);
		
		closeBtn.transform.localPosition = new Vector3(292, 90, 0);
		okBtn.transform.localPosition = new Vector3(225, -190, 0);
	}
	
	private void SetTypeArmor()
	{
		extraObj.SetActive(false);
		armorObj.SetActive(true);
		
		rewardOffset.gameObject.SetActive(true);
		
		bg.transform.localScale = new Vector3(600, 280, 1);
		titleOffset.localPosition = new Vector3(-300, 170, 1);
		rewardOffset.localPosition = new Vector3(0, 60, 0);
		
		closeBtn.transform.localPosition = new Vector3(292, 90, 0);
		okBtn.transform.localPosition = new Vector3(225, -190, 0);
	}
	/***
	 * 设置提示模式下的样式,辨识出应该弹出那个提示框
	 * 参数1:type   	  TYPE 辨识的类型(附加，佣兵，武器)
	 * 参数2:index  	  TYPE 下标
	 * 参数3:subIndex 	  TYPE 次级下标
	 */
	private void SetTypeTip(CTipType tipType ,int index, int subIndex)
	{
		// Every optional part is switched off first, so parts left over from an earlier Show stay
		// hidden. The switch below turns on only one tip panel.
		extraObj.SetActive(false);  //默认都不会打开
		armorObj.SetActive(false);
		rewardOffset.gameObject.SetActive(false);
		additionTip.SetActive(false); 
		weaponTip.SetActive(false);
		mercenaryTip.SetActive(false);
		switch(tipType)
		{
			case CTipType.Addition:
				titleLabel.text = "extra";
				additionLabel.text = "Make missions easier by buying special items that can be used in battle.";
				additionTip.SetActive(true);
				// All icons are turned off and then only the one at index is turned on. An index
				// out of range throws here.
				foreach (GameObject icon in additionIcons) icon.SetActive(false);
				additionIcons[index].SetActive(true);
				bg.transform.localScale = new Vector3(600, 150, 1);
				titleOffset.localPosition = new Vector3(-300, 105, 1);
				closeBtn.transform.localPosition = new Vector3(292, 25, 0);
				okBtn.transform.localPosition = new Vector3(225, -125, 0);	
				//增加引导存储逻辑
				 Constants.SHOP_CHECKED_TYPE =0;
				// An index below 4 selects shop tab 0, and any other index selects tab 1. For
				// example, index 5 stores 1.
				if(index<4){
					Constants.SHOP_CHECKED_INDEX[0] = 0;
				}else{
					Constants.SHOP_CHECKED_INDEX[0] = 1;
				}
				Menu.targetMenu=Menu.SHOP;
				Menu.nowMenu=Menu.SHOP;
				break;
				
			case CTipType.Mercenary:
				titleLabel.text = "mercenary";
				mercenaryTip.SetActive(true);
				foreach (GameObject mercenary in mercenarys) mercenary.SetActive(false);
				mercenarys[index].SetActive(true);
				bg.transform.localScale = new Vector3(600, 280, 1);
				titleOffset.localPosition = new Vector3(-300, 170, 1);
				closeBtn.transform.localPosition = new Vector3(292, 90, 0);
				okBtn.transform.localPosition = new Vector3(225, -190, 0);	
				// subIndex 0 shows the recruit text, and any other value shows the upgrade text.
				if(subIndex == 0)
				{
					mercenaryLabel.text ="Recruit a powerful companion to support you in battle.";
				}else
				{
					mercenaryLabel.text ="Upgrade your companion's skills to increase your combat power.";
				}
				
				
				 Constants.MERCENARY_CHECKED_INDEX = index;
				 Menu.targetMenu=Menu.MERCENARY;
				Menu.nowMenu=Menu.MERCENARY;
				//增加引导存储
				break;
				
			case CTipType.Weapon:
				titleLabel.text = "weapon";
				//两种状态，金色品质的状态和红色品质的状态
				weaponTip.SetActive(true);
				// The sprite name comes from the index, so index 3 gives "gun3". MakePixelPerfect
				// then resizes the sprite to that image.
				spriteWeapon.spriteName = "gun"+index;
				spriteWeapon.MakePixelPerfect();
				bg.transform.localScale = new Vector3(600, 180, 1);
				titleOffset.localPosition = new Vector3(-300, 120, 1);
				closeBtn.transform.localPosition = new Vector3(292, 40, 0);
				okBtn.transform.localPosition = new Vector3(225, -140, 0);
				
				if(subIndex == 0)
				{
					weaponLabel.text = "Buy more powerful weapons to survive against the Scythes.";
				}else
				{
					weaponLabel.text = "Buy your current weapon's twin to get an extra damage bonus.";
				}
				// An index below 7 goes into slot 0, the main weapon, and any other index goes
				// into slot 1. For example, index 8 sets WEAPONMENU_SELECTED[1] to 8.
				if(index<7){ //主武器
					Constants.WEAPONMENU_SELECTED_TYPE=0;
					Constants.WEAPONMENU_SELECTED[0]=index;
				}else{
					Constants.WEAPONMENU_SELECTED_TYPE=1;
					Constants.WEAPONMENU_SELECTED[1]=index;
				}
				 Menu.targetMenu=Menu.WEAPON;
				Menu.nowMenu=Menu.WEAPON;
				//增加引导存储
				break;
		}
	}
	
	/// <summary>
	/// This is the entry point for tags 0 to 2. ResetInfo has no TAG_TIP branch, so passing tag 3
	/// here would leave the layout unchanged.
	/// </summary>
	public void Show(int tag, int gold, int cash, int extraIndex)
	{
		gameObject.SetActive(true);
		
		isHiding = false;
		
		this.tag = tag;
		this.gold = gold;
		this.cash = cash;
		this.extraIndex = extraIndex;
		
		// The tip panels are turned off here because ResetInfo never touches them.
		additionTip.SetActive(false);
		weaponTip.SetActive(false);
		mercenaryTip.SetActive(false);
		ResetInfo();
		// The tweeners are rewound so that the forward play starts from its beginning, even after
		// a close animation that did not finish.
		ResetFactor();
		
		panelTweener.delay = 0.05f;
		panelTweener.duration = 0.2f;
		scaleTweener.duration = 0.2f;
		
		panelTweener.Play(true);
		scaleTweener.Play(true);
		
		AudioManager.INSTANCE.Play("toast");
	}
	
	/***
	 * 显示提示对话框
	 * 参数1:type   	  TYPE 辨识的类型(附加，佣兵，武器)
	 * 参数2:index  	  TYPE 下标
	 * 参数3:subIndex 	  TYPE 次级下标
	 */
	public void ShowForTip(CTipType type,int index,int subIndex)
	{
		// These static fields keep the last tip shown so that other classes can read it.
		tipType = type;
		tipIndex = index;
		gameObject.SetActive(true);
		
		isHiding = false;
		
		tag = TAG_TIP;
		this.gold = gold;
		this.cash = cash;
		this.extraIndex = extraIndex;
		
		SetTypeTip(type, index, subIndex);
		ResetFactor();
		
		panelTweener.delay = 0.05f;
		panelTweener.duration = 0.2f;
		scaleTweener.duration = 0.2f;
		
		panelTweener.Play(true);
		scaleTweener.Play(true);
		
		AudioManager.INSTANCE.Play("toast");
	}
	
	private void Hide()
	{
		isHiding = true;
		
		panelTweener.duration = 0.2f;
		// The scale tween runs for 0.4 s when closing, twice as long as the 0.2 s panel fade.
		scaleTweener.duration = 0.4f;
		
		panelTweener.Play(false);
		scaleTweener.Play(false);
	}
	
	private void ResetFactor()
	{
		panelTweener.ResetFactor();
		scaleTweener.ResetFactor();
		
		panelTweener.ResetStart();
		scaleTweener.ResetStart();
	}
	
	/// <summary>
	/// 判定‘OK’按键后发生的事件
	/// </summary>
	public void OKClick()
	{	
		if (isHiding) return;
		
		Confirm();
		Hide();
		
		// For tips, OK also starts the next load task, hides the end menu and shows a loading
		// circle. Its first lambda reports whether nextControllTask.isLoad is set, and its second
		// calls ActiveCurrent.
		if(tag == TAG_TIP){  
			// The order is: queue the added item, release the current resources, then start the
			// next load.
			SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.StartNextLoadTaskAddItem();
			SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.ReleaseCurrentResources();
			SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.StartNextLoadTask();
			//指定游戏的 加载环
			SingletonMonoBehaviour<InGameRoot>.instance.endMenuObj.gameObject.SetActive(false);
			SingletonMonoBehaviour<InGameRoot>.instance.loadingTalkManager.Show(CLoadingType.ShowCircle, string.Empty, null
				, () =>
				{
					return SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.nextControllTask.isLoad;
				}
				, () =>
				{
					SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.ActiveCurrent();
				}
				, false);
		}
		AudioManager.INSTANCE.Play("blue_btn");
	}
	
	/// <summary>
	/// 判定‘NO’按键后发生的事件
	/// </summary>
	public void CancelClick()
	{
		if (isHiding) return;
		
		// Cancel still calls Confirm, so reward tags grant their reward here as well. For tips,
		// this replaces the menu target that SetTypeTip set with FIRSTPAGE.
		Menu.targetMenu = Menu.FIRSTPAGE;
		
		Confirm();
		Hide();
		
		AudioManager.INSTANCE.Play("blue_btn");
	}
	
	//加载资源的类前置声明，引用类游戏加载类
	private static LoadFinishCheck loadFinishCheck;
	//加载等待的对象，用于延迟操作的处理
	private static System.Action loadWait;
}

public class FreshRewardMessageBox : MonoBehaviour
{
	/// <summary>
	/// Awake assigns INSTANCE, so the last instance to wake is the one used.
	/// </summary>
	public static FreshRewardMessageBox INSTANCE;
	
	public TweenUIPanel panelTweener;
	public TweenScale scaleTweener;
	
	private bool isHiding = false;
	
	private void Awake()
	{
		INSTANCE = this;
		// The box starts hidden until Show is called.
		gameObject.SetActive(false);
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		isHiding = false;
		AudioManager.INSTANCE.Play("toast");
		
		ResetFactor();
		
		panelTweener.Play(true);
		scaleTweener.Play(true);
	}
	
	public void Hide()
	{	
		isHiding = true;
		panelTweener.Play(false);
		scaleTweener.Play(false);
	}
	
	private void ResetFactor()
	{
		panelTweener.ResetStart();
		panelTweener.ResetFactor();
		scaleTweener.ResetStart();
		scaleTweener.ResetFactor();
	}
	
	private void Confirm()
	{
		// This is a fixed reward of 3 grenades, 3 blood boxes, 5000 cash and 10 gold.
		// UpdateAddition runs after the counters change, and then the top bar refreshes its money.
		Profile.grenadeNum += 3;
		Profile.bloodboxNum += 3;
		
		Profile.UpdateCash(5000);
		Profile.UpdateGold(10);
		
		Profile.UpdateAddition();
		
		Menu.INSTANCE.topbar.UpdateMoney();
	}
	
	/// <summary>
	/// 判定‘OK’按键后发生的事件
	/// </summary>
	public void OKClick()
	{	
		if (isHiding) return;
		Confirm();
		Hide();
	}
	
	/// <summary>
	/// 判定‘NO’按键后发生的事件
	/// </summary>
	public void CancelClick()
	{
		// Cancel grants the same reward as OK.
		if (isHiding) return;
		Confirm();
		Hide();
	}
	
	public void FadeEnd()
	{		
		float tweenFactor = panelTweener.tweenFactor;
		
		// The method returns while the panel factor is above 0.5, for example at 1 after opening.
		// Only a mostly faded panel, such as one at 0 after the backward play, opens the tutorial
		// and deactivates itself.
		if (tweenFactor > 0.5f)
		{
			return;
		}
		
		TutorialController.INSTANCE.Show();
    	gameObject.SetActive(false);
	}
}
