/*
 * Drives a three-tab shop screen (items, packages, bank). The current tab, the page within each
 * tab and the selected item are kept in static fields on Constants, so the selection survives
 * hiding and showing the menu. Tab checkboxes and arrow buttons route into ShowItems, which slides
 * the old page controller out, writes the new tab and page, repositions the arrows and refreshes
 * ShopMenuInfo. Item clicks go through CheckItem, which keeps one checked item and records its
 * type as SHOP_ITEM_CHECKED_INDEX. isTabChecked and ResetCheckedItem keep that item on the visible
 * page by mapping item numbers to page ranges.
 */
using UnityEngine;

public class ShopMenu : AbsMenu {
    public TweenUIPanel panelTweener;

    public ShopMenuButtons buttons;

    public UISimpleCheckBox itemCheckBox;
    public UISimpleCheckBox packageCheckBox;
    public UISimpleCheckBox bankCheckBox;

    public ShopMenuItemController[] itemControllers;
    public ShopMenuItemController[] packageControllers;
    public ShopMenuItemController[] bankControllers;

    public ShopMenuArrow leftArrow;
    public ShopMenuArrow rightArrow;

    public ShopMenuInfo info;

    /// <summary>
    /// Indexed by each child's item type cast to int, so slot N holds the item whose type is N;
    /// ResetCheckedItem and isTabChecked rely on this numbering.
    /// </summary>
    private ShopMenuItemAbs[] items;
    /// <summary>
    /// The item currently showing its check; null until the first CheckItem call.
    /// </summary>
    private ShopMenuItemAbs currentItem;

    void Awake() {
        buttons.showEndDelegate += ButtonShowEnd;
        buttons.hideEndDelegate += ButtonHideEnd;

        itemCheckBox.checkDelegate += ItemCheck;
        packageCheckBox.checkDelegate += PackageCheck;
        bankCheckBox.checkDelegate += BankCheck;

        leftArrow.clickDelegate += LeftArrowClick;
        rightArrow.clickDelegate += RightArrowClick;

        // The true argument includes inactive children, so items on hidden pages are found too.
        // Each child's type must be distinct and lie in 0..count-1, or the placement below throws
        // or leaves a null slot that the next loop dereferences.
        ShopMenuItemAbs[] tmp = gameObject.GetComponentsInChildren<ShopMenuItemAbs>(true);
        items = new ShopMenuItemAbs[tmp.Length];
        for(int i = 0; i < tmp.Length; ++i) {
            items[(int)tmp[i].type] = tmp[i];
        }
        for(int i = 0; i < items.Length; ++i) {
            items[i].Refresh();
            items[i].ReleaseCheck();
            // Delegates run in subscription order. For a ShopMenuBankItem, a click on an unchecked
            // item first checks it through CheckItem and then sends BuyClick through RecheckItem.
            // A click on an already checked item fires doubleClickDelegate, which only sends
            // BuyClick.
            items[i].clickDelegate += CheckItem;
            items[i].clickDelegate += RecheckItem;
            items[i].doubleClickDelegate += RecheckItem;
        }
    }

    public void RefreshAll() {
        for(int i = 0; i < items.Length; ++i) {
            items[i].Refresh();
        }
        info.RefreshInfo(Constants.SHOP_CHECKED_TYPE,
                         Constants.SHOP_CHECKED_INDEX[Constants.SHOP_CHECKED_TYPE]);
    }

    public override void Show() {
        // The flag is set before the first purchase menu is shown, so a later Show call falls
        // through to the shop; players with Profile.isPurchased skip this branch entirely.
        if(!Constants.FIRSTPURCHASE_SHOWN && !Profile.isPurchased) {
            Constants.FIRSTPURCHASE_SHOWN = true;
            Menu.INSTANCE.firstPurchaseMenu.Show();
            return;
        }

        gameObject.SetActive(true);

        ResetFactor();
        panelTweener.Play(true);
        buttons.Show();

        for(int i = 0; i < items.Length; ++i) {
            items[i].Refresh();
        }

        // Re-applies the stored tab and page. The outgoing and incoming controllers are the same
        // one here, so it is hidden and then shown again from the right.
        SetCheckedType(Constants.SHOP_CHECKED_TYPE);
        ShowItemsWithoutSound(Constants.SHOP_CHECKED_TYPE,
                              Constants.SHOP_CHECKED_INDEX[Constants.SHOP_CHECKED_TYPE], true);
        // Restores the stored selection. If ShowItemsWithoutSound already reset it, that item is
        // already current and CheckItem returns early.
        CheckItem(items[Constants.SHOP_ITEM_CHECKED_INDEX]);

        if(!isTabChecked()) {
            ResetCheckedItem();
        }
        info.Show();

        AudioManager.INSTANCE.Play("slide_inner", Vector3.zero, 1f, 0.8f, false);
    }

