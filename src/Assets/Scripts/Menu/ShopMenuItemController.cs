/*
 * Animates a menu panel and its child items in and out with tweeners that are added to the objects
 * on first use. Each public method calls CheckTweener first, so the tweener fields are never used
 * before they exist. Show and Hide only fade the panel's alpha. ShowFrom* and HideTo* slide the
 * panel 1500 units horizontally while fading, and they stagger the items into their resting
 * positions. Completion is reported by message name through eventReceiver, and "FadeEnd" and
 * "HideEnd" deactivate the object.
 */
using UnityEngine;

public class ShopMenuItemController : MonoBehaviour {
    public GameObject[] items;

    private TweenUIPanel panelTweener;
    private TweenPosition posTweener;
    private TweenPosition[] itemPosTweeners;
    /// <summary>
    /// Local positions of items, captured once on first use, which every item slide then uses as
    /// its target.
    /// </summary>
    private Vector3[] itemPos;

    /// <summary>
    /// Runs only once because posTweener stays non-null afterwards, and items must already be
    /// assigned at that point.
    /// </summary>
    void CheckTweener(){
        if (posTweener == null) {
			Vector3 pos = this.transform.localPosition;
			
            posTweener = gameObject.AddComponent<TweenPosition>();
			// Puts back the position read before AddComponent, so the panel stays where it was
			// even if adding the tweener moves it.
			this.transform.localPosition = pos;
            posTweener.enabled = false;
			
            panelTweener = gameObject.AddComponent<TweenUIPanel>();
            panelTweener.cachedPanel.alpha = 1;
            panelTweener.enabled = false;

            itemPosTweeners = new TweenPosition[items.Length];
            itemPos = new Vector3[items.Length];
            for (int i = 0; i < items.Length; i++) {
                itemPos[i] = items[i].transform.localPosition;
                itemPosTweeners[i] = items[i].AddComponent<TweenPosition>();
                items[i].transform.localPosition = itemPos[i];
                itemPosTweeners[i].enabled = false;
            }
        }
    }

    public void Show() {
        gameObject.SetActive(true);
        CheckTweener();

        // Puts the panel and its items back at rest, because an earlier slide may have left them
        // offset.
        this.transform.localPosition = Vector3.zero;
        for (int i = 0; i < itemPosTweeners.Length; i++) {
            itemPosTweeners[i].transform.localPosition = itemPos[i];
        }

        panelTweener.from = 0f;
        panelTweener.to = 1f;
        panelTweener.duration = 0.5f;
        panelTweener.ResetFactor();
		panelTweener.ResetStart();
        // Clears any "FadeEnd" left from Hide, so the object is not deactivated when this fade-in
        // finishes.
        panelTweener.callWhenFinished = string.Empty;
        panelTweener.Play(true);
    }

	public void Hide(){
        CheckTweener();

        // Starts from the current alpha, so hiding during a fade-in does not jump to full opacity.
        panelTweener.from = panelTweener.cachedPanel.alpha;
        panelTweener.to = 0f;
        panelTweener.duration = 0.4f;
        panelTweener.ResetFactor();
		panelTweener.ResetStart();
		panelTweener.eventReceiver = this.gameObject;
		panelTweener.callWhenFinished = "FadeEnd";
        panelTweener.Play(true);
	}

	public void ShowFromRight() {
		gameObject.SetActive(true);
		CheckTweener();

		posTweener.from = new Vector3(1500, 0, 0);
		posTweener.to = Vector3.zero;
        posTweener.duration = 0.3f;
        posTweener.method = UITweener.Method.EaseOut;
        posTweener.ResetFactor();
		posTweener.ResetStart();
		posTweener.eventReceiver = this.gameObject;
		posTweener.callWhenFinished = "ShowEnd";
        posTweener.Play(true);

        panelTweener.from = 0f;
        panelTweener.to = 1f;
        panelTweener.duration = 0.3f;
        panelTweener.method = UITweener.Method.Linear;
        panelTweener.ResetFactor();
		panelTweener.ResetStart();
        panelTweener.callWhenFinished = string.Empty;
        panelTweener.Play(true);

        // add grows by 0.05 before it is used, so duration is 0.1 + 0.05i + 0.05(i+1): for items
        // 0, 1 and 2 this gives 0.15, 0.25 and 0.35 seconds. Item i starts i*100 to the right, and
        // the 0.2 second delay lets the panel slide in first.
        float add = 0f;
        for (int i = 0; i < itemPosTweeners.Length; i++) {
            itemPosTweeners[i].from = itemPos[i] + new Vector3(i * 100, 0, 0);
            itemPosTweeners[i].to = itemPos[i];
            add += 0.05f;
            itemPosTweeners[i].duration = 0.1f + 0.05f * i + add;
            itemPosTweeners[i].delay = 0.2f;
            itemPosTweeners[i].method = UITweener.Method.BackOut;
            itemPosTweeners[i].ResetFactor();
            itemPosTweeners[i].ResetStart();
            itemPosTweeners[i].Play(true);
        }
	}

