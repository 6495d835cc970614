/*
 * Switches between the main menu screens and blocks UI touch while a switch is running. Awake
 * stores the singleton, prepares profile, date and stage data, and subscribes MenuHideEnd and
 * MenuShowEnd to the hide and show completion events of eight switchable menus. A switch sets the
 * static targetMenu, turns touch off and hides the current menu. When the hide finishes,
 * MenuHideEnd shows the target, and when that show finishes, touch comes back on. Escape goes to
 * Back, which closes open overlays before it passes BackClick to the current menu.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake. Every static helper below dereferences it, so none of them may run before
	/// this component has woken.
	/// </summary>
	public static Menu INSTANCE = null;
	//菜单数据
	public const int FIRSTPAGE = 0;
	public const int READY = 1;
	public const int SHOP = 2;
	public const int MERCENARY = 3;
	public const int WEAPON = 4;
	public const int MORE = 5;
	public const int DAILYTASK = 6;
	public const int SLOT = 7;
	//菜单对象
	public MenuFlash flash;
	public MenuCommonTouchpad touchpad;
	public UICamera uiCamera;
	public TopbarMenu topbar;
	public FirstpageMenu firstpageMenu;
	public MissionMenu missionMenu;
	public ReadyMenu readyMenu;
	public ShopMenu shopMenu;
	public MercenaryMenu mercenaryMenu;
	public WeaponMenu weaponMenu;
	public MoreMenu moreMenu;
	public FirstPurchaseMenu firstPurchaseMenu;
	public DailyTaskMenu dailytaskMenu;
	public SlotMenu slotMenu;
	public DailyBonusMenu dailyBonusMenu;

	public UserEnableDialog userEnableDialog;
	
	/// <summary>
	/// Static, so a targetMenu set before this component starts decides which screen Start opens.
	/// ResetState puts all three back to FIRSTPAGE.
	/// </summary>
	public static int preMenu;
	public static int nowMenu;
	public static int targetMenu;
	
	private void Awake(){
		INSTANCE = this;
		Profile.init();
		DateUtil.Refresh ();
		StageDataManager.OnApplicationLoaded();
		
		// missionMenu, firstPurchaseMenu and dailyBonusMenu are not subscribed, so their
		// transitions never move nowMenu or turn touch back on.
		firstpageMenu.hideEndDelegate += MenuHideEnd;
		readyMenu.hideEndDelegate += MenuHideEnd;
		shopMenu.hideEndDelegate += MenuHideEnd;
		mercenaryMenu.hideEndDelegate += MenuHideEnd;
		weaponMenu.hideEndDelegate += MenuHideEnd;
		moreMenu.hideEndDelegate += MenuHideEnd;
		dailytaskMenu.hideEndDelegate += MenuHideEnd;
		slotMenu.hideEndDelegate += MenuHideEnd;
		
		firstpageMenu.showEndDelegate += MenuShowEnd;
		readyMenu.showEndDelegate += MenuShowEnd;
		shopMenu.showEndDelegate += MenuShowEnd;
		mercenaryMenu.showEndDelegate += MenuShowEnd;
		weaponMenu.showEndDelegate += MenuShowEnd;
		moreMenu.showEndDelegate += MenuShowEnd;
		dailytaskMenu.showEndDelegate += MenuShowEnd;
		slotMenu.showEndDelegate += MenuShowEnd;
		
		firstpageMenu.gameObject.SetActive(false);
		dailyBonusMenu.gameObject.SetActive(false);

		// The first-page ad shows only when the ad controller exists and at least 3 missions are
		// done.
		if (AlmeliaAdController.INSTANCE != null && Profile.totalMission >= 3) {
			AlmeliaAdController.INSTANCE.ShowFirstpageAd();			
		}
	}
	
	private void Start(){
		// On a new day outside the tutorial, the daily bonus opens instead of the target menu.
		if (Constants.isNewDay && !Profile.isTutorial) {
			dailyBonusMenu.Show ();
		} else {
			GetMenu (targetMenu).Show ();
		}
		
		if (Profile.isTutorial) {
			// Tutorial index 10 is the one tutorial state in which TutorialController is not
			// shown.
			if (Profile.turorialIndex == 10) {
				return;
			}
			TutorialController.INSTANCE.Show();
		}
		
	}
	
	private void Update(){
		if (Input.GetKeyUp(KeyCode.Escape)) {
			Back();
		}
	}
	
	void OnApplicationPause(bool isPaused) {
		if (AlmeliaAdController.INSTANCE != null) {
			AlmeliaAdController.INSTANCE.RecordGameTime();
		}
	}
	
	private void MenuHideEnd(){
		// The target is shown first and the ids move after. Going from MERCENARY (3) to FIRSTPAGE
		// (0) leaves preMenu 3 and nowMenu 0.
		GetMenu (targetMenu).Show ();
		preMenu = nowMenu;
		nowMenu = targetMenu;
	}
	
	private void MenuShowEnd(){
		// Touch stays off from the caller's SetTouchable(false) until the incoming menu has
		// finished showing.
		SetTouchable (true);
	}
	
	/// <summary>
	/// There is no default case. An unknown id returns null, and ShowCurrent, HideCurrent, Start
	/// and Back use the result without checking it.
	/// </summary>
	public AbsMenu GetMenu(int id){
		switch (id) {
		case FIRSTPAGE:
			return firstpageMenu;
		case READY:
			return readyMenu;
		case SHOP:
			return shopMenu;
		case MERCENARY:
			return mercenaryMenu;
		case WEAPON:
			return weaponMenu;
		case MORE:
			return moreMenu;
		case DAILYTASK:
			return dailytaskMenu;
		case SLOT:
			return slotMenu;
		}
		return null;
	}
	
	public static void ResetState(){
		preMenu = FIRSTPAGE;
		nowMenu = FIRSTPAGE;
		targetMenu = FIRSTPAGE;
	}
	
	public static void ShowCurrent(){
		INSTANCE.GetMenu (nowMenu).gameObject.SetActive (true);
	}
	
	public static void HideCurrent(){
		INSTANCE.GetMenu (nowMenu).gameObject.SetActive (false);
	}
	
	public static void ShowFlash(){
		INSTANCE.flash.Show ();
	}
	
	//返回事件
	public void Back(){
		// Back is ignored during a transition and during the tutorial. Otherwise the first open
		// layer is closed: message box, then exit dialog, then Chartboost, then the current menu.
		if (!isTouchable || Profile.isTutorial) {
			return;
		}
		
		if (MessageBox.INSTANCE != null && !MessageBox.INSTANCE.isHiding && MessageBox.INSTANCE.gameObject != null && MessageBox.INSTANCE.gameObject.activeInHierarchy == true) {
			MessageBox.INSTANCE.CancelClick();
			return;
		}
		
		if (BannerAdController.INSTANCE.isExitDialogShown) {
			BannerAdController.INSTANCE.HideExit ();
			return;
		}
		
		if (ChartboostController.INSTANCE.Hide()) {
			return;
		}
		
		// DontRequireReceiver makes a menu with no BackClick method ignore the key silently.
		GetMenu (nowMenu).gameObject.SendMessage ("BackClick", SendMessageOptions.DontRequireReceiver);
	}
	
	public static void SetTouchable(bool touchable){
		// SetTouchable does nothing during the tutorial, so the tutorial switches touch only
		// through SetTutorialTouchable.
		if (Profile.isTutorial) {
			return;
		}
		INSTANCE.uiCamera.useTouch = touchable;
	}
	
	public static void SetTutorialTouchable(bool touchable){
		INSTANCE.uiCamera.useTouch = touchable;
	}
	
	/// <summary>
	/// Touch state is read straight from the UICamera; no separate flag is kept.
	/// </summary>
	public static bool isTouchable{
		get{
			return INSTANCE.uiCamera.useTouch;
		}
	}
}
