/*
 * One speaker portrait in a dialogue. Begin creates a UISprite for the talker, places it from the
 * TalkDelta offsets for its side, and slides it 1000 units in from that side while it fades in,
 * calling back when the slide ends. Dismiss slides it back out on the same side and destroys the
 * object. SetText must run before Begin, because Begin reads the talker and side that SetText
 * stores.
 */
using UnityEngine;
using System;

public class TalkItem : MonoBehaviour {

    public GameObject sprteObj;

    public TweenPosition position;

    public TweenAlphas tweenAlphas;

    UISprite sprite;

    public string talker;

    /// <summary>
    /// Chooses the side for both the entry and the exit slide.
    /// </summary>
    bool isLeft;

    System.Action enterEnd;

    public void SetText(string talker, bool isLeft)
    {
        this.talker = talker;
        this.isLeft = isLeft;
    }

    public void Dismiss()
    {
        if (isLeft)
        {
            position.onFinished = null;
            position.from = Vector3.zero;
            position.to = Vector3.left * 1000f;
            position.duration = 0.4f;
            position.ResetPlay();
            position.ResetFactor();
            position.Play(true);
        }
        else
        {
            position.onFinished = null;
            position.from = Vector3.zero;
            position.to = Vector3.right * 1000;
            position.duration = 0.4f;
            position.ResetPlay();
            position.ResetFactor();
            position.Play(true);
        }
        // Replaces the null handler set above, so finishing the exit slide destroys this portrait.
        position.onFinished = (uit)  =>
        {
            Destroy(this.gameObject);
        };
    }

    public void Begin(System.Action onEnterEnd)
    {
        // Adds a new UISprite on each call, so Begin is meant to run once per item.
        sprite = sprteObj.AddComponent<UISprite>();
        // Loads the atlas with the talker name as given, whereas the offset lookup below uses the
        // lowercased name.
        sprite.atlas = (LanrinixResourceManager.allResources[talker] as GameObject).GetComponent<UIAtlas>();
        sprite.spriteName = talker;
        TalkManager.INSTANCE.panel.AddWidget(sprite);
        var talkerName = talker.ToLower();
        enterEnd = onEnterEnd;

        TalkerPicData data = TalkManager.INSTANCE.delta.datas[talkerName];


        if (isLeft)
        {
            // The bottom pivot keeps each portrait anchored on its own edge; left portraits use
            // bottom-left.
            sprite.pivot = UIWidget.Pivot.BottomLeft;
            sprite.transform.localPosition = data.leftPosition;
            sprite.transform.localScale = data.leftScale;

            position.from = Vector3.left * 1000f;
            position.to = Vector3.zero;
            position.duration = 0.4f;
            position.ResetPlay();
            position.ResetFactor();
            position.Play(true);

        }
        else
        {
            
            sprite.pivot = UIWidget.Pivot.BottomRight;
            sprite.transform.localPosition = data.rightPosition;
            sprite.transform.localScale = data.rightScale;
            position.from = Vector3.right * 1000f;
            position.to = Vector3.zero;
            position.duration = 0.4f;
            position.ResetPlay();
            position.ResetFactor();
            position.Play(true);
        }
        // Set after Play, but it runs only when the 0.4 s entry slide ends, so the manager enables
        // clicks once the portrait is in place.
        position.onFinished = (tween) =>
        {
            if (enterEnd != null)
            {
                enterEnd();
            }
        };
        tweenAlphas.from = 0f;
        tweenAlphas.to = 1f;
        tweenAlphas.duration = 0.4f;
        tweenAlphas.ResetPlay();
        tweenAlphas.ResetFactor();
        tweenAlphas.Play(true);
    }

    public void ContinueTalk()
    {
    }

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
