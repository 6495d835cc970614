/*
 * Plays the end-of-level overlay for a win or a loss, then hands control back through a callback
 * supplied by the caller. ShowFailed either offers a revive or goes straight to CancelRevive,
 * which tints the screen red and fades in the failed word. The revive is offered only when the
 * player has at least 5 gold and the current level allows the dialog; DoRevive spends that gold
 * and resumes play. ShowSuccess tints the screen blue and slides in two success words, emitting
 * particles as each word lands. Tween callbacks move the state field forward, and Update counts
 * down the two end states in unscaled time before calling the stored callback.
 */
using UnityEngine;


/// <summary>
/// Derives from IgnoreTimeScale so the countdowns in Update use realTimeDelta and still run when
/// Time.timeScale is changed.
/// </summary>
public class SuccessFailControll : IgnoreTimeScale
{
    public TweenAlpha[] tweenAlphas;
    /// <summary>
    /// ShowSuccess hooks entries 0 and 1 directly, so this array needs at least two tweens.
    /// </summary>
    public TweenPosition[] successtweenPosition;

    public TweenAlpha failedAlphaTween;
    public TweenPosition failedPositionTween;

    public GameObject failedObject;
    public GameObject successObject;

    public ParticleController successLeftControl;
    public ParticleController successRightControl;

    /// <summary>
    /// A single tint tween shared by every path; each path resets its from, to, duration and
    /// onFinished before playing it.
    /// </summary>
    public TweenColor color;
    UITweener.OnFinished failedAction;
    UITweener.OnFinished successAction;

    SuccessFailState state;
    float timeCount;

    /// <summary>
    /// Target tint on success.
    /// </summary>
    static Color colorBlue = new Color(0.4f, 0.4f, 0.58f, 1f);
    /// <summary>
    /// Target tint on failure.
    /// </summary>
    static Color colorRed = new Color(0.6f, 0.02f, 0.02f, 1f);

    bool isExplosed;
    public UISprite successWordLeft;

    public UISprite successWordRight;
    void Awake()
    {
        // The overlay and both result objects start hidden, and each Show method turns on the
        // parts it needs.
        gameObject.SetActive(false);
        successObject.SetActive(false);
        failedObject.SetActive(false);
    }

    void ChangeState(SuccessFailState newState)
    {
        state = newState;
    }

    public void ShowFailed(UITweener.OnFinished failedAction)
    {
        SingletonMonoBehaviour<InGameRoot>.instance.comboEffect.Dismiss();
        SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.ExitTopBar();
        InGameUI.RemoveAllTouchState();
        this.failedAction = failedAction;
        gameObject.SetActive(true);
        // The 5-gold threshold matches the amount DoRevive deducts.
        if (Profile.gold >= 5 && SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel.isShowFailedDialog)
        {
            // 转场要 1s
            color.from = new Color(1, 1, 1, 1);
            // From and to are the same colour, so this tween changes nothing on screen and only
            // serves as a 1 s timer for onFinished.
            color.to = new Color(1, 1, 1, 1);
            color.duration = 1f;
            color.delay = 0f;
            color.ResetFactor();
            color.ResetStart();
            color.Play(true);
            ChangeState(SuccessFailState.ShowRed);
            // Assigned after Play, but the tween calls it only when it finishes, so the dialog
            // still opens after the delay.
            color.onFinished = (ut) =>
            {
                ChangeState(SuccessFailState.ReviveDialog);
                MessageBox.INSTANCE.Show(116, 1, 5, 0, this.gameObject);
            };
        }
        else
        {
            CancelRevive();

        }
    }

    void CancelRevive()
    {
        SingletonMonoBehaviour<InGameRoot>.instance.aim.gameObject.SetActive(false);
        SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.HideAll();
        AudioManager.INSTANCE.Play("failed");
        color.from = new Color(1, 1, 1, 1);
        color.to = colorRed;
        color.duration = 1.6f;
        color.delay = 0f;
        color.ResetFactor();
        color.ResetStart();
        color.Play(true);
        // Clears the revive-dialog handler that ShowFailed may have left on the shared tween.
        color.onFinished = null;

        failedObject.SetActive(true);
        failedAlphaTween.from = 0;
        failedAlphaTween.to = 1;
        failedAlphaTween.delay = 0.2f;
        failedAlphaTween.duration = 2f;
        failedAlphaTween.ResetFactor();
        failedAlphaTween.ResetStart();
        failedAlphaTween.Play(true);

        failedPositionTween.delay = 0.2f;
        failedPositionTween.ResetFactor();
        failedPositionTween.ResetStart();
        failedPositionTween.Play(true);

        // The 0.2 s delay plus the 2 s fade means the callback runs about 2.2 s in; Update then
        // waits 0.5 s more before calling failedAction.
        failedAlphaTween.onFinished = (ui) =>
        {
            ChangeState(SuccessFailState.MissionFailedEnd);
            timeCount = 0.5f;
        };

        ChangeState(SuccessFailState.ShowMissionFailedWord);
    }


