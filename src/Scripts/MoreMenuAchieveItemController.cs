/*
 * Animates a panel and its child items in and out using tweener components that are added at first
 * use. CheckTweener runs once and adds three kinds of tweener: one position tween and one
 * panel-alpha tween on this object, and one position tween per item. It also records every
 * starting local position as the rest position that later animations move to or offset from. Show
 * and Hide only fade the alpha. The four slide methods move the panel 1500 units sideways, and the
 * slide-in methods also fan the items in with staggered timing. Hide and the slide-out methods
 * name FadeEnd or HideEnd as the finish callback, and both of those deactivate the object.
 */
using UnityEngine;

public class MoreMenuAchieveItemController : MonoBehaviour{
    /// <summary>
    /// Objects animated one by one; the array length fixes the tweener arrays on the first
    /// CheckTweener call, so items added later get no tweener.
    /// </summary>
    public GameObject[] items;
    TweenUIPanel panelTweener;
    TweenPosition posTweener;
    TweenPosition[] itemPosTweeners;
    /// <summary>
    /// Rest local position taken before any tweener existed; every slide starts or ends relative to
    /// it.
    /// </summary>
    Vector3 prePos;
    Vector3[] itemPos;

    /// <summary>
    /// Guarded by posTweener being null, so the setup runs only once. Each position is saved before
    /// AddComponent and written back after it, so the recorded rest position is the one in place
    /// before the tweener was added. Each new tweener is disabled so nothing plays until a method
    /// configures it.
    /// </summary>
    void CheckTweener()
    {
        if (posTweener == null)
        {
            prePos = transform.localPosition;
            posTweener = gameObject.AddComponent<TweenPosition>();
            transform.localPosition = prePos;
            posTweener.enabled = false;

            panelTweener = gameObject.AddComponent<TweenUIPanel>();
            panelTweener.cachedPanel.alpha = 1;
            panelTweener.enabled = false;

            itemPosTweeners = new TweenPosition[items.Length];
            itemPos = new Vector3[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                itemPos[i] = items[i].transform.localPosition;
                itemPosTweeners[i] = items[i].AddComponent<TweenPosition>();
                items[i].transform.localPosition = itemPos[i];
                itemPosTweeners[i].enabled = false;
            }
        }
    }

	public void Show()
    {
		gameObject.SetActive(true);
        CheckTweener();
        // Snaps the panel and items back to rest, since an earlier slide-out may have left the
        // panel 1500 units off to one side.
        transform.localPosition = prePos;
        for (int i = 0; i < itemPosTweeners.Length; i++)
            itemPosTweeners[i].transform.localPosition = itemPos[i];

        panelTweener.from = 0;
        panelTweener.to = 1;
        panelTweener.duration = 0.5f;
        panelTweener.ResetFactor();
        panelTweener.ResetStart();
        // Clears the callback so a FadeEnd left over from Hide does not deactivate the panel when
        // this fade-in finishes.
        panelTweener.callWhenFinished = "";
        panelTweener.Play(true);
	}

    public void Hide()
    {
        CheckTweener();
        // Starts from the current alpha, so hiding during a fade-in continues from where it is
        // without a jump.
        panelTweener.from = panelTweener.cachedPanel.alpha;
        panelTweener.to = 0;
        panelTweener.duration = 0.4f;
        panelTweener.ResetFactor();
        panelTweener.ResetStart();
        panelTweener.eventReceiver = gameObject;
        panelTweener.callWhenFinished = "FadeEnd";
        panelTweener.Play(true);
    }

    public void ShowFromRight()
    {
        gameObject.SetActive(true);
        CheckTweener();
        posTweener.from = new Vector3(1500, 0, 0) + prePos;
        posTweener.to = prePos;
        posTweener.duration = 0.3f;
        posTweener.method = UITweener.Method.EaseOut;
        posTweener.ResetFactor();
        posTweener.ResetStart();
        posTweener.eventReceiver = gameObject;
        posTweener.callWhenFinished = "ShowEnd";
        posTweener.Play(true);

        panelTweener.from = 0;
        panelTweener.to = 1;
        panelTweener.duration = 0.4f;
        panelTweener.method = UITweener.Method.Linear;
        panelTweener.ResetFactor();
        panelTweener.ResetStart();
        // Clears any leftover FadeEnd callback so the alpha tween finishing does not deactivate
        // the panel being shown.
        panelTweener.callWhenFinished = "";
        panelTweener.Play(true);

        // Farther items start farther out and take longer. Item 0: offset 0, duration
        // 0.1+0+0.01=0.11. Item 1: offset 100, 0.1+0.05+0.02=0.17. Item 2: offset 200,
        // 0.1+0.10+0.03=0.23. All wait 0.2s, so the items start after the 0.3s panel slide is
        // under way.
        float delay = 0;
        for (int i = 0; i < itemPosTweeners.Length; i++)
        {
            itemPosTweeners[i].from = itemPos[i] + new Vector3(i * 100, 0, 0);
            itemPosTweeners[i].to = itemPos[i];
            delay += 0.01f;
            itemPosTweeners[i].duration = 0.1f + 0.05f * i + delay;
            itemPosTweeners[i].delay = 0.2f;
            itemPosTweeners[i].method = UITweener.Method.BackOut;
            itemPosTweeners[i].ResetFactor();
            itemPosTweeners[i].ResetStart();
            itemPosTweeners[i].Play(true);
        }
    }

