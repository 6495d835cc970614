/*
 * Shows the details panel for the shop's active tab, with one tweened panel per tab. The panel
 * shows the selected addition's text, the package counts or the currency text, and a cost label
 * and buy button driven by Constants.SHOP_ITEM_CHECKED_INDEX. ShopMenu calls RefreshInfo and
 * ShowInfo after page changes, and calls UpdateGrenade or UpdateBloodBox when a purchase changes
 * those counts.
 */
using System;

using UnityEngine;

public class ShopMenuInfo : MonoBehaviour {
    private const string cashInfo = "Union Bill: The official currency used in Ophean Union. The currency is backed by the combined ether reserves of the union members.";
    private const string goldInfo = "Ether Core: Rare and precious commodity used in most ether machines and manufacturing of ether products.";

    /// <summary>
    /// Indexed by tab number, so ShowInfo needs one entry for each tab it is given.
    /// </summary>
    public TweenUIPanel[] panelTweeners;

    public ShopMenuMedal[] medals;
    public UILabel medalIntro;

    public UILabel grenadeNum;
    public UILabel bloodboxNum;

    public UILabel moneyIntro;

    public UISimpleButton buyButton;
    public UILabel costLabel;

    /// <summary>
    /// Resets each panel to its start and sets a 0.3 second delay for its next play.
    /// </summary>
    public void Show() {
        for(int i = 0; i < panelTweeners.Length; ++i) {
            panelTweeners[i].ResetFactor();
            panelTweeners[i].ResetStart();
            panelTweeners[i].delay = 0.3f;
        }
    }

    public void Hide() {
        for(int i = 0; i < panelTweeners.Length; ++i) {
            panelTweeners[i].Play(false);
        }
    }

    /// <summary>
    /// Clears the delay set by Show, plays every panel out, then plays only this tab's panel in.
    /// </summary>
    public void ShowInfo(int tab, int index) {
        for(int i = 0; i < panelTweeners.Length; ++i) {
            panelTweeners[i].delay = 0.0f;
            panelTweeners[i].Play(false);
        }
        panelTweeners[tab].Play(true);
    }

    public void RefreshInfo(int tab, int index) {
        // The button starts enabled on each refresh. It is disabled below only for a locked
        // addition or an owned one among the first three.
        buyButton.SetEnabled(true);
        switch(tab) {
            case 0:
                for(int i = 0; i < medals.Length; ++i) {
                    medals[i].Refresh();
                }

                // Checked numbers below 8 are additions. If the checked item belongs to another
                // tab, the medal text is cleared.
                if(Constants.SHOP_ITEM_CHECKED_INDEX < 8) {
                    if(Profile.additional_locked[Constants.SHOP_ITEM_CHECKED_INDEX]) {
                        buyButton.SetEnabled(false);
                        medalIntro.text = "Unlock At LV."+Constants.ADDTION_UNLOCK_LEVEL[Constants.SHOP_ITEM_CHECKED_INDEX];
                    } else {
                        medalIntro.text = Constants.ADDITION_NAME[Constants.SHOP_ITEM_CHECKED_INDEX]+": "
                                        + Constants.ADDITION_INTRO[Constants.SHOP_ITEM_CHECKED_INDEX];
                        // Additions 0 to 2 cannot be bought again while their count is above zero.
                        if(Constants.SHOP_ITEM_CHECKED_INDEX <= 2) {
                            if(Profile.additional_count[Constants.SHOP_ITEM_CHECKED_INDEX] > 0) {
                                buyButton.SetEnabled(false);
                            }
                        }
                    }
                } else {
                    medalIntro.text = String.Empty;
                }
                break;
            case 1:
                grenadeNum.text = Profile.grenadeNum+String.Empty;
                bloodboxNum.text = Profile.bloodboxNum+String.Empty;
                break;
            case 2:
                // Bank page 0 shows the cash text, and any later page shows the gold text.
                if(index <= 0) {
                    moneyIntro.text = cashInfo;
                } else {
                    moneyIntro.text = goldInfo;
                }
                break;
        }

        // Cost depends only on the checked item. Items 0..2 use ADDITION_COST, items 3..7 double
        // it, and items 8..13 read SHOP_ITEM_COST shifted by 8, so item 10 reads entry 2. Bank
        // items 14 and up show no cost.
        int itemIndex = Constants.SHOP_ITEM_CHECKED_INDEX;
        if(itemIndex < 3) {
            costLabel.text = Constants.ADDITION_COST[itemIndex]+" G";
        } else if(itemIndex < 8) {
            costLabel.text = Constants.ADDITION_COST[itemIndex]*2+" G";
        } else if(itemIndex < 14) {
            itemIndex -= 8;
            costLabel.text = Constants.SHOP_ITEM_COST[itemIndex]+" G";
        } else {
            costLabel.text = String.Empty;
        }
    }

    public void UpdateGrenade() {
        // The label is rewritten from Profile when the zoom effect raises its event, not
        // immediately.
        ZoomInOutEffect zoom = ZoomInOutEffect.Play(grenadeNum.gameObject, 1.5f);
        zoom.SetEvent(SetGrenade);
    }

    void SetGrenade() {
        grenadeNum.text = Profile.grenadeNum+String.Empty;
    }

    public void UpdateBloodBox() {
        ZoomInOutEffect zoom = ZoomInOutEffect.Play(bloodboxNum.gameObject, 1.5f);
        zoom.SetEvent(SetBloodBox);
    }

    void SetBloodBox() {
        bloodboxNum.text = Profile.bloodboxNum+String.Empty;
    }
}
