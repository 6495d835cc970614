/*
 * Base class for shop entries. Subclasses supply the check and release behaviour and an optional
 * refresh. The base brightens the background while pressed and holds the item type and the
 * single-click and double-click callbacks.
 */
using UnityEngine;

public abstract class ShopMenuItemAbs : MonoBehaviour {
    private const float bgUpAlpha = 0.12f;
    private const float bgDownAlpha = 0.3f;

    public UISprite bg;
    public ShopItemType type;

    public ShopMenuItemClickDelegate clickDelegate;
    public ShopMenuItemClickDelegate doubleClickDelegate;

    public virtual void Refresh() {}

    public abstract void SetCheck();
    public abstract void ReleaseCheck();
    public abstract void SetCheckWithoutDelegate();

    public void OnPress(bool isDown) {
        if(isDown) {
            bg.alpha = bgDownAlpha;
        } else {
            bg.alpha = bgUpAlpha;
        }
    }

    public delegate void ShopMenuItemClickDelegate(ShopMenuItemAbs item);
}