    /// <summary>
    /// Deducts the same 5 gold that ShowFailed checked, kills every enemy, refills the player to
    /// 100 and sets the level state back to STATE_LOADEND.
    /// </summary>
    public void DoRevive()
    {
        SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.ShowUI();
        SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.HideTutorial(CTutorialHint.UseBlood);
        SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.HideTutorial(CTutorialHint.UseGrenade);
        Profile.UpdateGold(-5);
        InGameRoot.state = InGameState.Game;
        AudioManager.INSTANCE.Play("grenade_explo");
        SingletonMonoBehaviour<InGameRoot>.instance.grenadeControl.ShowGrenadeScreen(null);
        SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel.killAllEnemy(true);
        RuntimeProfile.playerBlood = 100;
        RuntimeProfile.RefreshPlayerbloodAndArmorBlood();
        SingletonMonoBehaviour<InGameRoot>.instance.levelManager.DoResume();
        SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel.ChangeState(LevelState.STATE_LOADEND);
        gameObject.SetActive(false);

        // A fallen mercenary is revived, and a living one only has its hp reset.
        if (Mercenary.INSTANCE != null)
        {
            if (Mercenary.INSTANCE.currentHp <= 0)
            {
                Mercenary.INSTANCE.DoRevive();
            }
            else
            {
                Mercenary.INSTANCE.ResetHp();
            }
        }
    }

    public void ShowSuccess(UITweener.OnFinished succesAction)
    {
        SingletonMonoBehaviour<InGameRoot>.instance.comboEffect.Dismiss();
        SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.ExitTopBar();
        gameObject.SetActive(true);
        successAction = succesAction;
        successObject.SetActive(true);
        successWordLeft.color = new Color(1, 1, 1, 0);
        successWordRight.color = new Color(1, 1, 1, 0);
        AudioManager.INSTANCE.PlayDelay("success", 1.2f);
        SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.HideAll();
        PlayTween(tweenAlphas);
        PlayTween(successtweenPosition);
        // The left word's landing fires only the left particles, while the right word's landing
        // also starts the 2 s countdown to successAction.
        successtweenPosition[0].onFinished = (ui) =>
        {
            successLeftControl.Emit(null, -1f);
        };
        successtweenPosition[1].onFinished = (ui) =>
        {
            successRightControl.Emit(null, -1f);
            timeCount = 2f;
            ChangeState(SuccessFailState.ShowSuccessWordEnd);
        };
       
        color.from = new Color(1, 1, 1, 1);
        color.to = colorBlue;
        color.duration = 1;
        color.ResetFactor();
        color.onFinished = null;
        // Unlike the other paths, this one calls ResetPlay rather than ResetStart before Play.
        color.ResetPlay();
        color.Play(true);
        SingletonMonoBehaviour<InGameRoot>.instance.aim.gameObject.SetActive(false);
    }


    void PlayTween(UITweener[] tween)
    {
        // Restarts every tween in the array from its beginning.
        var temp = tween.Length;
        for (int i = 0; i < temp; i++)
        {
            var current = tween[i];
            current.ResetFactor();
            current.ResetStart();
            current.Play(true);
        }
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        UpdateRealTimeDelta();
        switch (state)
        {
            case SuccessFailState.ShowRed:
                break;
            case SuccessFailState.ReviveDialog:
                break;
            case SuccessFailState.Revived:
                break;
            case SuccessFailState.ShowMissionFailedWord:
                break;
            case SuccessFailState.MissionFailedEnd:
                // Reaches End after 0.5 s of real time, calls failedAction with a null tweener and
                // restores normal time scale.
                timeCount -= realTimeDelta;
                if (timeCount < 0)
                {
                    ChangeState(SuccessFailState.End);
                    failedAction(null);
                    Time.timeScale = 1f;
                }
                break;
            case SuccessFailState.ShowSuccessWord:
                break;
            case SuccessFailState.ShowSuccessWordEnd:
                timeCount -= realTimeDelta;
                // With timeCount at 2, successAction runs about 2 real seconds after the right
                // word lands.
                if (timeCount < 0)
                {
                    ChangeState(SuccessFailState.End);
                    successAction(null);
                    Time.timeScale = 1f;
                }
                break;
        }
	}


}