    public void ShowFromLeft()
    {
        gameObject.SetActive(true);
        CheckTweener();
        posTweener.from = new Vector3(-1500, 0, 0) + prePos;
        posTweener.to = prePos;
        posTweener.duration = 0.3f;
        posTweener.method = UITweener.Method.EaseOut;
        posTweener.ResetFactor();
        posTweener.ResetStart();
        posTweener.eventReceiver = gameObject;
        posTweener.callWhenFinished = "ShowEnd";
        posTweener.Play(true);

        panelTweener.from = 0;
        panelTweener.to = 1;
        panelTweener.duration = 0.4f;
        panelTweener.method = UITweener.Method.Linear;
        panelTweener.ResetFactor();
        panelTweener.ResetStart();
        panelTweener.callWhenFinished = "";
        panelTweener.Play(true);

        float delay = 0;
        for (int i = 0; i < itemPosTweeners.Length; i++)
        {
            // Mirror of ShowFromRight: item i starts i*100 units to the left of its rest position.
            itemPosTweeners[i].from = itemPos[i] + new Vector3(-i * 100, 0, 0);
            itemPosTweeners[i].to = itemPos[i];
            delay += 0.01f;
            itemPosTweeners[i].duration = 0.1f + 0.05f * i + delay;
            itemPosTweeners[i].delay = 0.2f;
            itemPosTweeners[i].method = UITweener.Method.BackOut;
            itemPosTweeners[i].ResetFactor();
            itemPosTweeners[i].ResetStart();
            itemPosTweeners[i].Play(true);
        }
    }

    public void HideToRight()
    {
        CheckTweener();
        // Starts from the current position so a slide-out during a slide-in does not jump, though
        // the alpha is always restarted from 1.
        posTweener.from = transform.localPosition;
        posTweener.to = new Vector3(1500, 0, 0) + prePos;
        posTweener.duration = 0.2f;
        posTweener.method = UITweener.Method.EaseOut;
        posTweener.ResetFactor();
        posTweener.ResetStart();
        posTweener.eventReceiver = gameObject;
        posTweener.callWhenFinished = "HideEnd";
        posTweener.Play(true);

        // Alpha reaches 0 after 0.15s, before the 0.2s slide ends and HideEnd deactivates the
        // object.
        panelTweener.from = 1;
        panelTweener.to = 0;
        panelTweener.duration = 0.15f;
        panelTweener.method = UITweener.Method.Linear;
        panelTweener.ResetFactor();
        panelTweener.ResetStart();
        panelTweener.callWhenFinished = "";
        panelTweener.Play(true);
    }

    public void HideToLeft()
    {
        CheckTweener();
        posTweener.from = transform.localPosition;
        posTweener.to = new Vector3(-1500, 0, 0) + prePos;
        posTweener.duration = 0.2f;
        posTweener.method = UITweener.Method.EaseOut;
        posTweener.ResetFactor();
        posTweener.ResetStart();
        posTweener.eventReceiver = gameObject;
        posTweener.callWhenFinished = "HideEnd";
        posTweener.Play(true);

        panelTweener.from = 1;
        panelTweener.to = 0;
        panelTweener.duration = 0.15f;
        panelTweener.method = UITweener.Method.Linear;
        panelTweener.ResetFactor();
        panelTweener.ResetStart();
        panelTweener.callWhenFinished = "";
        panelTweener.Play(true);
    }

    /// <summary>
    /// Finish callback named by HideToRight and HideToLeft through callWhenFinished.
    /// </summary>
    public void HideEnd()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Finish callback named by Hide through callWhenFinished.
    /// </summary>
    public void FadeEnd()
    {
        gameObject.SetActive(false);
    }
	
}
