/*
 * Works out the mission's cash and gold, credits them to Profile and sets the tween targets in
 * ResetFactor, which must run before Show because it caches the tweeners. UpdateExtraAdd runs
 * after the grade reveal: it adds a grade bonus, animates from the old totals to the new ones and
 * credits only that bonus.
 */
using UnityEngine;

public class EndMenuRewards : MonoBehaviour {

	public TweenLabelNumber taskCashTweener;
	public TweenLabelNumber taskGoldTweener;
	public TweenLabelNumber extraCashTweener;
	public TweenLabelNumber extraGoldTweener;
	public TweenLabelNumber totalCashTweener;
	public TweenLabelNumber totalGoldTweener;

	/// <summary>
	/// Cached on first use, inactive children included.
	/// </summary>
	private UITweener[] tweeners;

	private bool isDoubleCash;

	private void CheckTweener() {
		if(tweeners == null) {
			tweeners = GetComponentsInChildren<UITweener>(true);
		}

		int cash = 0;
		int gold = 0;
		// Stage rewards count only on success; coin cash always counts. Example: 100 stage cash
		// plus 20 coins gives 120 task cash.
		if(RuntimeProfile.isMissionComplete) {
			cash += StageDataManager.selectData.cashReward;
			gold += StageDataManager.selectData.goldReward;
		}

		int coinCashNum = RuntimeProfile.coinReward;
		int taskCashNum = cash + coinCashNum;

		int extraCashNum = 0;

		isDoubleCash = Profile.additional_isEquiped[5];
		// Equipment slot 5 doubles task cash, making 120 extra. The Hereiti mercenary adds 120 ×
		// MercenaryCashAdd more.
		if(isDoubleCash) {
			extraCashNum += taskCashNum;
		}

		if(Profile.mercenary_current == (int)MercenaryType.Hereiti) {
			extraCashNum += (int)(taskCashNum * Constants.MercenaryCashAdd);
		}

		Profile.UpdateCash(taskCashNum + extraCashNum);
		Profile.UpdateGold(gold);

		taskCashTweener.to = taskCashNum;
		taskGoldTweener.to = gold;
		
		extraCashTweener.to = extraCashNum;
		extraGoldTweener.to = 0;

		totalCashTweener.to = taskCashNum + extraCashNum;
		totalGoldTweener.to = gold;
	}
	
	public void ResetFactor() {
		CheckTweener();

		for(int i=0; i<tweeners.Length; i++) {
			tweeners[i].ResetFactor();
			// Each call doubles the delay and adds 0.1, so 0.5 becomes 1.1; repeated calls
			// compound.
			tweeners[i].delay *= 2;
			tweeners[i].delay += 0.1f;
		}
	}
	
	public void Show() {
		for(int i=0; i<tweeners.Length; i++) {
			tweeners[i].Play(true);
		}	
	}

	public void UpdateExtraAdd() {
		float extraAddPercent = 0;
		// Grade 0 gives 50%, grade 1 30% and grade 2 15%. Grades 3 and 4 give nothing.
		if(EndMenu.grade == 0) {
			extraAddPercent = 0.5f;
		} else if(EndMenu.grade == 1) {
			extraAddPercent = 0.3f;
		} else if(EndMenu.grade == 2) {
			extraAddPercent = 0.15f;
		}

		int cash = 0;
		int gold = 0;
		if(RuntimeProfile.isMissionComplete) {
			cash += StageDataManager.selectData.cashReward;
			gold += StageDataManager.selectData.goldReward;
		}
		
		int coinCashNum = RuntimeProfile.coinReward;
		int taskCashNum = cash + coinCashNum;

		int preExtraCashNum = 0;
		int extraCashNum = 0;

		// With 120 task cash at grade 0 the bonus is 60. Double cash and the mercenary then add to
		// that bonus in the same way they added to the base.
		int rateCashNum = (int)(extraAddPercent * taskCashNum);
		if(isDoubleCash) {
			preExtraCashNum += taskCashNum;
			extraCashNum += rateCashNum;
		}
		if(Profile.mercenary_current == (int)MercenaryType.Hereiti) {
			preExtraCashNum += (int)(taskCashNum * Constants.MercenaryCashAdd);
			extraCashNum += (int)(rateCashNum * Constants.MercenaryCashAdd);
		}

		taskCashTweener.to = taskCashNum + rateCashNum;
		taskCashTweener.from = taskCashNum;

		taskCashTweener.ResetFactor();

		extraCashTweener.from = preExtraCashNum;
		extraCashTweener.to = preExtraCashNum + extraCashNum;
		extraCashTweener.ResetFactor();

		totalCashTweener.to = preExtraCashNum+taskCashNum+rateCashNum+extraCashNum;
		totalCashTweener.from = preExtraCashNum+taskCashNum;

		totalCashTweener.ResetFactor();		

		extraCashTweener.Play(true);
		taskCashTweener.Play(true);
		totalCashTweener.Play(true);

		// The base was already credited in ResetFactor, so only the added amounts are credited
		// here.
		Profile.UpdateCash(rateCashNum + extraCashNum);
	}
}