	public void ShowFromLeft() {
		gameObject.SetActive(true);
		CheckTweener();

		posTweener.from = new Vector3(-1500, 0, 0);
		posTweener.to = Vector3.zero;
        posTweener.duration = 0.3f;
        posTweener.method = UITweener.Method.EaseOut;
        posTweener.ResetFactor();
		posTweener.ResetStart();
		posTweener.eventReceiver = this.gameObject;
		posTweener.callWhenFinished = "ShowEnd";
        posTweener.Play(true);

        panelTweener.from = 0;
        panelTweener.to = 1;
        panelTweener.duration = 0.3f;
        panelTweener.method = UITweener.Method.Linear;
        panelTweener.ResetFactor();
		panelTweener.ResetStart();
        panelTweener.callWhenFinished = string.Empty;
        panelTweener.Play(true);

        float add = 0f;
        for (int i = 0; i < itemPosTweeners.Length; i++) {
            // j mirrors i, so the last item has no offset and the first item starts furthest left.
            // Durations are written to index j, so for three items item 2 gets 0.15 s and item 0
            // gets 0.35 s.
            int j = itemPosTweeners.Length - i - 1;
            itemPosTweeners[i].from = itemPos[i] + new Vector3(-j * 100, 0, 0);
            itemPosTweeners[i].to = itemPos[i];
            add += 0.05f;
            itemPosTweeners[j].duration = 0.1f + 0.05f * i + add;
            itemPosTweeners[i].delay = 0.2f;
            itemPosTweeners[i].method = UITweener.Method.BackOut;
            itemPosTweeners[i].ResetFactor();
            itemPosTweeners[i].ResetStart();
        }
        // Playback happens in a second loop so that every tweener has its final duration before
        // any of them starts.
        for (int i = 0; i < itemPosTweeners.Length; i++) {
            itemPosTweeners[i].Play(true);
        }
    }

	public void HideToRight(){
		CheckTweener();
		
		posTweener.from = this.transform.localPosition;
		posTweener.to = new Vector3(1500, 0, 0);
        posTweener.duration = 0.3f;
        posTweener.method = UITweener.Method.EaseOut;
        posTweener.ResetFactor();
		posTweener.ResetStart();
		posTweener.eventReceiver = this.gameObject;
		posTweener.callWhenFinished = "HideEnd";
        posTweener.Play(true);

        panelTweener.from = 1;
        panelTweener.to = 0;
        // The fade takes 0.1 s while the slide takes 0.3 s, and the slide's "HideEnd" deactivates
        // the object when it finishes.
        panelTweener.duration = 0.1f;
        panelTweener.method = UITweener.Method.Linear;
        panelTweener.ResetFactor();
		panelTweener.ResetStart();
        panelTweener.callWhenFinished = string.Empty;
        panelTweener.Play(true);
		
		// With 0.03 steps and durations written by mirror index, three items get 0.25, 0.19 and
		// 0.13 s for items 0, 1 and 2. Items move from their offset back to rest with no delay.
		float add = 0f;
        for (int i = 0; i < itemPosTweeners.Length; i++) {
            int j = itemPosTweeners.Length - i - 1;
            itemPosTweeners[i].from = itemPos[i] + new Vector3(i * 100, 0, 0);
            itemPosTweeners[i].to = itemPos[i];
            add += 0.03f;
            itemPosTweeners[j].duration = 0.1f + 0.03f * i + add;
            itemPosTweeners[i].delay = 0f;
            itemPosTweeners[i].method = UITweener.Method.BackOut;
            itemPosTweeners[i].ResetFactor();
            itemPosTweeners[i].ResetStart();
        }
		for (int i = 0; i < itemPosTweeners.Length; i++) {
            itemPosTweeners[i].Play(true);
        }
	}

	public void HideToLeft(){
		CheckTweener();
		
		posTweener.from = this.transform.localPosition;
		posTweener.to = new Vector3(-1500, 0, 0);
        posTweener.duration = 0.3f;
        posTweener.method = UITweener.Method.EaseOut;
        posTweener.ResetFactor();
		posTweener.ResetStart();
		posTweener.eventReceiver = this.gameObject;
		posTweener.callWhenFinished = "HideEnd";
        posTweener.Play(true);

        panelTweener.from = 1;
        panelTweener.to = 0;
        panelTweener.duration = 0.1f;
        panelTweener.method = UITweener.Method.Linear;
        panelTweener.ResetFactor();
		panelTweener.ResetStart();
        panelTweener.callWhenFinished = string.Empty;
        panelTweener.Play(true);
		
		float add = 0f;
        // Durations follow the item's own index here: 0.13, 0.19 and 0.25 s for items 0, 1 and 2.
        for (int i = 0; i < itemPosTweeners.Length; i++) {
            int j = itemPosTweeners.Length - i - 1;
            itemPosTweeners[i].from = itemPos[i] + new Vector3(-j * 100, 0, 0);
            itemPosTweeners[i].to = itemPos[i];
            add += 0.03f;
            itemPosTweeners[i].duration = 0.1f + 0.03f * i + add;
            itemPosTweeners[i].delay = 0f;
            itemPosTweeners[i].method = UITweener.Method.BackOut;
            itemPosTweeners[i].ResetFactor();
            itemPosTweeners[i].ResetStart();
        }
		for (int i = 0; i < itemPosTweeners.Length; i++) {
            itemPosTweeners[i].Play(true);
        }
	}

	/// <summary>
	/// Called by name through eventReceiver. The Show* methods reactivate the object themselves
	/// before they tween.
	/// </summary>
	public void HideEnd(){
		gameObject.SetActive(false);
	}
	public void FadeEnd() {
		gameObject.SetActive(false);
	}
}
