/*
 * Drives the loading panel through commonPanelManager. Show splits the text on '|' into pages,
 * shows the first page and enters the Loading state, and Update then polls loadFinishCheck every
 * frame. When the check returns true, loadEndAction runs, the map icon is dismissed and the state
 * becomes LoadFinished. The panel then either shows its button or advances through ClickNext.
 */
using CAlert;
using System;
using UnityEngine;
public class LoadingTalkManger : MonoBehaviour
{
	public string[] words;

	private LoadFinishCheck loadFinishCheck;

	private Action loadEndAction;

	private Action clickAction;

	private CLoadingState state;

	private int wordIndex;

	private bool isClickContinue;

	private void ChangeState(CLoadingState newS)
	{
		this.state = newS;
	}

	private void Awake()
	{
	}

	public void Show(CLoadingType loadingType, string text, Action loadEndAction, LoadFinishCheck check, Action clickAction, bool isClickContinue)
	{
		SingletonMonoBehaviour<InGameRoot>.instance.talkManager.ForceDestroyPreItem();
		this.isClickContinue = isClickContinue;
		this.wordIndex = 0;
		if (text != null)
		{
			this.words = text.Split(new char[]
			{
				'|'
			});
		}
		else
		{
			// A null text still gives one empty page, so words[0] always exists for SetType.
			this.words = new string[]
			{
				string.Empty
			};
		}
		this.ChangeState(CLoadingState.Loading);
		this.loadEndAction = loadEndAction;
		this.loadFinishCheck = check;
		this.clickAction = clickAction;
		SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetVisible(true);
		this.SetType(loadingType, this.words[this.wordIndex], clickAction);
	}

	public void SetType(CLoadingType type, string text, Action clickAction)
	{
		// Clears earlier items first, so each loading type shows only the parts listed in its
		// case; Black shows the text alone.
		SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.HideAllItem();
		SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetTextWithType(text);
		// The panel's click listener is clickAction itself, not ClickNext.
		SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetClickListener(clickAction);
		switch (type)
		{
		case CLoadingType.Black:
			break;
		case CLoadingType.ShowBgCircle:
			SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.ShowMapBg();
			SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.ShowCircleOnMapBg();
			break;
		case CLoadingType.ShowBgCircleBottomBar:
			SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.ShowMapBg();
			SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.ShowCircleOnMapBg();
			SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.ShowCover();
			break;
		case CLoadingType.ShowBlackBottomBar:
			SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.ShowCover();
			break;
		case CLoadingType.ShowCircle:
			SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.ShowLoadingCircle();
			break;
		case CLoadingType.ShowCircleBottomBar:
			SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.ShowLoadingCircle();
			SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.ShowCover();
			break;
		}
	}

	private void ClickNext()
	{
		// Shows the next page if there is one, and calls clickAction only on the last page.
		// Example: with text "A|B" and isClickContinue false, a finished load shows B and stops
		// there. With a single page, clickAction runs at once.
		if (this.wordIndex < this.words.Length - 1)
		{
			this.wordIndex++;
			SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetTextWithType(this.words[this.wordIndex]);
		}
		else if (this.clickAction != null)
		{
			this.clickAction();
		}
	}

	private void Update()
	{
		switch (this.state)
		{
		case CLoadingState.Cliked:
			break;
		case CLoadingState.Loading:
			// Without a check the state stays Loading, so every frame hides the map icon
			// controllers and shows the button.
			if (this.loadFinishCheck != null)
			{
				if (this.loadFinishCheck())
				{
					if (this.loadEndAction != null)
					{
						this.loadEndAction();
					}
					SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.DismissMapBgLoadingIcon();
					// Leaving the Loading state means this finish path runs only once.
					this.ChangeState(CLoadingState.LoadFinished);
					if (this.isClickContinue)
					{
                        SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetButtonVisible(true);
					}
					else
					{
						this.ClickNext();
					}
				}
			}
			else
			{
				SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.mapBgIconControllers.gameObject.SetActive(false);
				SingletonMonoBehaviour<InGameRoot>.instance.commonPanelManager.SetButtonVisible(true);
			}
			break;
		case CLoadingState.LoadFinished:
			break;
		}
	}
}
