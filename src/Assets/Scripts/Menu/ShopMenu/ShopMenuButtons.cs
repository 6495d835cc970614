/*
 * Plays every content tweener forward to show the button group and backward to hide it. FadeEnd
 * reads the first tweener's factor to tell which direction finished and runs the matching
 * callback. Hiding also deactivates the object.
 */
using System;

using UnityEngine;

public class ShopMenuButtons : MonoBehaviour {
    public UITweener[] contentTweeners;
    public Action showEndDelegate;
    public Action hideEndDelegate;

    public void Show() {
        gameObject.SetActive(true);

        for(int i = 0; i < contentTweeners.Length; ++i) {
            contentTweeners[i].ResetStart();
            contentTweeners[i].ResetFactor();
            contentTweeners[i].Play(true);
        }
    }

    public void Hide() {
        for(int i = 0; i < contentTweeners.Length; ++i) {
            contentTweeners[i].Play(false);
        }
    }

    public void FadeEnd() {
        float factor = contentTweeners[0].tweenFactor;
        // A factor of exactly 0.5 runs neither callback.
        if(factor > 0.5f) {
            ShowEnd();
        } else if(factor < 0.5f) {
            HideEnd();
        }
    }

    void ShowEnd() {
        if(showEndDelegate != null) {
            showEndDelegate();
        }
    }

    void HideEnd() {
        if(hideEndDelegate != null) {
            hideEndDelegate();
        }
        gameObject.SetActive(false);
    }
}
