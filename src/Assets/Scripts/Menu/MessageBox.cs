/*
 * A single shared modal dialog (INSTANCE) for purchases, upgrades, notices and confirmations. Show
 * stores tag, currency type, price and item index in fields. ResetInfo then reads them to pick a
 * layout through one SetType* helper and to fill the title, intro and money labels. Then both
 * tweeners play forward. OKClick runs Confirm, which for purchase tags deducts the price, applies
 * the change to Profile/GunData and tells the owning menu, and then Hide plays the tweens
 * backward. CancelClick hides first and then runs CancelAction. FadeEnd switches the dialog camera
 * off once the panel tween has faded below half.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour {
	/// <summary>
	/// Only TYPE_CASH is ever compared against, in ResetInfo, SetMoney and Confirm; any other
	/// value, including TYPE_GOLD, is treated as gold.
	/// </summary>
	public const int TYPE_GOLD = 1;
	public const int TYPE_CASH = 0;
	
	/// <summary>
	/// Tags are matched by value in ResetInfo, Confirm, CancelAction and the four-argument Show, so
	/// a new tag needs a case in each switch that should react to it.
	/// </summary>
	public const int TAG_NOT_ENOUGH_MONEY = -1;
	public const int TAG_BUY_WEAPON = 0;
	public const int TAG_UPGRADE_WEAPON = 1;
	public const int TAG_BUY_MERCENARY = 2;
	public const int TAG_UPGRADE_MERCENARY = 3;
	public const int TAG_BUY_EXTRA = 4;
	public const int TAG_BUY_ITEM = 5;
	public const int TAG_BUY_MONEY = 6;
	public const int TAG_REPAIR_ARMOR = 7;
	public const int TAG_UPGRADE_ARMOR = 8;
	public const int TAG_BUY_GRENADE = 9;
	public const int TAG_BUY_BLOODBOX = 10;
	public const int TAG_BUY_SECOND_WEAPON = 11;
	public const int TAG_BUY_READY_EXTRA = 12;
	public const int TAG_BUY_NEW_EXTRA_BOX = 13;
	public const int TAG_BUY_ITEM_INGAME = 14;
	public const int TAG_OFFERWALL_FINISHED = 15;
	public const int TAG_PURCHASE_SUCCEED = 16;
	public const int TAG_FIRST_PURCHASE = 17;
	public const int TAG_VUNGLE_WATCHED = 18;
	public const int TAG_NO_WEAPON_EQUIPED = 19;
	public const int TAG_DAILY_BONUS_FINAL = 20;
	public const int TAG_EXIT = 21;
	public const int TAG_GIFT_RECEIVED = 22;
	public const int TAG_BUY_REVIVE = 116;
	public const int TAG_EXIT_EDITUI_SAVE = 117;
	public const int TAG_SAVE_EDITUI_CONFIRM = 118;
	public const int TAG_RESET_EDITUI_CONFIRM = 119;
	public const int TAG_EXIT_FROM_PAUSE = 120;
	public const int TAG_NOT_ENOUGH_MONEY_IN_GAME = 121;
	public const int TAG_NOT_ENOUGH_MONEY_IN_GRENADE_MENU = 122;
	public const int TAG_UNLOCK_MERCENARY = 123;
	
	// public fields
	public GameObject camObj;
	/// <summary>
	/// Its tweenFactor is what FadeEnd reads to tell a finished show from a finished hide.
	/// </summary>
	public TweenUIPanel panelTweener;
	public TweenScale scaleTweener;
	public UISprite bg;
	public Transform titleOffset;
	public Transform titleBgOffset;
	public UILabel titleLabel;
	public UILabel introLabel;
	public UILabel moneyLabel;
	public Transform closeBtn;
	public Transform okBtn;
	public MessageUpgradeBars weaponBars;
	public MessageUpgradeBars mercenaryBars;
	public MessageUpgradeBars armorBars;
	public Transform itemOffset;
	public UILabel grenadeLabel;
	public UILabel bloodboxLabel;
	
	/// <summary>
	/// Target of the SendMessage calls in Confirm and CancelAction. Only the five-argument Show
	/// assigns it; the four-argument overload keeps whatever receiver was set before.
	/// </summary>
	GameObject messageObject;
		
	/// <summary>
	/// Currency of the current dialog, as passed to Show.
	/// </summary>
	int type=TYPE_GOLD;
	/// <summary>
	/// Price or reward amount shown by SetMoney and deducted by Confirm.
	/// </summary>
	int money;
	
	/// <summary>
	/// Current dialog kind; it drives the switches in ResetInfo, Confirm and CancelAction.
	/// </summary>
	int tag=TAG_NOT_ENOUGH_MONEY;
	
	/// <summary>
	/// Index into the name tables in Constants and into Profile/GunData arrays; a value outside
	/// their bounds throws when ResetInfo or Confirm indexes them.
	/// </summary>
	int itemIndex;
	
	/// <summary>
	/// Set by Show and Hide; OKClick and CancelClick return early while it is true, so a second
	/// click during the hide tween does not confirm twice.
	/// </summary>
	public bool isHiding=true;
	
	/// <summary>
	/// Assigned in Awake, so the most recently awakened MessageBox is the one everyone reaches.
	/// </summary>
	public static MessageBox INSTANCE;

	/// <summary>
	/// Hides the dialog camera so nothing is drawn until Show switches it back on.
	/// </summary>
	void Awake(){
		INSTANCE=this;
		camObj.SetActive(false);
	}
	
	/// <summary>
	/// Every optional element is deactivated first, so only what the chosen SetType* helper
	/// reactivates is visible; okBtn, titleLabel and introLabel are never touched here and stay as
	/// they are.
	/// </summary>
	void ResetInfo(){
		moneyLabel.gameObject.SetActive(false);
		closeBtn.gameObject.SetActive(false);
		weaponBars.gameObject.SetActive(false);
		mercenaryBars.gameObject.SetActive(false);
		armorBars.gameObject.SetActive(false);
		itemOffset.gameObject.SetActive(false);
		// arrange different labels to all possibly appearing textes
		
		switch(tag){
		// The amount is built with red colour markup instead of SetMoney, because it shows the
		// shortfall and not a price.
		case TAG_NOT_ENOUGH_MONEY:
			SetTypeBuy();
			if(type==TYPE_CASH){
				moneyLabel.text="[ff4444]"+money+" [ffffff]C";
			}else{
				moneyLabel.text="[ff4444]"+money+" [ffffff]G";
			}
			
			// The currency word appears in both title and intro: TYPE_CASH gives "union bill",
			// anything else "ether core".
			string typeString1=type==TYPE_CASH ? "union bill" : "ether core";
			titleLabel.text=typeString1+" not enough";
			introLabel.text="You don't have enough "+typeString1+".\nDo you want to buy more?";
			break;
		case TAG_BUY_WEAPON:
			SetTypeBuy();
			SetMoney();
			
			// Buying and upgrading both look the name up by itemIndex in WEAPON_NAMES.
			string weaponName=Constants.WEAPON_NAMES[itemIndex];
			titleLabel.text="buy  "+weaponName.ToLower();
			introLabel.text="Are you sure you want to buy [ffff00]"+weaponName+"[ffffff]? It will cost";
			break;
		case TAG_UPGRADE_WEAPON:
			// SetTypeWeaponUpgrade reads itemIndex, which is why Show assigns the fields before
			// calling ResetInfo.
			SetTypeWeaponUpgrade();
			SetMoney();
			
			string weaponName1=Constants.WEAPON_NAMES[itemIndex];
			titleLabel.text="upgrade  "+weaponName1.ToLower();
			introLabel.text="Are you sure you want to upgrade [ffff00]"+weaponName1+"[ffffff]? It will cost";
			// Both levels are clamped to at least 0 before the property lookup. With nowLevel -1,
			// nextLevel is 0, so both bars use level 0 stats.
			int nowLevel=GunData.GetGunLevel(itemIndex);
			int nextLevel=nowLevel+1;
			WeaponProperty nowWeapon=BaseGameData.INSTANCE().weapon.property(itemIndex,Mathf.Max(0,nowLevel)); // 0 or now
			WeaponProperty nextWeapon=BaseGameData.INSTANCE().weapon.property(itemIndex,Mathf.Max(0,nextLevel));	// next
			// 0~1f max value
			float nowDMG=Mathf.Pow(nowWeapon.dmg-10f,0.6f)/Mathf.Pow(1840f,0.6f);
			float nowACC=nowWeapon.acc/50f;
			// Rate and reload are inverted, so a lower value gives a longer bar. fRate 95 gives 1
			// and 190 gives 0.5. reloadTime 850 gives 1 and 3850 gives 0.
			float nowRPM=95f/nowWeapon.fRate;
			float nowRTM=(3850f-nowWeapon.reloadTime)/3000f;
			float nowACAL=nowWeapon.bingo/900f;
			float nextDMG=Mathf.Pow(nextWeapon.dmg-10f,0.6f)/Mathf.Pow(1840f,0.6f);
			float nextACC=nextWeapon.acc/50f;
			float nextRPM=95f/nextWeapon.fRate;
			float nextRTM=(3850f-nextWeapon.reloadTime)/3000f;
			float nextACAL=nextWeapon.bingo/900f;
			// SetProp receives the arrays positionally, so the now and next arrays must list the
			// stats in the same order.
			float[] nowProps=new float[]{
				nowDMG,nowACC,nowRPM,nowRTM,nowACAL
			};
			float[] nextProps=new float[]{
				nextDMG,nextACC,nextRPM,nextRTM,nextACAL
			};
			weaponBars.SetProp(nowProps,nextProps);
			break;
		case TAG_BUY_MERCENARY:
			SetTypeBuy();
			SetMoney();
			
			string mercenaryName=Constants.MERCENARY_NAMES[itemIndex];
			// The title carries no name here; the mercenary's name only appears in the intro.
			titleLabel.text="hire  ";
			introLabel.text="Are you sure you want to hire [ffff00]"+mercenaryName+"[ffffff]? It will cost";
			break;
		case TAG_UPGRADE_MERCENARY:
			SetTypeMercenaryUpgrade();
			SetMoney();
			
			string mercenaryName1=Constants.MERCENARY_NAMES[itemIndex];
			titleLabel.text="upgrade  ";
			introLabel.text="Are you sure you want to upgrade [ffff00]"+mercenaryName1+"[ffffff]? It will cost";
			// Unlike the weapon case, the level is used as stored, with no clamp to 0.
			int nowMercenaryLevel=Profile.mercenary_level[itemIndex];
			int nextMercenaryLevel=nowMercenaryLevel+1;
			CMercenaryProperty nowMercenary=BaseGameData.INSTANCE().mercenary.property(itemIndex,nowMercenaryLevel); // 0 or now
			CMercenaryProperty nextMercenary=BaseGameData.INSTANCE().mercenary.property(itemIndex,nextMercenaryLevel);	// next
			// 0~1f max value
			float nowSurvive=nowMercenary.survive/200f;
			float nowProficiency=(nowMercenary.proficiency-37.5f)/58.5f;
			float nowHeadshot=nowMercenary.headShot/22f;
			float nowDMG1=Mathf.Pow((float)nowMercenary.damage,0.7f)/Mathf.Pow(765,0.7f);
			float nowRPM1=150f/nowMercenary.frate;
			float nextSurvive=nextMercenary.survive/200f;
			float nextProficiency=(nextMercenary.proficiency-37.5f)/58.5f;
			float nextHeadshot=nextMercenary.headShot/22f;
			float nextDMG1=Mathf.Pow((float)nextMercenary.damage,0.7f)/Mathf.Pow(765,0.7f);
			float nextRPM1=150f/nextMercenary.frate;
			float[] nowProps1=new float[]{
				nowSurvive,nowProficiency,nowHeadshot,nowDMG1,nowRPM1
			};
			float[] nextProps1=new float[]{
				nextSurvive,nextProficiency,nextHeadshot,nextDMG1,nextRPM1
			};
			mercenaryBars.SetProp(nowProps1,nextProps1);
			break;
		case TAG_BUY_EXTRA:
			SetTypeBuy();
			SetMoney();
			
			string extraName=Constants.ADDITION_NAME[itemIndex];
			titleLabel.text="buy extra";
			// Extras at index 0 to 2 come in ones and later ones in twos. Confirm applies the same
			// rule when granting, so both places must change together.
			int tempExtraVal=itemIndex<3 ? 1 : 2;
			introLabel.text="Are you sure you want to buy [ffff00]"+tempExtraVal+" "+extraName+"[ffffff]? It will cost";
			break;
		case TAG_BUY_ITEM:
			SetTypeBuy();
			SetMoney();
			
			// Indices 0 to 5 match the quantities that Confirm grants for TAG_BUY_ITEM. Any other
			// index leaves the name empty.
			string itemName=string.Empty;
			switch(itemIndex){
			case 0:
				itemName="1 Homing grenade";
				break;
			case 1:
				itemName="1 Med gel";
				break;
			case 2:
				itemName="5 Homing grenades";
				break;
			case 3:
				itemName="5 Med gels";
				break;
			case 4:
				itemName="3 Homing grenades and 3 Med gels";
				break;
			case 5:
				itemName="10 Homing grenades and 10 Med gels";
				break;
			}
			titleLabel.text="buy items";
			introLabel.text="Are you sure you want to buy [ffff00]"+itemName+"[ffffff]? It will cost";
			break;
		case TAG_REPAIR_ARMOR:
			SetTypeBuy();
			SetMoney();
			
			titleLabel.text="armor repair";
			introLabel.text="Are you sure you want to repair your armor? It will cost";
			break;
		case TAG_UPGRADE_ARMOR:
			SetTypeArmorUpgrade();
			SetMoney();
			// Armor bars compare the full armor value at the current and next level, each divided
			// by 300.
			int nowArmorBlood=(int)Constants.ArmorBlood(Profile.armorLevel);
			int nextArmorBlood=(int)Constants.ArmorBlood(Profile.armorLevel+1);
			float nowRateArmor=nowArmorBlood/300f;
			float nextRateArmor=nextArmorBlood/300f;
			
			// The armor bars take single-element arrays because only one stat is shown.
			armorBars.SetProp(new float[]{nowRateArmor},new float[]{nextRateArmor});
			titleLabel.text="armor upgrade";
			introLabel.text="Are you sure you want to upgrade your armor? It will cost";
			break;
		case TAG_BUY_GRENADE:
			SetTypeBuy();
			SetMoney();
			
			titleLabel.text="buy grenade";
			introLabel.text="Are you sure you want to buy 1 grenade? It will cost";
			break;
		case TAG_BUY_BLOODBOX:
			SetTypeBuy();
			SetMoney();
			
			titleLabel.text="buy med gel";
			introLabel.text="Are you sure you want to buy 1 Med gel? It will cost";
			break;
		case TAG_BUY_SECOND_WEAPON:
			SetTypeBuy();
			SetMoney();
			
			titleLabel.text="unlock second";
			introLabel.text="Are you sure you want to unlock second weapon bag? It will cost";
			break;
		case TAG_BUY_READY_EXTRA:
			SetTypeBuy();
			SetMoney();
			
			string extraName1=Constants.ADDITION_NAME[itemIndex];
			titleLabel.text="buy extra";
			introLabel.text="Are you sure you want to buy [ffff00]1 "+extraName1+"[ffffff]? It will cost";
			break;
		case TAG_BUY_NEW_EXTRA_BOX:
			SetTypeBuy();
			SetMoney();
			
			titleLabel.text="buy extra box";
			introLabel.text="Are you sure you want to buy a new extra box? It will cost";
			break;
		case TAG_BUY_ITEM_INGAME:
			SetTypeBuy();
			SetMoney();
			
			// Same index-to-bundle table as TAG_BUY_ITEM, matching the grants in Confirm's
			// TAG_BUY_ITEM_INGAME case.
			string itemName11=string.Empty;
			switch(itemIndex){
			case 0:
				itemName11="1 Homing grenade";
				break;
			case 1:
				itemName11="1 Med gel";
				break;
			case 2:
				itemName11="5 Homing grenades";
				break;
			case 3:
				itemName11="5 Med gels";
				break;
			case 4:
				itemName11="3 Homing grenades and 3 Med gels";
				break;
			case 5:
				itemName11="10 Homing grenades and 10 Med gels";
				break;
			}
			titleLabel.text="buy items";
			introLabel.text="Are you sure you want to buy [ffff00]"+itemName11+"[ffffff]? It will cost";
			break;
		case TAG_OFFERWALL_FINISHED:
			SetTypeConfirm();
			// In these notice layouts the money label shows the amount received, not a cost.
			SetMoney();
			
			titleLabel.text="offerwall";
			introLabel.text="Offerwall tasks finished, you can go to dailytask menu to claim your reward, and from offerwall you got";
			break;
		case TAG_PURCHASE_SUCCEED:
			SetTypeConfirm();
			SetMoney();
			
			titleLabel.text="purchased";
			introLabel.text="Purchase succeeded, and you will get";
			break;
		case TAG_FIRST_PURCHASE:
			SetTypeConfirm();
			SetMoney();
			
			titleLabel.text="purchased";
			introLabel.text="First purchase, you will receive first purchase bonus contains 50 Ether Core, 10000 Union Bill, 5 grenades, 5 blood box, unlocking all extras. And you wil get";
			break;
		case TAG_VUNGLE_WATCHED:
			SetTypeConfirmWithClose();
			titleLabel.text="offerwall";
			introLabel.text="Video watched. You should go to daily task menu to claim your reward.";
			break;
		case TAG_NO_WEAPON_EQUIPED:
			SetTypeConfirmWithClose();
			titleLabel.text="no weapon";
			introLabel.text="No weapon equiped, please equip one weapon at least.";
			break;
		// The reward is rolled and granted while the dialog is being built, not on OK, so every
		// Show with this tag grants it again. Random.Range on ints excludes the upper bound: cash
		// is 2000 to 5000, gold 5 to 10, grenades and med gels 1 to 3 each.
		case TAG_DAILY_BONUS_FINAL:
			SetTypeDailyBonus();
			titleLabel.text="surprise";
			introLabel.text="Daily reward of logining for 5 days : ";
			int cash1=UnityEngine.Random.Range(2000,5001);
			int gold1=UnityEngine.Random.Range(5,11);
			int grenadeCount=UnityEngine.Random.Range(1,4);
			int boxCount=UnityEngine.Random.Range(1,4);
			moneyLabel.text=cash1+" C   "+gold1+" G";
			grenadeLabel.text=grenadeCount+string.Empty;
			bloodboxLabel.text=boxCount+string.Empty;
			Profile.UpdateCash(cash1);
			Profile.UpdateGold(gold1);
			Profile.bloodboxNum+=boxCount;
			Profile.grenadeNum+=grenadeCount;
			Profile.UpdateAddition();
			break;
		case TAG_EXIT:
			SetTypeConfirmWithClose();
			titleLabel.text="exit game";
			introLabel.text="Are you sure to exit game?";
			break;
		case TAG_GIFT_RECEIVED:
			SetTypeConfirm();
			SetMoney();

			titleLabel.text="gift received";

			introLabel.text="Congratulations! You have just received ";
			break;
		case TAG_BUY_REVIVE:
			SetTypeBuy();
			SetMoney();
			
			titleLabel.text="revive";
			introLabel.text="Are you sure you want to be revived?";
			break;
		case TAG_EXIT_EDITUI_SAVE:
			SetTypeConfirmWithClose();
			titleLabel.text="save";
			introLabel.text="Save your custom layout";
			break;
		case TAG_RESET_EDITUI_CONFIRM:
			SetTypeConfirmWithClose();
			titleLabel.text="reset layout";
			introLabel.text="Reset your Layout";
			break;
		case TAG_SAVE_EDITUI_CONFIRM:
			SetTypeConfirmWithClose();
			titleLabel.text="save your current layout";
			introLabel.text="Sucks";
			break;
		case TAG_EXIT_FROM_PAUSE:
			SetTypeConfirmWithClose();
			titleLabel.text="quit mission";
			introLabel.text="Are you sure you want to quit?";
			break;
		case TAG_NOT_ENOUGH_MONEY_IN_GAME:
		// Both in-game shortage tags share this text. It uses "cash"/"gold" rather than the menu
		// wording.
		case TAG_NOT_ENOUGH_MONEY_IN_GRENADE_MENU:
			SetTypeBuy();
			if(type==TYPE_CASH){
				moneyLabel.text="[ff4444]"+money+" [ffffff]C";
			}else{
				moneyLabel.text="[ff4444]"+money+" [ffffff]G";
			}
			
			string typeString2=type==TYPE_CASH ? "cash" : "gold";
			titleLabel.text=typeString2+" not enough";
			introLabel.text="You don't have enough "+typeString2+".\n";
			break;
		case TAG_UNLOCK_MERCENARY:
			SetTypeConfirmWithClose();
			titleLabel.text="unlock companion";
			// Casting itemIndex to MercenaryType prints the enum member's name, or the bare number
			// when no member has that value.
			introLabel.text="Companion [ff4444]"+(MercenaryType)itemIndex+"[ffffff] is unlocked.";
			break;
		}

		// The title background is resized to the label's rendered width plus 100, with a fixed
		// height of 47. For example, relativeSize.x 5 at scale 30 gives 150, so the background
		// becomes 250 wide.
		if(titleBgOffset!=null){
			float lableWidth=titleLabel.relativeSize.x*titleLabel.transform.localScale.x;
			titleBgOffset.transform.localScale=new Vector3(lableWidth+100,47,1);
		}
	}
	
	/// <summary>
	/// Runs after Hide when the close button is used. Only tags with a side effect on cancel act;
	/// every other tag just closes.
	/// </summary>
	void CancelAction(){
		switch(tag){
		case TAG_BUY_REVIVE:
			// back to end page
			// back to go to the game lose page if lose
			messageObject.SendMessage("CancelRevive");
			break;
		case TAG_EXIT_EDITUI_SAVE:
			// back to edit ui
			break;
		case TAG_RESET_EDITUI_CONFIRM:
			// back to edit ui
			break;
		case TAG_SAVE_EDITUI_CONFIRM:
			// back to edit ui
			break;
		case TAG_EXIT_FROM_PAUSE:
			messageObject.SendMessage("CloseExitDialog");
			break;
		case TAG_NOT_ENOUGH_MONEY_IN_GAME:
			// The in-game shortage sends the same message on cancel as on OK, so both buttons lead
			// to the same result.
			messageObject.SendMessage("OnQuitNoMoney");
			break;
		case TAG_NOT_ENOUGH_MONEY_IN_GRENADE_MENU:
			break;
		case TAG_UNLOCK_MERCENARY:
			// back to previous ui
			messageObject.SendMessage("OnClickOK");
			break;
		}
	}
	
	/// <summary>
	/// For purchase tags the price is deducted first, by currency type, then the purchase is
	/// applied, then the owning menu is notified. No balance check happens here, so callers must
	/// decide affordability before calling Show.
	/// </summary>
	void Confirm(){
		int nowMenu=0;
		switch(tag){
		// Inside the shop, only the tab is switched to 2 when another tab is open. From any other
		// menu, the shop becomes the target with its entry preselected (0 for cash, 1 for gold),
		// and the current menu is hidden to start the transition.
		case TAG_NOT_ENOUGH_MONEY:	// menu camera
			nowMenu=Menu.nowMenu;
			if(nowMenu==Menu.SHOP){	// if now atop of shop, just transform to cash/ gold target page
					if(Constants.SHOP_CHECKED_TYPE!=2){	// previously on others page
						
						Menu.INSTANCE.shopMenu.SetCheckedType(2);
						Menu.INSTANCE.shopMenu.ShowItems(2,Constants.SHOP_CHECKED_INDEX[2],true);
					}
			}else{
				Menu.SetTouchable(false);
				Menu.targetMenu=Menu.SHOP;
				Constants.SHOP_CHECKED_TYPE=2;
				
				if(type==TYPE_CASH){
					Constants.SHOP_CHECKED_INDEX[2]=0;
				}else{
					Constants.SHOP_CHECKED_INDEX[2]=1;
				}
				Menu.INSTANCE.GetMenu(nowMenu).Hide();
			}
			break;
		case TAG_BUY_WEAPON:	// weapon menu
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			// Buying and upgrading a weapon run the same upgradeGun call, so a purchase is
			// recorded as one level step.
			GunData.upgradeGun(itemIndex);
			Menu.INSTANCE.weaponMenu.UpgradeGunEnd();
			break;
		case TAG_UPGRADE_WEAPON:
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			GunData.upgradeGun(itemIndex);
			Menu.INSTANCE.weaponMenu.UpgradeGunEnd();
			break;
		case TAG_BUY_MERCENARY:
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			
			// Hiring a mercenary is likewise one step up its level, the same as an upgrade.
			Profile.mercenary_level[itemIndex]+=1;
			Menu.INSTANCE.mercenaryMenu.UpgradeMercenaryEnd();
			
			
			break;
		case TAG_UPGRADE_MERCENARY:
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			
			Profile.mercenary_level[itemIndex]+=1;
			Menu.INSTANCE.mercenaryMenu.UpgradeMercenaryEnd();
			break;
		case TAG_BUY_EXTRA:	// shop menu
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			
			// Must match the 1-or-2 rule used for the intro text in ResetInfo.
			int extraVal=itemIndex<3 ? 1 : 2;
			Profile.additional_count[itemIndex]+=extraVal;
			Profile.UpdateAddition();
			Menu.INSTANCE.shopMenu.ExtraBuyEnd();
			GAController.recordEvent("Buy_Extra",Constants.ADDITION_NAME[itemIndex],"X"+extraVal);
			break;
		case TAG_BUY_ITEM:
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			// These flags tell ItemBuyEnd which of the two counts changed; the bundles in cases 4
			// and 5 set both.
			bool grenade=false;
			bool blood=false;
			switch(itemIndex){
			case 0:
				GAController.recordEvent("Buy_Item","Buy_Grenade","X1");
				Profile.grenadeNum+=1;
				grenade=true;
				break;
			case 1:
				GAController.recordEvent("Buy_Item","Buy_Med","X1");
				Profile.bloodboxNum+=1;
				blood=true;
				break;
			case 2:
				GAController.recordEvent("Buy_Item","Buy_Grenade","X5");
				Profile.grenadeNum+=5;
				grenade=true;
				break;
			case 3:
				GAController.recordEvent("Buy_Item","Buy_Med","X5");
				Profile.bloodboxNum+=5;
				blood=true;
				break;
			case 4:
				GAController.recordEvent("Buy_Item","Buy_Pack","X3");
				Profile.grenadeNum+=3;
				Profile.bloodboxNum+=3;
				grenade=true;
				blood=true;
				break;
			case 5:
				GAController.recordEvent("Buy_Item","Buy_Pack","X10");
				Profile.grenadeNum+=10;
				Profile.bloodboxNum+=10;
				grenade=true;
				blood=true;
				break;
			}
			Profile.UpdateAddition();
			Menu.INSTANCE.shopMenu.ItemBuyEnd(grenade,blood);
			break;
		case TAG_BUY_MONEY:
			// coin store
			break;
		case TAG_REPAIR_ARMOR:	// ready menu
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			// Repair refills armorBlood to the full value for the current armorLevel.
			Profile.armorBlood=(int)Constants.ArmorBlood(Profile.armorLevel);
			Profile.UpdateArmor();
			Menu.INSTANCE.readyMenu.RepairArmorEnd();
			break;
		case TAG_UPGRADE_ARMOR:
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			// The level is raised before the refill, so the armor starts full at the new level.
			Profile.armorLevel+=1;
			Profile.armorBlood=(int)Constants.ArmorBlood(Profile.armorLevel);
			Profile.UpdateArmor();
			Menu.INSTANCE.readyMenu.UpgradeArmorEnd();
			break;
		case TAG_BUY_GRENADE:
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			GAController.recordEvent("Buy_Item","Buy_Grenade","X1");
			Profile.grenadeNum++;
			Profile.UpdateAddition();
			Menu.INSTANCE.readyMenu.BuyItemEnd(true,false);
			break;
		case TAG_BUY_BLOODBOX:
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			GAController.recordEvent("Buy_Item","Buy_Med","X1");
			Profile.bloodboxNum++;
			Profile.UpdateAddition();
			Menu.INSTANCE.readyMenu.BuyItemEnd(false,true);
			break;
		case TAG_BUY_SECOND_WEAPON:
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			// Raises the number of weapons that can be equipped and saves through UpdateWeapon;
			// the ready menu is notified with the grenade flags.
			Profile.can_equip_num++;
			Profile.UpdateWeapon();
			Menu.INSTANCE.readyMenu.BuyItemEnd(true,false);
			break;
		case TAG_BUY_READY_EXTRA:
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			GAController.recordEvent("Buy_Extra",Constants.ADDITION_NAME[itemIndex],"X1");
			Profile.additional_count[itemIndex]++;
			Profile.UpdateAddition();
			Menu.INSTANCE.readyMenu.BuyExtraEnd();
			break;
		case TAG_BUY_NEW_EXTRA_BOX:
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			Profile.additional_box_count++;
			Profile.UpdateAddition();
			Menu.INSTANCE.readyMenu.BuyExtraBoxEnd();
			break;
		case TAG_BUY_ITEM_INGAME:
			if(type==TYPE_CASH){
				Profile.UpdateCash(-money);
			}else{
				Profile.UpdateGold(-money);
			}
			// Same grants as the menu TAG_BUY_ITEM case, but the in-game buy panel is notified
			// instead of a menu.
			switch(itemIndex){
			case 0:
				GAController.recordEvent("Buy_Item","Buy_Grenade","X1");
				Profile.grenadeNum+=1;
				break;
			case 1:
				GAController.recordEvent("Buy_Item","Buy_Med","X1");
				Profile.bloodboxNum+=1;
				break;
			case 2:
				GAController.recordEvent("Buy_Item","Buy_Grenade","X5");
				Profile.grenadeNum+=5;
				break;
			case 3:
				GAController.recordEvent("Buy_Item","Buy_Med","X5");
				Profile.bloodboxNum+=5;
				break;
			case 4:
				GAController.recordEvent("Buy_Item","Buy_Pack","X3");
				Profile.grenadeNum+=3;
				Profile.bloodboxNum+=3;
				break;
			case 5:
				GAController.recordEvent("Buy_Item","Buy_Pack","X10");
				Profile.grenadeNum+=10;
				Profile.bloodboxNum+=10;
				break;
			}
			Profile.UpdateAddition();
			SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.inGameBuyGrenadeBlood.ItemBuyEnd();
			break;
		case TAG_OFFERWALL_FINISHED:
			// back to offerwall
			break;
		case TAG_PURCHASE_SUCCEED:
			// back to shop
			break;
		case TAG_FIRST_PURCHASE:
				// The shop is only refreshed when Menu and its shop exist, so outside the menu
				// this case does nothing.
				if(Menu.INSTANCE!=null &&
				   Menu.INSTANCE.shopMenu!=null &&
				   Menu.INSTANCE.shopMenu.gameObject!=null){
					Menu.INSTANCE.shopMenu.RefreshAll();
				}
			// back to shop
			break;
		case TAG_VUNGLE_WATCHED:
			break;
		case TAG_NO_WEAPON_EQUIPED:
			// OK on the no-weapon notice takes the player to weapon selection in the ready menu.
			Menu.INSTANCE.readyMenu.ChangeWeapon();
			break;
		case TAG_EXIT:
			Application.Quit();
			break;
		case TAG_BUY_REVIVE:
			GAController.recordEvent("Revive","Revive");
			// Revive goes through the in-game singleton, not messageObject; cancelling instead
			// sends CancelRevive.
			SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.successFail.DoRevive();
			break;
		case TAG_EXIT_EDITUI_SAVE:
			// back to edit ui
			break;
		case TAG_RESET_EDITUI_CONFIRM:
			// back to edit ui
			break;
		case TAG_SAVE_EDITUI_CONFIRM:
			// back to edit ui
			break;
		case TAG_EXIT_FROM_PAUSE:
			messageObject.SendMessage("ExitGameDirect");	// send intent to fade out and return to menu
			break;
		case TAG_NOT_ENOUGH_MONEY_IN_GAME:
			messageObject.SendMessage("OnQuitNoMoney");
			break;
		case TAG_NOT_ENOUGH_MONEY_IN_GRENADE_MENU:
			break;
		case TAG_UNLOCK_MERCENARY:
			// back to previous ui
			messageObject.SendMessage("OnClickOK");
			break;
		}
		// The top bar money display is refreshed after every confirmation, guarded because Menu
		// may not exist, for example in game.
		if(Menu.INSTANCE!=null &&
		   Menu.INSTANCE.topbar!=null &&
		   Menu.INSTANCE.topbar.gameObject!=null){
			Menu.INSTANCE.topbar.UpdateMoney();
		}
	}
	
	/// <summary>
	/// Each SetType* helper sets the background size and the positions for one layout. This one
	/// activates the money label but not the close button, so only OK is offered.
	/// </summary>
	void SetTypeConfirm(){
		moneyLabel.gameObject.SetActive(true);
		bg.transform.localScale=new Vector3(600,150,1);
		titleOffset.localPosition=new Vector3(-300f,102f,0f);
		introLabel.transform.localPosition=new Vector3(-240f,60f,-10f);
		moneyLabel.transform.localPosition=new Vector3(0,-40f,-10f);
		closeBtn.localPosition=new Vector3(500f-208f,0+25,0);
		okBtn.localPosition=new Vector3(225,-125f,0);
	}
	
	/// <summary>
	/// Same size as the confirm layout, but with the close button shown and the money label
	/// slightly higher.
	/// </summary>
	void SetTypeBuy(){
		moneyLabel.gameObject.SetActive(true);
		closeBtn.gameObject.SetActive(true);
		bg.transform.localScale=new Vector3(600,150,1);
		titleOffset.localPosition=new Vector3(-300f,102f,0f);
		introLabel.transform.localPosition=new Vector3(-240,60f,-10f);
		moneyLabel.transform.localPosition=new Vector3(0,-20,-10f);
		closeBtn.localPosition=new Vector3(500f-208f,0+25,0);
		okBtn.localPosition=new Vector3(225,-125f,0);
	}
	
	/// <summary>
	/// Taller background (280) to make room for the weapon bars; the other elements move up to
	/// match.
	/// </summary>
	void SetTypeWeaponUpgrade(){
		moneyLabel.gameObject.SetActive(true);
		closeBtn.gameObject.SetActive(true);
		weaponBars.gameObject.SetActive(true);
		WeaponProperty temp=BaseGameData.INSTANCE().weapon.property(itemIndex,GunData.gunLevel[itemIndex]);
		bg.transform.localScale=new Vector3(600,280,1);
		titleOffset.localPosition=new Vector3(-300f,168f,0f);
		introLabel.transform.localPosition=new Vector3(-240,120f,-10f);
		moneyLabel.transform.localPosition=new Vector3(0,45,-10f);
		closeBtn.localPosition=new Vector3(500f-208f,0+90,0);
		okBtn.localPosition=new Vector3(225,-190f,0);
	}
	
	/// <summary>
	/// Same geometry as the weapon upgrade layout, with the mercenary bars shown instead.
	/// </summary>
	void SetTypeMercenaryUpgrade(){
		moneyLabel.gameObject.SetActive(true);
		closeBtn.gameObject.SetActive(true);
		mercenaryBars.gameObject.SetActive(true);
		bg.transform.localScale=new Vector3(600,280,1);
		titleOffset.localPosition=new Vector3(-300f,168f,0f);
		introLabel.transform.localPosition=new Vector3(-240,120f,-10f);
		moneyLabel.transform.localPosition=new Vector3(0,45,-10f);
		closeBtn.localPosition=new Vector3(500f-208f,0+90,0);
		okBtn.localPosition=new Vector3(225,-190f,0);
	}
	
	/// <summary>
	/// Medium height (200) for the single armor bar.
	/// </summary>
	void SetTypeArmorUpgrade(){
		moneyLabel.gameObject.SetActive(true);
		closeBtn.gameObject.SetActive(true);
		armorBars.gameObject.SetActive(true);
		bg.transform.localScale=new Vector3(600,200,1);
		titleOffset.localPosition=new Vector3(-300f,130f,0f);
		introLabel.transform.localPosition=new Vector3(-240,80,-10f);
		moneyLabel.transform.localPosition=new Vector3(0,0,-10f);
		closeBtn.localPosition=new Vector3(500f-208f,0+50,0);
		okBtn.localPosition=new Vector3(225,-150f,0);
	}
	
	/// <summary>
	/// The money label is positioned but not activated, so it stays hidden from ResetInfo.
	/// </summary>
	void SetTypeConfirmWithClose(){
		closeBtn.gameObject.SetActive(true);
		bg.transform.localScale=new Vector3(600,150,1);
		titleOffset.localPosition=new Vector3(-300f,102f,0f);
		introLabel.transform.localPosition=new Vector3(-240,50,-10f);
		moneyLabel.transform.localPosition=new Vector3(0,-30,-10f);
		closeBtn.localPosition=new Vector3(500f-208f,0+25,0);
		okBtn.localPosition=new Vector3(225,-125f,0);
	}
	
	/// <summary>
	/// The money label is moved left so the item counts under itemOffset sit beside it.
	/// </summary>
	void SetTypeDailyBonus(){
		moneyLabel.gameObject.SetActive(true);
		itemOffset.gameObject.SetActive(true);
		bg.transform.localScale=new Vector3(600,200,1);
		titleOffset.localPosition=new Vector3(-300f,130f,0f);
		introLabel.transform.localPosition=new Vector3(-240,67,-10f);
		moneyLabel.transform.localPosition=new Vector3(-100,-20,-10f);
		itemOffset.localPosition=new Vector3(20,-20,-10f);
		closeBtn.localPosition=new Vector3(500f-208f,0+50,0);
		okBtn.localPosition=new Vector3(225,-150f,0);
	}
	
	/// <summary>
	/// Plain price text without colour markup, used for both costs and rewards.
	/// </summary>
	void SetMoney(){
		if(type==TYPE_CASH){
			moneyLabel.text=money+" C";
		}else{
			moneyLabel.text=money+" G";
		}
	}
	
	/// <summary>
	/// This overload also stores the receiver for SendMessage. Unlike the four-argument one, it
	/// neither activates this GameObject nor plays a sound.
	/// </summary>
	public void Show(int tag,int type,int money,int itemIndex, GameObject receiver){
		messageObject=receiver;
		camObj.SetActive(true);
		isHiding=false;
		this.tag=tag;
		this.type=type;
		this.money=money;
		this.itemIndex=itemIndex;

		ResetInfo();
		// Tweens are reset after the content is set, so each Show animates from the start even if
		// a hide tween was still running.
		ResetFactor();
		
		// The panel starts 0.05 s after the scale; both take 0.2 s to appear.
		panelTweener.delay=0.05f;
		panelTweener.duration=0.2f;
		scaleTweener.duration=0.2f;
		panelTweener.Play(true);
		scaleTweener.Play(true);
	}
	
	/// <summary>
	/// Defaults to TYPE_CASH, price 0 and item 0, and keeps the previous messageObject.
	/// </summary>
	public void Show(int tag){ Show(tag,0,0,0); }
	public void Show(int tag,int type,int money,int itemIndex){
		camObj.SetActive(true);
		gameObject.SetActive(true);
		isHiding=false;
		this.tag=tag;
		this.type=type;
		this.money=money;
		this.itemIndex=itemIndex;

		ResetInfo();
		ResetFactor();
		
		panelTweener.delay=0.05f;
		panelTweener.duration=0.2f;
		scaleTweener.duration=0.2f;
		panelTweener.Play(true);
		scaleTweener.Play(true);
		// The shortage tags play the error sound; every other tag plays the toast sound.
		switch(tag){
		case TAG_NOT_ENOUGH_MONEY_IN_GAME:
		case TAG_NOT_ENOUGH_MONEY_IN_GRENADE_MENU:
		case TAG_NOT_ENOUGH_MONEY:
			AudioManager.INSTANCE.Play("error");
			break;
		default:
			AudioManager.INSTANCE.Play("toast");
			break;
		}
	}
	
	/// <summary>
	/// The camera stays on here; FadeEnd turns it off once the panel tween has run back. The scale
	/// takes 0.4 s against the panel's 0.2 s.
	/// </summary>
	void Hide(){
		isHiding=true;
		panelTweener.duration=0.2f;
		scaleTweener.duration=0.4f;
		panelTweener.Play(false);
		scaleTweener.Play(false);
	}
	
	/// <summary>
	/// Rewinds both tweeners so Play(true) starts from the hidden state.
	/// </summary>
	void ResetFactor(){
		panelTweener.ResetFactor();
		scaleTweener.ResetFactor();
		panelTweener.ResetStart();
		scaleTweener.ResetStart();
	}
	
	/// <summary>
	/// Confirm runs before Hide, so the action still sees the current fields and isHiding only
	/// blocks clicks that come afterwards.
	/// </summary>
	public void OKClick(){
		if(isHiding){ return; }
		Confirm();
		Hide();
		AudioManager.INSTANCE.Play("blue_btn");
	}
	
	/// <summary>
	/// Ignored during the tutorial. Here Hide runs before CancelAction, the reverse of OKClick.
	/// </summary>
	public void CancelClick(){
		if(Profile.isTutorial || isHiding) return;
		Hide();
		CancelAction();
		AudioManager.INSTANCE.Play("blue_btn");
	}
	
	/// <summary>
	/// A factor above 0.5 means the show tween finished, so nothing is done. Below 0.5 means the
	/// hide finished, so the camera is switched off. Exactly 0.5 matches neither branch.
	/// </summary>
	public void FadeEnd(){
		float temp=panelTweener.tweenFactor;
		if(temp>0.5f){
			// Fade Start
		}else if(temp<0.5f){
			// Fade End
			camObj.SetActive(false);
		}
	}
}
