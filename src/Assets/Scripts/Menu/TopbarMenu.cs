/*
 * A top bar showing cash, gold and level progress. UpdateMoney counts the labels from their shown
 * values to the Profile values while a looping sound plays. Every frame it forces Time.timeScale
 * back to 1 while this bar exists.
 */
using UnityEngine;

public class TopbarMenu : MonoBehaviour {

	public UILabel cashLabel;
	public UILabel goldLabel;
	public TweenLabelNumber cashTweener;
	public TweenLabelNumber goldTweener;

	public UILabel levelLabel;
	public Transform levelProgTrans;
	public UILabel levelProgLabel;

	private AudioSource audioSource;

	void Start(){
		Refresh();
	}

	public void UpdateMoney(){
		// The previous values are parsed from the label text, so the labels must hold plain
		// integers, which Refresh writes.
		int pre_cash = int.Parse(cashLabel.text);
		int pre_gold = int.Parse(goldLabel.text);

		int delta_cash = Mathf.Abs(pre_cash - Profile.cash);
		int delta_gold = Mathf.Abs(pre_gold - Profile.gold);

		cashTweener.from = pre_cash;
		cashTweener.to = Profile.cash;
		// Larger changes animate longer, but only logarithmically: a delta of 1000 takes 1.5 s and
		// a delta of 10 takes 0.5 s.
		cashTweener.duration = Mathf.Log10(delta_cash)/2f;
		cashTweener.ResetFactor();
		cashTweener.Play(true);
		cashTweener.eventReceiver = this.gameObject;
		cashTweener.callWhenFinished = "AnimEnd";
		
		goldTweener.from = pre_gold;
		goldTweener.to = Profile.gold;
		goldTweener.duration = Mathf.Log10(delta_gold)/2f;
		goldTweener.ResetFactor();
		goldTweener.Play(true);
		goldTweener.eventReceiver = this.gameObject;
		goldTweener.callWhenFinished = "AnimEnd";

		// Starts the sound only if none is already playing and at least one value actually
		// changes.
		if (audioSource == null) {
			if (cashTweener.from != cashTweener.to || goldTweener.from != goldTweener.to) {
				audioSource = AudioManager.INSTANCE.Play("num_add", Vector3.zero, true);
			}
		}

	}

	public void AnimEnd(){
		// Either tweener finishing calls this, so the sound stops only once both have reached the
		// end.
		if (cashTweener.tweenFactor >= 1 && goldTweener.tweenFactor >= 1) {
			if (audioSource != null) {
				DestroyImmediate(audioSource.gameObject);
			}
		}
	}

	public void Refresh(){
		cashLabel.text = Profile.cash + "";
		goldLabel.text = Profile.gold + "";
	
		int[] info = Constants.GetLevelInfomation();
		levelLabel.text = "lv." + info[0];
		// info[1] is used as the bar's x scale. The extra 0.01 keeps the scale non-zero at 0%.
		levelProgTrans.localScale = new Vector3(info[1] + 0.01f, 6, 1);
		levelProgLabel.text = info[1] + "%";
	}
	
	void OnGUI(){
		GUI.Label(new Rect(Screen.width - 40, 0, 40, 20), "v1.0.7");
	}
	

    void OnDestroy() {
        if (audioSource != null) {
            DestroyImmediate(audioSource.gameObject);
        }
    }

    void Update() {
        if (Time.timeScale != 1f) {
            Time.timeScale = 1f;
        }
    }
}
