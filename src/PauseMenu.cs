/*
 * Pause overlay with music, sound, sensitivity and UI-editing controls. Show fades the items in
 * one after another and fades the background to 0.85 alpha; Dismiss fades them out. In both, the
 * last item's onFinished callback decides what follows, such as entering the PauseMenu state or
 * resuming play. The class derives from IgnoreTimeScale and times the slider delay with
 * realTimeDelta, so that delay does not depend on Time.timeScale. Sensitivity lives in Profile
 * while the menu is open and is written to PlayerPrefs on resume or exit.
 */
using System;
using UnityEngine;
public class PauseMenu : IgnoreTimeScale
{
	public TweenAlphas[] tweenAlpha;

	public CTogleSprite music;

	public CTogleSprite sound;

	public TweenAlpha bgAlphaTween;

	public UISlider sens;

	private bool isValuedChanged;

	private float timeCounter;

	public GameObject itemNode;

	public GameObject editUINode;

	public CUserSettings userSettings;

	private void Awake()
	{
		Profile.moveSensitivity = PlayerPrefs.GetFloat("moveSensitivity", 2.5f);
		// A slider value v maps to sensitivity 1 + 10v, a range of 1 to 11. The default 2.5
		// therefore shows as (2.5 - 1) / 10 = 0.15.
		this.sens.sliderValue = (Profile.moveSensitivity - 1f) / 10f;
		this.sens.onValueChange = delegate(float val)
		{
			SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.FinishTutorial(CTutorialHint.ChangeSensitvie);
			Profile.moveSensitivity = 1f + 10f * val;
			this.isValuedChanged = true;
		};
	}

	private void Start()
	{
		this.music.SetStatus(Profile.musicEnable);
		this.sound.SetStatus(Profile.soundEnable);
	}

	private void Update()
	{
		if (this.isValuedChanged)
		{
			// The counter runs from the first change. Further changes within the 2 s do not
			// restart it, and the tutorial hint is checked once it passes.
			this.UpdateRealTimeDelta();
			this.timeCounter += this.realTimeDelta;
			if (this.timeCounter > 2f)
			{
				this.isValuedChanged = false;
				this.timeCounter = 0f;
				SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.CheckTutorial(CTutorialHint.PressResume);
			}
		}
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
		this.itemNode.SetActive(true);
		int count = this.tweenAlpha.Length;
		for (int i = 0; i < count; i++)
		{
			this.tweenAlpha[i].from = 0f;
			this.tweenAlpha[i].to = 1f;
			this.tweenAlpha[i].duration = 0.3f;
			// Starts are staggered. With four items, the last starts at 0.15 s and ends at 0.45 s,
			// and only then are clicks re-enabled and the state set to PauseMenu.
			this.tweenAlpha[i].delay = i * 0.05f;
			this.tweenAlpha[i].ResetStart();
			this.tweenAlpha[i].ResetFactor();
			this.tweenAlpha[i].Play(true);
		}
		this.bgAlphaTween.from = 0f;
		this.bgAlphaTween.to = 0.85f;
		this.bgAlphaTween.delay = 0f;
		this.bgAlphaTween.duration = 0.8f;
		this.bgAlphaTween.ResetFactor();
		this.bgAlphaTween.ResetStart();
		this.bgAlphaTween.Play(true);
		this.bgAlphaTween.onFinished = null;
		this.tweenAlpha[this.tweenAlpha.Length - 1].onFinished = null;
		// tweenAlpha must not be empty, since its last element carries the completion callback.
		this.tweenAlpha[count - 1].onFinished = delegate(UITweener uit)
		{
			SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(true);
			InGameRoot.state = InGameState.PauseMenu;
			SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.CheckTutorial(CTutorialHint.ChangeSensitvie);
		};
	}

	private void Dismiss(Action dismissAction, bool isGotoEditUI)
	{
		int count = this.tweenAlpha.Length;
		for (int i = 0; i < count; i++)
		{
			this.tweenAlpha[i].from = 1f;
			this.tweenAlpha[i].to = 0f;
			this.tweenAlpha[i].delay = i * 0.05f;
			this.tweenAlpha[i].duration = 0.5f;
			this.tweenAlpha[i].ResetStart();
			this.tweenAlpha[i].ResetFactor();
			this.tweenAlpha[i].Play(true);
		}
		// Edit mode keeps the dimmed background and leaves the menu object active, swapping only
		// the item node for the edit node.
		if (!isGotoEditUI)
		{
			this.bgAlphaTween.from = 0.85f;
			this.bgAlphaTween.to = 0f;
			this.bgAlphaTween.duration = 0.8f;
			this.bgAlphaTween.delay = 0f;
			this.bgAlphaTween.ResetFactor();
			this.bgAlphaTween.ResetStart();
			this.bgAlphaTween.Play(true);
			this.bgAlphaTween.onFinished = null;
			this.tweenAlpha[count - 1].onFinished = delegate(UITweener tween)
			{
				// The menu is deactivated before dismissAction runs, so the action sees it already
				// hidden.
				base.gameObject.SetActive(false);
				if (dismissAction != null)
				{
					dismissAction();
				}
			};
		}
		else
		{
			this.tweenAlpha[count - 1].onFinished = delegate(UITweener tween)
			{
				this.itemNode.gameObject.SetActive(false);
				this.editUINode.SetActive(true);
				SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(true);
			};
		}
	}

