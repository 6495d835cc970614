/*
 * Keeps a set of one-off tutorial hints, shows at most one at a time through the Check* methods,
 * and saves finished ones in PlayerPrefs. Awake indexes the child CTutorialItem components by
 * their hint and loads each hint's state. The Check* methods move a hint from NEW to SHOW,
 * HideTutorial returns it to NEW, and the Finish* methods move it to FINISH and save that. The
 * semaphore counter and the lastTime stamp are shared by all of these paths. The *Action methods
 * are callbacks that freeze or resume play around a tutorial step.
 */
using System;
using UnityEngine;

public class CInGameTutorial : IgnoreTimeScale 
{
    /// <summary>
    /// Per-hint state indexed by the CTutorialHint value, holding CTutorialState values cast to
    /// int.
    /// </summary>
    public int[] finishTag;
    /// <summary>
    /// Counts hints shown through the Check* methods and not yet hidden or finished; Check* refuses
    /// to show another while it is above zero.
    /// </summary>
    public int semaphore;
    public CTutorialItem[] tutorialNode;

    /// <summary>
    /// Sizes both per-hint arrays, so every CTutorialHint value used must be below 10 or indexing
    /// throws.
    /// </summary>
    private int hintNum = 10;
    /// <summary>
    /// realTime of the last show or finish, compared against the delay in the delayed Check*
    /// variants.
    /// </summary>
    private float lastTime;
	/// <summary>
	/// Static, so its value is shared by all instances; Awake reads it once.
	/// </summary>
	public static bool isTutorial = false;

    void Awake()
    {
        lastTime = realTime;
        tutorialNode = Helper.GetComponents<CTutorialItem>(this.gameObject);
        // Rebuilds the array so slot i holds the item whose hint is i. A hint with no item leaves
        // its slot null, and when two items share a hint the later one wins.
        CTutorialItem[] tutorial = new CTutorialItem[hintNum];
        for (int i = 0; i < tutorialNode.Length; i++)
        {
            tutorial[(int)tutorialNode[i].hint] = tutorialNode[i];
        }
        tutorialNode = tutorial;

        finishTag = new int[hintNum];
        for (int i = 0; i < hintNum; i++)
        {
            // The key is the enum name, e.g. hint UseBlood reads key "UseBlood"; a missing key
            // yields 0.
            finishTag[i] = PlayerPrefs.GetInt("" + (CTutorialHint)i, 0);
        }
		// Outside tutorial mode, every hint except UseBlood and ChangeGun is set to 1 in memory
		// only, without writing PlayerPrefs, so only those two keep their saved state.
		if( !isTutorial )
		{
			for (int i = 0; i < hintNum; i++)
			{
				CTutorialHint hint= (CTutorialHint)i;
	            if(hint != CTutorialHint.UseBlood && hint != CTutorialHint.ChangeGun)
					finishTag[i] = 1;
			}
		}
        semaphore = 0;
    }
    public bool isTutorialShow(CTutorialHint hit)
    {
        return finishTag[(int)hit] == (int)CTutorialState.SHOW;
    }
    public bool isCurrentShow()
    {
        // True when any hint item's GameObject is active, whether or not this class showed it.
        for (int i = 0; i < tutorialNode.Length; i++)
        {
            if (tutorialNode[i].gameObject.activeInHierarchy)
                return true;
        }
        return false;
    }
    void Start()
    { }
    void Update()
    {
        UpdateRealTimeDelta();
    }

    /// <summary>
    /// Only hints currently in SHOW are touched. They go back to NEW rather than FINISH, so a later
    /// Check* call can show them again, and nothing is saved.
    /// </summary>
    public void HideTutorial(params CTutorialHint[] hint)
    {
        int len = hint.Length;
        for (int i = 0; i < len; i++)
        {
            int tag = finishTag[(int)hint[i]];
            if (tag == (int)CTutorialState.SHOW)
            {
                finishTag[(int)hint[i]] = (int)CTutorialState.NEW;
                tutorialNode[(int)hint[i]].Hide();
                --semaphore;
            }
        }
    }
    public void CheckTutorialWithDelay(CTutorialHint tutorial, float delay)
    {
        // Example: with delay 2 and the last show or finish at realTime 10, a call at 11.5 does
        // nothing and a call at 12.1 may show the hint.
        if (realTime - lastTime > delay)
        {
            // Shows only a hint that is still NEW, and only when no other hint is counted in
            // semaphore or active in the hierarchy.
            if (semaphore <= 0 && finishTag[(int)tutorial] == (int)CTutorialState.NEW && isCurrentShow() == false)
            {
                lastTime = realTime;
                ++semaphore;
                finishTag[(int)tutorial] = (int)CTutorialState.SHOW;
                tutorialNode[(int)tutorial].Show();
            }
        }
    }
    
	/// <summary>
	/// Uses the same gate as CheckTutorial; the action runs after the hint is shown, and only if it
	/// was shown.
	/// </summary>
	public void CheckTutorialWithAction(CTutorialHint tutorial,Action activeAction)
    {
        if (semaphore <= 0 && finishTag[(int)tutorial] == (int)CTutorialState.NEW && isCurrentShow() == false)
        {
            lastTime = realTime;
            ++semaphore;
            finishTag[(int)tutorial] = (int)CTutorialState.SHOW;
            tutorialNode[(int)tutorial].Show();
			if(activeAction != null)
			{
				activeAction();
			}
        }
    }
	/// <summary>
	/// Combines the delay gate of CheckTutorialWithDelay with the callback of
	/// CheckTutorialWithAction.
	/// </summary>
	public void CheckTutorialWithActionAndDely(CTutorialHint tutorial,Action activeAction,float delay)
    {
		if (realTime - lastTime > delay)
		{
	        if (semaphore <= 0 && finishTag[(int)tutorial] == (int)CTutorialState.NEW && isCurrentShow() == false)
	        {
	            lastTime = realTime;
	            ++semaphore;
	            finishTag[(int)tutorial] = (int)CTutorialState.SHOW;
	            tutorialNode[(int)tutorial].Show();
				if(activeAction != null)
				{
					activeAction();
				}
	        }
		}
    }
	
