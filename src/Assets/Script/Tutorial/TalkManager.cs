/*
 * Runs a scripted dialogue from the parallel talks and talkers arrays, one line per accepted
 * click, then hands off to the loading screen. Show resets the state, wires the shared panel's
 * skip and click handlers, fits the camera and shows the first line. A new speaker dismisses the
 * old portrait and spawns a new one, alternating between two anchors, while a repeat speaker only
 * swaps the text. After the last line, or on skip, TalkContentOut starts the next load task and
 * shows the loading screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TalkManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake; TalkItem reaches the panel and the TalkDelta through this field.
    /// </summary>
    public static TalkManager INSTANCE;

    public TalkItem prefab;
    public TalkDelta delta;
    /// <summary>
    /// Moves from 0 to talks.Length + 1. The step at talks.Length ends the talk once, and later
    /// clicks fall through both branches.
    /// </summary>
    int index;
    public UIPanel panel;

    List<TalkItem> items = new List<TalkItem>();
    public string[] talks = new string[] {"hi I think you",
                                    "hi I think you",
                                    "hi I think you"};
    public string[] talkers = new string[] {"lanrinix",
                                        "jly",
                                       "lanrinix"};

    Transform talkAnchor;
    Transform talkAnchor1;
    bool isPreTalk = true;
    TalkItem preItem;
    string preTalker;
    string talkingContent;
    Camera usedCamera;
    const float labelRightX = -615;
    const int labelRightLineWidth = 1133;

    public static int typeSpeed = 30;

    /// <summary>
    /// Show resets this to -1, so the first speaker gets 0 and lands on the left anchor, and each
    /// later change of speaker flips the side.
    /// </summary>
    int talkerCount = 0;

    public System.Action continueAction;

    /// <summary>
    /// False while a new portrait is sliding in, so clicks during the entry animation are ignored.
    /// </summary>
    bool canclickNext = false;

    void Awake()
    {
        INSTANCE = this;
        talkAnchor = GameObject.Find("talkBegin").transform;
        talkAnchor1 = GameObject.Find("talkBegin1").transform;
    }

    public void Show(bool isPre)
    {
        SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.bottomObject.SetActive(true);
        SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.skipbutton.SetActive(true);
        SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetSkipAction(SkipTalk);
        SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetClickListener(OnClickNextInTalkManager);
        SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetButtonVisible(true);
        if (preItem != null)
        {
            Destroy(preItem.gameObject);
            preItem = null;
        }
        this.canclickNext = false;
        this.talkerCount = -1;
        this.preTalker = null;
        isPreTalk = isPre;
        gameObject.SetActive(true);
        index = 0;
        usedCamera = GetComponentInChildren<Camera>();
        usedCamera.aspect = (float)Screen.width / (float)Screen.height;
        // Keeps a fixed 2000-unit width on wide screens; at aspect 2.4 the visible height is 2000
        // / 2.4 = 833.3, so orthographicSize is 416.7.
        if (usedCamera.aspect >= 2)
        {
            float refHeight = 2000f;
            float height = refHeight / usedCamera.aspect;
            usedCamera.orthographicSize = height / 2f;
        }
        else
        {
            // Below aspect 2, the view is a fixed 1000 units tall.
            usedCamera.orthographicSize = 500f;
        }

        DelegateNextTalk();

        SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.ShowLoadingAnimationAndBg();
    }

    void Start() {


    }



    public void SkipTalk()
    {
        if (preItem != null)
        {
            // Lets the current portrait slide out while the loading screen starts.
            preItem.Dismiss();
        }
        TalkContentOut();
    }

    public void DelegateNextTalk()
    {

        SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetText(string.Empty);
        if (index < talks.Length)
        {
            ShowWord();
            index++;
        }
        else if (index == talks.Length)
        {

            if (preItem != null)
            {
                Destroy(preItem.gameObject);
                preItem = null;
            }
            TalkContentOut();
            index++;
        }
    }

    public void ForceDestroyPreItem()
    {
        if (preItem != null)
        {
            Destroy(preItem.gameObject);
            preItem = null;
        }
    }

    void TalkContentOut()
    {

        SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.skipbutton.SetActive(false);

        SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.StartNextLoadTaskAddItem();
        SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.ReleaseCurrentResources();
        SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.StartNextLoadTask();
        // Talks before a level pass empty text and no click-to-continue; talks after a level show
        // the stage's ending text.
        if (isPreTalk)
        {
            SingletonMonoBehaviour<InGameRoot>.instance.loadingTalkManager.Show(CLoadingType.ShowBgCircle, string.Empty,
                null, () => { return SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.nextControllTask.isLoad; },
                () => { SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.ActiveCurrent(); },
                false
                );
        }
        else
        {
            var content = StageDataManager.selectData.wordItem.endDescripWord1;
            var isClickContinue = true;
            // Blank or whitespace-only ending text turns off click-to-continue.
            if (content.Trim().Equals(string.Empty))
            {
                isClickContinue = false;
            }
            SingletonMonoBehaviour<InGameRoot>.instance.loadingTalkManager.Show(CLoadingType.ShowBgCircle, content,
                null, () => { return SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.nextControllTask.isLoad; },
                () => { SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.ActiveCurrent(); },
                isClickContinue
                );
        }
    }

    void OnClickNextInTalkManager()
    {
        if (!canclickNext)
        {
            return;
        }
        DelegateNextTalk();
    }

    void ShowWord()
    {
        this.canclickNext = false;
        int sameTalker = 0;
        // Indexes talkers with the same index as talks, so talkers must have at least as many
        // entries as talks.
        if (preTalker != null && preTalker.Equals(talkers[index]))
        {
            sameTalker = 1;
        }
        else
        {
            talkerCount++;
        }

        if (sameTalker == 0)
        {
            if (preItem != null)
            {
                preItem.Dismiss();
            }
            TalkItem item = null;
            // The callback below reads talkingContent, which is assigned after Begin; this works
            // because the callback runs only when the entry slide finishes.
            item = Instantiate(prefab) as TalkItem;
            SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetText(string.Empty);
            if (talkerCount % 2 == 0)
            {
                item.transform.parent = talkAnchor;
                item.transform.localPosition = Vector3.zero;
                item.SetText(talkers[index], true);
            }
            else
            {
                item.transform.parent = talkAnchor1;
                item.transform.localPosition = Vector3.zero;
                item.SetText(talkers[index], false);
            }
            item.Begin(
                () =>
                {
                    canclickNext = true;
                    SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetNameAndText(item.talker, talkingContent);
                });
            preItem = item;
            preTalker = talkers[index];
            talkingContent = talks[index];
        }
        else if (sameTalker == 1)
        {
            // The same speaker's portrait is already shown, so the text appears at once and clicks
            // are accepted right away.
            canclickNext = true;
            talkingContent = talks[index];
            SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetNameAndText(preItem.talker, talkingContent);
        }
    }



}