	public void OnClickEditUI()
	{
		// Clicks stay blocked through the fade-out until the edit-mode callback in Dismiss
		// re-enables them.
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(false);
		this.Dismiss(null, true);
		this.userSettings.SetDrag(true);
		AudioManager.INSTANCE.Play("blue_btn");
	}

	public void OnClickEditUIBack()
	{
		this.editUINode.SetActive(false);
		this.userSettings.SetDrag(false);
		this.Show();
		AudioManager.INSTANCE.Play("blue_btn");
	}

	public void OnClickExit()
	{
		// Exit is ignored while the tutorial runs.
		if (CInGameTutorial.isTutorial)
		{
			return;
		}
		InGameRoot.state = InGameState.ExitGame;
		// The state stays ExitGame while the message box is up; CloseExitDialog puts it back to
		// PauseMenu.
		MessageBox.INSTANCE.Show(MessageBox.TAG_EXIT_FROM_PAUSE, 0, 0, 0, base.gameObject);
		AudioManager.INSTANCE.Play("blue_btn");
		PlayerPrefs.SetFloat("moveSensitivity", Profile.moveSensitivity);
	}

	public void CloseExitDialog()
	{
		InGameRoot.state = InGameState.PauseMenu;
	}

	public void ExitGameDirect()
	{
		GameObject poolNode = GameObject.Find("PoolNode");
		UnityEngine.Object.Destroy(poolNode);
		GunData.UnloadBullet();
		Profile.UpdateWeapon();
		Profile.UpdateArmor();
		SingletonMonoBehaviour<InGameRoot>.instance.levelManager.gameObject.SetActive(false);
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.gameObject.SetActive(false);
        SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.RemoveController(typeof(EndTalkControllItem));
		SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.RemoveController(typeof(UnLockMercenaryControllItem));
		RuntimeProfile.isMissionComplete = false;
		SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.StartNextLoadTaskAddItem();
		SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.ReleaseCurrentResources();
		SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.StartNextLoadTask();
		// The empty text gives one page and isClickContinue is false. Once nextControllTask.isLoad
		// turns true, LoadingTalkManger calls ClickNext, which runs the last callback at once:
		// time scale returns to 1 and the next content is activated.
		SingletonMonoBehaviour<InGameRoot>.instance.loadingTalkManager.Show(CLoadingType.ShowCircle, string.Empty, null, () => SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.nextControllTask.isLoad, delegate
		{
			Time.timeScale = 1f;
			SingletonMonoBehaviour<InGameRoot>.instance.gameMockData.ActiveCurrent();
		}, false);
	}

	public void OnClickMusic()
	{
		Profile.musicEnable = !Profile.musicEnable;
		Profile.UpdateSettings();
		this.music.SetStatus(Profile.musicEnable);
		// Turning music on restarts the common and background sounds; turning it off stops both
		// background players.
		if (Profile.musicEnable)
		{
			GameAudioAssist.PlayGameCommonSound();
			GameAudioAssist.StartBgSound();
		}
		else
		{
			AudioManager.INSTANCE.StopBG();
			GameAudioAssist.StopBgSound();
		}
		AudioManager.INSTANCE.Play("blue_btn");
	}

	public void OnClickSound()
	{
		Profile.soundEnable = !Profile.soundEnable;
		this.sound.SetStatus(Profile.soundEnable);
		Profile.UpdateSettings();
		AudioManager.INSTANCE.Play("blue_btn");
	}

	public void OnClickResume()
	{
		// The state is Processing while the menu fades out. Returning to Game, re-enabling clicks
		// and resuming the level all happen in the Dismiss callback.
		InGameRoot.state = InGameState.Processing;
		SingletonMonoBehaviour<InGameRoot>.instance.aim.gameObject.SetActive(true);
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.ShowUI();
		SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.FinishTutorialDirectly(CTutorialHint.PressResume);
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(false);
		this.Dismiss(delegate
		{
			InGameRoot.state = InGameState.Game;
			SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.SetClick(true);
			SingletonMonoBehaviour<InGameRoot>.instance.levelManager.DoResume();
		}, false);
		AudioManager.INSTANCE.Play("blue_btn");
		PlayerPrefs.SetFloat("moveSensitivity", Profile.moveSensitivity);
	}
}