	public void CheckTutorial(CTutorialHint tutorial)
	{
		if (semaphore <= 0 && finishTag[(int)tutorial] == (int)CTutorialState.NEW && isCurrentShow() == false)
        {
            lastTime = realTime;
            ++semaphore;
            finishTag[(int)tutorial] = (int)CTutorialState.SHOW;
            tutorialNode[(int)tutorial].Show();
        }
	}
    public void CheckHideForTimeOutTutorial(CTutorialHint tutorial)
    {
        // isHide is true when the SHOW test equals isTimeOut. HideTutorial acts only on SHOW
        // hints, so the hint is actually hidden only when it is shown and its item has timed out.
        bool isHide = (finishTag[(int)tutorial] == (int)CTutorialState.SHOW) == tutorialNode[(int)tutorial].isTimeOut;
        if (isHide)
            HideTutorial(tutorial);
    }
    public void FinishTutorial(CTutorialHint tutorial)
    {
        // Only a shown hint is finished; its state is saved under the enum-name key so the next
        // Awake loads it.
        if (finishTag[(int)tutorial] == (int)CTutorialState.SHOW)
        {
            --semaphore;
            lastTime = realTime;
            finishTag[(int)tutorial] = (int)CTutorialState.FINISH;
            PlayerPrefs.SetInt("" + tutorial, (int)CTutorialState.FINISH);
            tutorialNode[(int)tutorial].Hide();
        }
    }
	public void FinishTutorialDirectly(CTutorialHint tutorial)
    {
        if (finishTag[(int)tutorial] == (int)CTutorialState.NEW || finishTag[(int)tutorial] == (int)CTutorialState.SHOW)
        {   
			// This also accepts a hint that was never shown, so the counter is forced to 0 rather
			// than decremented, which keeps it from dropping below zero.
			semaphore = 0;
            lastTime = realTime;
            finishTag[(int)tutorial] = (int)CTutorialState.FINISH;
            PlayerPrefs.SetInt("" + tutorial, (int)CTutorialState.FINISH);
            tutorialNode[(int)tutorial].Hide();
        }
    }
	public void FinishTutorialDirectlyWithAction(CTutorialHint tutorial,Action finishAction)
    {
        if (finishTag[(int)tutorial] == (int)CTutorialState.NEW || finishTag[(int)tutorial] == (int)CTutorialState.SHOW)
        {   
			semaphore = 0;
            lastTime = realTime;
            finishTag[(int)tutorial] = (int)CTutorialState.FINISH;
            PlayerPrefs.SetInt("" + tutorial, (int)CTutorialState.FINISH);
            tutorialNode[(int)tutorial].Hide();
			if(finishAction != null)
			{
				finishAction();
			}
        }
    }
	public void FinishTutorialWithAction(CTutorialHint tutorial,Action action)
    {
        if (finishTag[(int)tutorial] ==(int) CTutorialState.SHOW)
        {
            --semaphore;
            lastTime = realTime;
            finishTag[(int)tutorial] = (int)CTutorialState.FINISH;
            PlayerPrefs.SetInt("" + tutorial, (int)CTutorialState.FINISH);
            tutorialNode[(int)tutorial].Hide();
			if(action != null)
				action();
        }
    }
	/// <summary>
	/// Freezes play with timeScale 0 and allows only dragging; DragEndAction restores timeScale 1
	/// and both inputs.
	/// </summary>
	public void DragStartAction()
	{
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(false);
		SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.canDrag = true;
		SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.canFire = false ;
		Time.timeScale = 0;
	}
	public void DragEndAction()
	{
		SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.canDrag = true;
		SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.canFire = true;
		Time.timeScale = 1;
	}
	/// <summary>
	/// Mirrors DragStartAction but allows only firing; FireFinishAction re-enables clicks and
	/// dragging and resumes time.
	/// </summary>
	public void FireStartAction()
	{
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(false);
		SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.canDrag = false ;
		SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.canFire = true;
		Time.timeScale = 0;
		
	}
	public void FireFinishAction()
	{
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(true);
		SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.canDrag = true;
		Time.timeScale = 1;
	}
	/// <summary>
	/// Pauses the level and UI clicks for a tutorial step; InGameTutorialFinishAction undoes each
	/// of these.
	/// </summary>
	public void InGameTutorialStartAction()
	{
		SingletonMonoBehaviour<InGameRoot>.instance.levelManager.isPause = true;
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(false);
		Time.timeScale = 0;
	}
	public void InGameTutorialFinishAction()
	{
		SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.OnCancel();
		SingletonMonoBehaviour<InGameRoot>.instance.levelManager.isPause = false;
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(true);
		Time.timeScale = 1;
	}
	/// <summary>
	/// Only re-enables UI clicks; time scale and the level's pause state are left unchanged.
	/// </summary>
	public void PauseTutorialFinishAction()
	{
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(true);
	}
}
