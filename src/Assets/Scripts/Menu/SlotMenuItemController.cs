/*
 * Runs one slot reel: a weighted roll picks a target item, and Update steps a highlight around the
 * items at a slowing pace until it lands there and adds that reward to spinGets. Landing on a big
 * win queues three extra spins through remainTimes, so SetSpin and Update call each other until
 * the chain ends; only then does UpdateGet pay the totals into Profile and spinEndDelegate fire.
 * ResetSpin clears totals and highlights before a new chain.
 */
using UnityEngine;

public class SlotMenuItemController : MonoBehaviour {
	public int SpinType;
	public bool enableTwiceBigWin;
	public SlotMenuItem[] items;
	public UISprite[] gotIcon;
	public UILabel[] gotLabel;
	
	private int lastChosenIndex;
	private int itemCount;
	private int remainTimes;
	private bool bigWinGot;
	private int spinDir = -1;
	private float interval = 0.05f;
	/// <summary>
	/// Totals per reward, indexed by the SlotItemType value; the order matches iconSpriteName.
	/// </summary>
	private int[] spinGets = new int[7];
	const float minInterval = 0.05f;
	
	private bool isSpin;
	private int spinCount;
	private int targetSpinCount;
	private int targetItem;
	
	private float timer;
	private float intervalAdd;
	
	public System.Action spinEndDelegate;

    public TweenUIPanel panelTweener;
    public TweenPosition posTweener;
	
	static string[] iconSpriteName = {
		"icon_cash",
		"shopmenu_icon_gold",
		"icon_grenade",
		"icon_bloodbox",
		"readymenu_icon_armor",
		"readymenu_icon_infinity",
		"readymenu_icon_noreload",
	};

	void Awake(){
		itemCount = items.Length;
	}
	
	public void Show(){
		gameObject.SetActive(true);
		ResetFactor();

        panelTweener.Play(true);
        posTweener.Play(true);

		ResetSpin();
	}

	public void Hide(){
        panelTweener.Play(false);
        posTweener.Play(false);
	}

	void ResetFactor(){
        panelTweener.ResetFactor();
		panelTweener.ResetStart();
        posTweener.ResetFactor();
		posTweener.ResetStart();
	}
	
	public void ResetSpin(){
		bigWinGot = false;

		for (int i = 0; i < spinGets.Length; ++i) {
			spinGets[i] = 0;
		}

		Refresh();

		for (int i = 0; i < items.Length; ++i) {
			items[i].ReleaseChosen();
		}
	}

	public void Refresh(){
		for (int i = 0; i < gotIcon.Length; ++i) {
			gotIcon[i].alpha = 0f;
			gotLabel[i].alpha = 0f;
		}

		// Nonzero totals fill the got slots in index order, and at most three are shown.
		int num = 0;
		for (int i = 0; i < spinGets.Length; ++i) {
			if (spinGets[i] > 0) {
				gotIcon[num].alpha = 1;
				gotLabel[num].alpha = 1;
				
				gotIcon[num].spriteName = iconSpriteName[i];
				gotIcon[num].MakePixelPerfect();

				gotLabel[num].text = spinGets[i] + "";
				++num;

				if (num >= 3) {
					break;
				}
			}
		}
	}

