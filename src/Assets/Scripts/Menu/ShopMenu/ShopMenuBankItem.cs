/*
 * Shows a bank offer tile that tracks its own checked state. A first click checks the tile, and a
 * click on an already checked tile counts as a double click. While CutOffUtil.state is 1 or 2, the
 * tile shows bonus amounts.
 */
using UnityEngine;

public class ShopMenuBankItem : ShopMenuItemAbs {
    public UISprite iconMoney;
    public UISprite iconItem;

    public UILabel labelGold;
    public UILabel labelMoney;

    public GameObject corners;

    public UISprite cutoffBg;
    public UILabel cutoffGold;
    public UISprite  cutoffMoreBg;

    public UILabel cutoffMoreLabel;

    private bool isChecked;

    /// <summary>
    /// Base amounts per bank item, indexed by type minus 14. The first four are shown with a C
    /// prefix and the last four with G.
    /// </summary>
    private static int[] moneyGet = new int[] {25000, 150000, 350000, 1000000, 50, 300, 700, 2000};

    public void OnClick() {
        SetCheck();
        AudioManager.INSTANCE.Play("select");
    }

    /// <summary>
    /// A double click here is any click while checked; no time window is involved.
    /// </summary>
    public override void SetCheck() {
        if(!isChecked) {
            isChecked = true;
            corners.gameObject.SetActive(true);
            if(clickDelegate != null) {
                clickDelegate(this);
            }
        } else {
            if(doubleClickDelegate != null) {
                doubleClickDelegate(this);
            }
        }
    }

    /// <summary>
    /// ShopMenu.CheckItem uses this to show the check without re-raising clickDelegate.
    /// </summary>
    public override void SetCheckWithoutDelegate() {
        if(!isChecked) {
            isChecked = true;
            corners.gameObject.SetActive(true);
        }
    }

    public override void ReleaseCheck() {
        isChecked = false;
        corners.gameObject.SetActive(false);        
    }

    public override void Refresh() {
        if(CutOffUtil.state == 1
            || CutOffUtil.state == 2) {
            cutoffBg.gameObject.SetActive(true);
            cutoffGold.gameObject.SetActive(true);
            cutoffMoreBg.gameObject.SetActive(true);
            cutoffMoreLabel.gameObject.SetActive(true);
            labelGold.color = new Color(0.6f, 0.6f, 0.6f, 0.6f);

            // Example: type 15 gives index 1. With a cutoff of 1.2, 150000*1.2+0.1 truncates to
            // 180000, giving C180000, and 1.2*100-100+0.01 truncates to 20, giving +20%. The small
            // additions stop float results such as 119.99999 from truncating one unit low.
            int index = (int)type - 14;
            string unit = (index >= 4) ? "G" : "C";
            cutoffGold.text = unit+(int)(moneyGet[index]*CutOffUtil.cutoffs[index]+0.1f);
            cutoffMoreLabel.text = "+"+(int)(CutOffUtil.cutoffs[index]*100f-100f+0.01f)+"%";
        } else {
            cutoffBg.gameObject.SetActive(false);
            cutoffGold.gameObject.SetActive(false);
            cutoffMoreBg.gameObject.SetActive(false);
            cutoffMoreLabel.gameObject.SetActive(false);
            labelGold.color = Color.white;
        }
    }
}
