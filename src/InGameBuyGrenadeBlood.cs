/*
 * Runs the in-game panel for buying grenades and blood boxes, and animates its two count labels
 * after each purchase. Show copies the Profile counts into showGrenadeNum and showBloodNum. After
 * a purchase, ItemBuyEnd calls DampNum, which tweens each label from that saved count to the new
 * Profile count and then stores the new count. Index 0 of each tweener array belongs to the
 * grenade label and index 1 to the blood label.
 */
using UnityEngine;
public class InGameBuyGrenadeBlood : MonoBehaviour
{
	public UITweener[] contentTweeners;

	public ShopMenuItemController controller;

	public UILabel grenadeNum;

	public UILabel bloodNum;

	private int showGrenadeNum;

	private int showBloodNum;

	private TweenScale[] tweenScale;

	private TweenLabelNumber[] tweenLabelNumber;

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
			this.Show();
		}
		if (Input.GetKeyDown(KeyCode.S))
		{
			this.Hide();
		}
	}

	private void Awake()
	{
		base.gameObject.SetActive(false);
		this.tweenScale = new TweenScale[2];
		// Awake adds a scale tweener and a number tweener to each label.
		this.tweenScale[0] = this.grenadeNum.gameObject.AddComponent<TweenScale>();
		this.tweenScale[1] = this.bloodNum.gameObject.AddComponent<TweenScale>();
		this.tweenLabelNumber = new TweenLabelNumber[2];
		this.tweenLabelNumber[0] = this.grenadeNum.gameObject.AddComponent<TweenLabelNumber>();
		this.tweenLabelNumber[1] = this.bloodNum.gameObject.AddComponent<TweenLabelNumber>();
		for (int i = 0; i < 2; i++)
		{
			// Each punch scales from 96 down to the resting 32 over 0.3 s, after a 0.3 s wait. The
			// tweeners start disabled so they do not run until DampNum plays them.
			this.tweenScale[i].from = new Vector3(96f, 96f, 1f);
			this.tweenScale[i].to = new Vector3(32f, 32f, 1f);
			this.tweenScale[i].duration = 0.3f;
            this.tweenScale[i].delay = 0.3f;
			this.tweenScale[i].method = UITweener.Method.EaseOut;
			this.tweenScale[i].enabled = false;
			// With a 0.01 s duration the label text jumps almost at once, at the same 0.3 s mark
			// as the scale punch.
			this.tweenLabelNumber[i].duration = 0.01f;
            this.tweenLabelNumber[i].delay = 0.3f;
			this.tweenLabelNumber[i].method = UITweener.Method.EaseOut;
			this.tweenLabelNumber[i].enabled = false;
		}
	}

	public void Show()
	{
		this.showGrenadeNum = Profile.grenadeNum;
		this.showBloodNum = Profile.bloodboxNum;
		this.grenadeNum.text = string.Concat(Profile.grenadeNum);
		this.bloodNum.text = string.Concat(Profile.bloodboxNum);
		base.gameObject.SetActive(true);
		this.controller.ShowFromRight();
		for (int i = 0; i < this.contentTweeners.Length; i++)
		{
			this.contentTweeners[i].Play(true);
		}
		// contentTweeners needs at least one element. Assigning onFinished replaces the handler
		// Hide left on the same tweener, so only the BuyGrenadeBlood state is set when this
		// slide-in ends.
		this.contentTweeners[0].onFinished = delegate(UITweener tween)
		{
			InGameRoot.state = InGameState.BuyGrenadeBlood;
		};
	}

	public void Hide()
	{
		// The state is Processing during the slide-out and returns to Game only when the first
		// content tweener finishes playing backwards.
		InGameRoot.state = InGameState.Processing;
		this.controller.HideToLeft();
		for (int i = 0; i < this.contentTweeners.Length; i++)
		{
			this.contentTweeners[i].Play(false);
		}
		this.contentTweeners[0].onFinished = delegate(UITweener tween)
		{
			InGameRoot.state = InGameState.Game;
		};
	}

	public void ResetFactor()
	{
		for (int i = 0; i < this.contentTweeners.Length; i++)
		{
			this.contentTweeners[i].ResetStart();
			this.contentTweeners[i].ResetFactor();
		}
	}

	public void FadeEnd()
	{
		float tweenFactor = this.contentTweeners[0].tweenFactor;
		if (tweenFactor > 0.5f)
		{
		}
		if (tweenFactor < 0.5f)
		{
		}
	}

	public void ItemBuyEnd()
	{
		// Indices 0 and 2 animate the grenade label, 1 and 3 the blood label, and 4 and 5 both.
		// Any other index animates nothing, but the top bar is still refreshed.
		switch (InGameBuyGrenadeBloodClick.savedBuyIndex)
		{
		case 0:
		case 2:
			this.DampNum(true);
			break;
		case 1:
		case 3:
			this.DampNum(false);
			break;
		case 4:
		case 5:
			this.DampNum(true);
			this.DampNum(false);
			break;
		}
		SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.SetBloodGrenadeInfo();
	}

	private void DampNum(bool isGrenade)
	{
		if (isGrenade)
		{
			// Snapping to the resting scale first means the label does not keep a leftover scale
			// from an earlier punch before the new one starts.
			this.tweenScale[0].ResetFactor();
			this.tweenScale[0].transform.localScale = this.tweenScale[0].to;
			this.tweenScale[0].ResetStart();
			this.tweenScale[0].Play(true);
			// Example: a saved count of 3 and a Profile count of 5 give a count-up from 3 to 5.
			// The saved count then becomes 5, so the next purchase counts up from there.
			this.tweenLabelNumber[0].from = this.showGrenadeNum;
			this.tweenLabelNumber[0].to = Profile.grenadeNum;
			this.tweenLabelNumber[0].ResetFactor();
			this.tweenLabelNumber[0].ResetStart();
			this.tweenLabelNumber[0].Play(true);
			this.showGrenadeNum = Profile.grenadeNum;
		}
		else
		{
			this.tweenScale[1].ResetFactor();
			this.tweenScale[1].transform.localScale = this.tweenScale[1].to;
			this.tweenScale[1].ResetStart();
			this.tweenScale[1].Play(true);
			this.tweenLabelNumber[1].from = this.showBloodNum;
			this.tweenLabelNumber[1].to = Profile.bloodboxNum;
			this.tweenLabelNumber[1].ResetFactor();
			this.tweenLabelNumber[1].ResetStart();
			this.tweenLabelNumber[1].Play(true);
			this.showBloodNum = Profile.bloodboxNum;
		}
	}
}