	public void SetSpin(){
		AudioManager.INSTANCE.Play("slot_roll");

		isSpin = true;

		bool totalSpin = false;
		if (SpinType == 0) {
			Profile.spin1++;
			// Counts spins toward a random limit of 23 to 32, as the int Random.Range excludes its
			// upper bound; reaching it forces item 3 and starts a new count.
			if (Profile.totalSpin1 <= Profile.spin1) {
				totalSpin = true;

				Profile.spin1 = 0;
				Profile.totalSpin1 = Random.Range(23, 33);
				
				Profile.UpdateSlot();
			}
		} else {
			Profile.spin2++;
			if (Profile.totalSpin2 <= Profile.spin2) {
				totalSpin = true;

				Profile.spin2 = 0;
				Profile.totalSpin2 = Random.Range(23, 33);
				
				Profile.UpdateSlot();
			}
		}

		int totalWeight = 0;
		for (int i = 0; i < items.Length; ++i) {
			totalWeight += items[i].weight;
		}

		// Weighted pick: with weights 5, 3, 2 and a roll of 6, subtracting gives 1 then -2,
		// leaving targetItem at 2, and the decrement selects index 1.
		float rangeWeight = Random.Range(0f, (float)totalWeight);
		targetItem = 0;
		while (rangeWeight > 0 && targetItem < items.Length) {
			rangeWeight -= items[targetItem].weight;
			++targetItem;
		}
		targetItem = Mathf.Clamp(targetItem - 1, 0, targetItem - 1);
		
		if (totalSpin) {
			targetItem = 3;
		}

		if (items[targetItem].type == SlotItemType.BIGWIN) {
			// A second big win in one chain is rerolled unless enableTwiceBigWin is set.
			if (bigWinGot && !enableTwiceBigWin) {
				SetSpin();
				return;
			}
			remainTimes += 3;
			bigWinGot = true;
		}

        items[lastChosenIndex].SetPass();

        spinDir = -spinDir;

        timer = 0f;

		intervalAdd = 0f;
		interval = minInterval;
		spinCount = 0;
		if (spinDir > 0) {
			// The direction flips every spin; steps are the distance to the target plus four full
			// laps, so with 12 items, last index 10, target 3 going forward, (3 + 12 - 10) % 12 =
			// 5 gives 53 steps.
			int addSpinNum = (targetItem + itemCount - lastChosenIndex) % itemCount;
			targetSpinCount = addSpinNum + 4 * itemCount;
		} else {
            int subSpinNum = (lastChosenIndex + itemCount - targetItem) % itemCount;
			targetSpinCount = subSpinNum + 4 * itemCount;
		}
	}
	
	void Update(){
		if (isSpin) {
			timer += Time.smoothDeltaTime;
			if (timer >= interval) {
				timer -= interval;
				lastChosenIndex += spinDir;
				if (lastChosenIndex < 0) {
					lastChosenIndex = itemCount - 1;
				} else if (lastChosenIndex >= itemCount) {
					lastChosenIndex = 0;
				}
				spinCount++;
				if (spinCount >= targetSpinCount) {
					items[lastChosenIndex].SetChosen();
					ChooseItem();
					isSpin = false;

					// Extra spins from a big win start at once, and totals keep growing because
					// ResetSpin is not called between them.
					if (remainTimes > 0) {
						remainTimes--;
						SetSpin();
					} else {
						UpdateGet();

						if (spinEndDelegate != null) {
							spinEndDelegate();
						}
					}

				} else if (spinCount >= targetSpinCount - 10) {
					// In the last ten steps each delay grows by a rising increment: 0.058, then
					// 0.074, then 0.098 seconds.
					intervalAdd += 0.008f;
					interval += intervalAdd;
				}

				items[lastChosenIndex].SetPass();
			}

		}
	}
	
	void ChooseItem(){
		AudioManager.INSTANCE.Play("slot_win");

		int index = (int) items[lastChosenIndex].type;
		// A big win adds no reward of its own.
		if (index != (int)SlotItemType.BIGWIN) {
			spinGets[index] += items[lastChosenIndex].num;
		}
		
		Refresh();
	}
	
	void UpdateGet(){
		Profile.UpdateCash(spinGets[0]);
		Profile.UpdateGold(spinGets[1]);
		Profile.grenadeNum += spinGets[2];
		Profile.bloodboxNum += spinGets[3];
		
		// Indices 6, 4 and 5 feed additional_count slots 0, 1 and 2 in that crossed order.
		Profile.additional_count[0] += spinGets[6];
		Profile.additional_count[1] += spinGets[4];
		Profile.additional_count[2] += spinGets[5];
		Profile.UpdateAddition();
		
		Menu.INSTANCE.topbar.UpdateMoney();
	}
	
	public void FadeEnd(){
		float factor = panelTweener.tweenFactor;
		
		// Below half the panel finished hiding, so the object is deactivated; at or above half
		// nothing happens.
		if (factor > 0.5f) {
		} else if (factor < 0.5f) {
			gameObject.SetActive(false);
		}
	}
}
