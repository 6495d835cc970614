/*
 * Handles the shop menu buttons. Back plays a sound, blocks touch, sets the previous menu as the
 * target and hides the shop. Gift opens the gift dialog. Buy prices the checked item and opens a
 * confirm or not-enough-money message box. The checked index picks the category: below 3 are
 * one-time extras, 3 to 7 are extras at double cost, 8 to 13 are shop items, and anything higher
 * goes to in-app purchase.
 */
using UnityEngine;

public class ShopMenuController : MonoBehaviour {
    public void BackClick() {
        AudioManager.INSTANCE.Play("back");
        Menu.SetTouchable(false);
        Menu.targetMenu = Menu.preMenu;
        Menu.INSTANCE.shopMenu.Hide();
    }

    public void BuyClick() {
        int itemIndex = Constants.SHOP_ITEM_CHECKED_INDEX;
        ShopItemType type = (ShopItemType)itemIndex;
        if(itemIndex < 3) {
            // An extra already held, with a count above zero, is not offered again.
            if(Profile.additional_count[itemIndex] > 0) {
                return;
            }

            // Because money is fixed at 1, only the gold balance is checked against the price.
            int money = 1;
            int price = Constants.ADDITION_COST[itemIndex];
            if((money == 0 && Profile.cash < price)
 	        || (money == 1 && Profile.gold < price)) {
                MessageBox.INSTANCE.Show(MessageBox.TAG_NOT_ENOUGH_MONEY, money, price, itemIndex);
            } else {
                MessageBox.INSTANCE.Show(MessageBox.TAG_BUY_EXTRA, money, price, itemIndex);
            }
                
        } else if(itemIndex < 8) {
            // Extras flagged as locked are skipped without a message.
            if(Profile.additional_locked[itemIndex]) {
                return;
            }

            int money = 1;
            int price = Constants.ADDITION_COST[itemIndex]*2;
            if((money == 0 && Profile.cash < price)
 	        || (money == 1 && Profile.gold < price)) {
                MessageBox.INSTANCE.Show(MessageBox.TAG_NOT_ENOUGH_MONEY, money, price, itemIndex);
            } else {
                MessageBox.INSTANCE.Show(MessageBox.TAG_BUY_EXTRA, money, price, itemIndex);
            }
        } else if(itemIndex < 14) {
            // Rebases the index onto SHOP_ITEM_COST, so index 10 becomes 2.
            itemIndex -= 8;
            
            int money = 1;
            int price = Constants.SHOP_ITEM_COST[itemIndex];
            if((money == 0 && Profile.cash < price)
 	        || (money == 1 && Profile.gold < price)) {
                MessageBox.INSTANCE.Show(MessageBox.TAG_NOT_ENOUGH_MONEY, money, price, itemIndex);
            } else {
                MessageBox.INSTANCE.Show(MessageBox.TAG_BUY_ITEM, money, price, itemIndex);
            }
        } else {
            // The purchase type is cast from the original, unadjusted index.
            IabController.INSTANCE.Purchase(type);
        }
    }

    public void GiftClick() {
        GiftController.INSTANCE.Show();
    }
}