    public override void Hide() {
        panelTweener.Play(false);
        buttons.Hide();

        // Only the current page's controller is hidden here, because ShowItems hides each page as
        // it is left.
        GetItemController(Constants.SHOP_CHECKED_TYPE,
                          Constants.SHOP_CHECKED_INDEX[Constants.SHOP_CHECKED_TYPE]).Hide();
        info.Hide();

        AudioManager.INSTANCE.Play("slide_inner", Vector3.zero, 1f, 1f, false);
    }

    public void ResetFactor() {
        panelTweener.ResetFactor();
    }

    void ButtonShowEnd() {
        if(showEndDelegate != null) {
            showEndDelegate();
        }
    }

    /// <summary>
    /// Deactivation waits for the buttons' hide animation to end, so the slide-out stays visible
    /// while it plays.
    /// </summary>
    void ButtonHideEnd() {
        if(hideEndDelegate != null) {
            hideEndDelegate();
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Each tab reopens at the page last shown in that tab, because SHOP_CHECKED_INDEX keeps one
    /// page index per tab.
    /// </summary>
    void ItemCheck() {
        SetCheckedType(0);
        ShowItems(0, Constants.SHOP_CHECKED_INDEX[0], true);
    }

    void PackageCheck() {
        SetCheckedType(1);
        ShowItems(1, Constants.SHOP_CHECKED_INDEX[1], true);
    }

    void BankCheck() {
        SetCheckedType(2);
        ShowItems(2, Constants.SHOP_CHECKED_INDEX[2], true);
    }

    /// <summary>
    /// ResetArrow bounds these moves by hiding the left arrow at page 0 and the right arrow at the
    /// last page. This keeps index within 0..SHOP_TAB_COUNT[type]-1.
    /// </summary>
    void LeftArrowClick() {
        int type = Constants.SHOP_CHECKED_TYPE;
        int index = Constants.SHOP_CHECKED_INDEX[type];
        // Going back, the old page leaves to the right and the new one enters from the left.
        ShowItems(type, index-1, false);
    }

    void RightArrowClick() {
        int type = Constants.SHOP_CHECKED_TYPE;
        int index = Constants.SHOP_CHECKED_INDEX[type];
        ShowItems(type, index+1, true);
    }

    /// <summary>
    /// Does the same page switch as ShowItems, but with plain Hide and Show instead of slides. It
    /// plays no sound and skips Profile.UpdateShopMenu and the checked-item reset.
    /// </summary>
    void SetItems(int type, int index) {
        int typePrev = Constants.SHOP_CHECKED_TYPE;
        ShopMenuItemController itemController = GetItemController(Constants.SHOP_CHECKED_TYPE,
                                                                 Constants.SHOP_CHECKED_INDEX[typePrev]);
        itemController.Hide();

        Constants.SHOP_CHECKED_TYPE = type;
        Constants.SHOP_CHECKED_INDEX[type] = index;

        GetItemController(Constants.SHOP_CHECKED_TYPE,
                          Constants.SHOP_CHECKED_INDEX[type]).Show();

        ResetArrow();

        info.RefreshInfo(type, index);
        info.ShowInfo(type, index);
    }

    public void ShowItems(int type, int index, bool fromRight) {
        AudioManager.INSTANCE.Play("slide_inner", Vector3.zero, 1f, 0.8f, false);
        
        // The outgoing controller must be found before the Constants fields are overwritten. When
        // fromRight is true it slides out to the left, so the new page can enter from the right.
        int typePrev = Constants.SHOP_CHECKED_TYPE;
        if(fromRight) {
            GetItemController(Constants.SHOP_CHECKED_TYPE,
                                          Constants.SHOP_CHECKED_INDEX[typePrev]).HideToLeft();
        } else {
            GetItemController(Constants.SHOP_CHECKED_TYPE,
                                          Constants.SHOP_CHECKED_INDEX[typePrev]).HideToRight();
        }

        // GetItemController, ResetArrow and isTabChecked below all read these fields, so they are
        // written before any of those calls runs.
        Constants.SHOP_CHECKED_TYPE = type;
        Constants.SHOP_CHECKED_INDEX[type] = index;
        Profile.UpdateShopMenu();

        if(fromRight) {
            GetItemController(Constants.SHOP_CHECKED_TYPE,
                              Constants.SHOP_CHECKED_INDEX[type]).ShowFromRight();
        } else {
            GetItemController(Constants.SHOP_CHECKED_TYPE,
                              Constants.SHOP_CHECKED_INDEX[type]).ShowFromLeft();
        }

        ResetArrow();

        info.RefreshInfo(type, index);
        info.ShowInfo(type, index);

        // Example: moving to bank page 0 while item 5 is checked, isTabChecked maps 5 to item tab
        // page 1 and returns false, so ResetCheckedItem checks item 14.
        if(!isTabChecked()) {
            ResetCheckedItem();
        }
    }

    /// <summary>
    /// Matches ShowItems except that no slide sound is played; Show uses it and plays its own sound
    /// afterwards.
    /// </summary>
    public void ShowItemsWithoutSound(int type, int index, bool fromRight) {
        int typePrev = Constants.SHOP_CHECKED_TYPE;
        if(fromRight) {
            GetItemController(Constants.SHOP_CHECKED_TYPE,
                                          Constants.SHOP_CHECKED_INDEX[typePrev]).HideToLeft();
        } else {
            GetItemController(Constants.SHOP_CHECKED_TYPE,
                                          Constants.SHOP_CHECKED_INDEX[typePrev]).HideToRight();
        }
        
        Constants.SHOP_CHECKED_TYPE = type;
        Constants.SHOP_CHECKED_INDEX[type] = index;
        Profile.UpdateShopMenu();

        if(fromRight) {
            GetItemController(Constants.SHOP_CHECKED_TYPE,
                              Constants.SHOP_CHECKED_INDEX[type]).ShowFromRight();
        } else {
            GetItemController(Constants.SHOP_CHECKED_TYPE,
                              Constants.SHOP_CHECKED_INDEX[type]).ShowFromLeft();
        }
        
        ResetArrow();
        
        info.RefreshInfo(type, index);
        info.ShowInfo(type, index);

        if(!isTabChecked()) {
            ResetCheckedItem();
        }
    }

    /// <summary>
    /// Records the item as current without releasing the previous item or updating
    /// SHOP_ITEM_CHECKED_INDEX and Profile. On an unchecked ShopMenuBankItem, SetCheck also fires
    /// clickDelegate.
    /// </summary>
    void CheckItemWithoutUpdate(ShopMenuItemAbs item) {
        item.SetCheck();
        currentItem = item;
        info.RefreshInfo(Constants.SHOP_CHECKED_TYPE,
                         Constants.SHOP_CHECKED_INDEX[Constants.SHOP_CHECKED_TYPE]);
    }

    void RecheckItem(ShopMenuItemAbs item) {
        // SendMessage calls any method named BuyClick on the components of this menu's GameObject;
        // the item argument is not passed on.
        gameObject.SendMessage("BuyClick");
    }

    void CheckItem(ShopMenuItemAbs item) {
        // Clicking the current item again changes nothing here, though RecheckItem still sends
        // BuyClick.
        if(item == currentItem) {
            return;
        }

        if(currentItem != null) {
            currentItem.ReleaseCheck();
        }
        
        currentItem = item;
        // The item's type also serves as its slot in items and its number in isTabChecked and in
        // ShopMenuInfo's cost ranges.
        Constants.SHOP_ITEM_CHECKED_INDEX = (int)item.type;
        Profile.UpdateShopMenu();

        // Avoids raising clickDelegate again, which would re-enter CheckItem and send another
        // BuyClick through RecheckItem.
        item.SetCheckWithoutDelegate();

        info.RefreshInfo(Constants.SHOP_CHECKED_TYPE,
                         Constants.SHOP_CHECKED_INDEX[Constants.SHOP_CHECKED_TYPE]);
    }

    /// <summary>
    /// Returns null for any type other than 0 to 2, and index must fit that tab's controller array;
    /// callers invoke methods on the result directly.
    /// </summary>
    ShopMenuItemController GetItemController(int type, int index) {
        switch(type) {
            case 0:
                return itemControllers[index];
            case 1:
                return packageControllers[index];
            case 2:
                return bankControllers[index];
            default:
                return null;
        }
    }

    /// <summary>
    /// All three boxes are cleared first, so exactly one ends up checked for types 0 to 2 and none
    /// for any other value.
    /// </summary>
    public void SetCheckedType(int type) {
        itemCheckBox.SetChecked(false);
        packageCheckBox.SetChecked(false);
        bankCheckBox.SetChecked(false);

        switch(type) {
            case 0:
                itemCheckBox.SetChecked(true);
                break;
            case 1:
                packageCheckBox.SetChecked(true);
                break;
            case 2:
                bankCheckBox.SetChecked(true);
                break;
        }
    }

    /// <summary>
    /// Example: with SHOP_TAB_COUNT[type] of 2, page 0 hides the left arrow and shows the right
    /// one, and page 1 does the reverse.
    /// </summary>
    void ResetArrow() {
        int type = Constants.SHOP_CHECKED_TYPE;
        int index = Constants.SHOP_CHECKED_INDEX[type];

        if(index <= 0) {
            leftArrow.gameObject.SetActive(false);
        } else {
            leftArrow.gameObject.SetActive(true);
        }

        if(index >= Constants.SHOP_TAB_COUNT[type]-1) {
            rightArrow.gameObject.SetActive(false);
        } else {
            rightArrow.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Picks the first item of the visible page: item tab pages start at 0 and 4, package pages at
    /// 8 and 12, and bank pages at 14 and 18. Any nonzero page index counts as the second page.
    /// </summary>
    void ResetCheckedItem() {
        int type = Constants.SHOP_CHECKED_TYPE;
        int index = Constants.SHOP_CHECKED_INDEX[type];

        int itemIndex = 0;
        if(type == 0) {
            if(index == 0) {
                itemIndex = 0;
            } else {
                itemIndex = 4;
            }
        } else if(type == 1) {
            if(index == 0) {
                itemIndex = 8;
            } else {
                itemIndex = 12;
            }
        } else {
            if(index == 0) {
                itemIndex = 14;
            } else {
                itemIndex = 18;
            }
        }

        CheckItem(items[itemIndex]);
    }

    /// <summary>
    /// Maps SHOP_ITEM_CHECKED_INDEX to a tab and page using the same ranges ResetCheckedItem starts
    /// from, then compares that with the visible page. For example, 13 falls in 12..13, package
    /// page 1. Values of 22 and above keep the defaults, item tab page 0.
    /// </summary>
    bool isTabChecked() {
        int type = 0;
        int index = 0;
        if(Constants.SHOP_ITEM_CHECKED_INDEX < 4) {
            type = 0;
            index = 0;
        } else if(Constants.SHOP_ITEM_CHECKED_INDEX < 8) {
            type = 0;
            index = 1;
        } else if(Constants.SHOP_ITEM_CHECKED_INDEX < 12) {
            type = 1;
            index = 0;
        } else if(Constants.SHOP_ITEM_CHECKED_INDEX < 14) {
            type = 1;
            index = 1;
        } else if(Constants.SHOP_ITEM_CHECKED_INDEX < 18) {
            type = 2;
            index = 0;
        } else if(Constants.SHOP_ITEM_CHECKED_INDEX < 22) {
            type = 2;
            index = 1;
        }

        return type == Constants.SHOP_CHECKED_TYPE
            && index == Constants.SHOP_CHECKED_INDEX[Constants.SHOP_CHECKED_TYPE];
    }

    /// <summary>
    /// Refreshes only the info panel text for the visible page.
    /// </summary>
    public void ExtraBuyEnd() {
        int type = Constants.SHOP_CHECKED_TYPE;
        int index = Constants.SHOP_CHECKED_INDEX[type];

        info.RefreshInfo(type, index);
    }

    /// <summary>
    /// Animates only the counts that changed. Each label's text is rewritten when its zoom effect
    /// raises its event.
    /// </summary>
    public void ItemBuyEnd(bool grenadeChanged, bool bloodboxChanged) {
        int type = Constants.SHOP_CHECKED_TYPE;
        int index = Constants.SHOP_CHECKED_INDEX[type];

        if(grenadeChanged) {
            info.UpdateGrenade();
        }
        if(bloodboxChanged) {
            info.UpdateBloodBox();
        }
    }
}
