/*
 * Makes a brightness wave sweep across the arrow sprites in array order, and forwards clicks to an
 * optional callback.
 */
using System;

using UnityEngine;

public class ShopMenuArrow : MonoBehaviour {
    private const float minAlpha = 0.0f;
    private const float fadeSpeed = 2.5f;
    private const float interval = 1.0f;

    public UISprite[] arrows;
    private float arrowNum;

    public Action clickDelegate;

    private float nowTimer = interval;
    
    void Awake() {
        arrowNum = arrows.Length;
    }
    
    void Update() {
        nowTimer += Time.deltaTime * fadeSpeed;
        // The timer cycles from -1 up to 2, which takes 1.2 seconds at fadeSpeed 2.5.
        if(nowTimer >= 2) {
            nowTimer = -1.0f;
        }

        for(int i = 0; i < arrowNum; ++i) {
            // Arrow i is brightest when the timer equals (i+1)/count; with 3 arrows and timer 0.5,
            // arrow 0 gets 1-|0.5-0.33|≈0.83.
            float alpha = Mathf.Max(interval-Mathf.Abs(nowTimer-((i+1)/arrowNum)), minAlpha);
            arrows[i].alpha = alpha;
        }
    }

    void OnClick() {
        if(clickDelegate != null) {
            clickDelegate();
        }
    }
}
