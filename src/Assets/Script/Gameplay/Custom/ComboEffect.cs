/*
 * Displays a kill-combo counter that fades away once its timer runs down, and pays cash bonuses at
 * set kill counts. ShowCombo sets the text, restarts a scale-in tween and enters Show. Update
 * counts the timer down and, with under one second left, starts a one-second alpha fade. When the
 * fade finishes it hides the visuals, returns to Dismiss and zeroes RuntimeProfile.comboNum.
 * Dismiss zeroes the timer so the fade begins on the next Update.
 */
using UnityEngine;


public class ComboEffect : MonoBehaviour
{

	CShowDismissState state;

	public UISprite bg;
	public UILabel text;
	CBuyBulletParticle[] particle;
	TweenAlphas alphaTween;
	TweenScale textScaleTween;
	TweenPosition tweenRewardPosition;
	float comboTime = 0f;
	Vector3 saveRewardPoint;
	void Awake()
	{

		textScaleTween = text.transform.parent.gameObject.AddComponent<TweenScale>();
		alphaTween = gameObject.AddComponent<TweenAlphas>();
		particle = Helper.GetComponents<CBuyBulletParticle>(gameObject);
		alphaTween.enabled = false;
		textScaleTween.enabled = false;
		state = CShowDismissState.Dismiss;

	}
	// Use this for initialization
	void Start()
	{

	}
	const int comboCashNum = 4;
	/// <summary>
	/// Pairs of kill count and cash reward. A reward is paid only when comboNum equals the first
	/// value exactly, so 20 kills pays 200.
	/// </summary>
	static int[][] comboReward =
	{
		new int[]{5,50},
		new int[]{10,100},
		new int[]{20,200},
		new int[]{50,500},
		new int[]{100,1000},
		new int[]{200,2000},
		new int[]{500,5000},
		new int[]{1000,10000}
	};
	int currentParticleIndex = 0;
	const int particleNum = 5;
	void ShowPriceAdd(string value)
	{
		// The index advances before use, so pop-ups rotate through slots 1, 2, 3, 4, 0, and a new
		// one can start while earlier ones are still animating.
		currentParticleIndex = (currentParticleIndex + 1) % particleNum;
		particle[currentParticleIndex].Show(value);
	}
	public void Dismiss()
	{
		comboTime = 0;
	}
	// Update is called once per frame
	void Update()
	{
		switch (state)
		{
			case CShowDismissState.Show:
				comboTime -= Time.deltaTime;
				// Starting the fade with one second left lets the one-second fade end about when
				// the timer would reach zero.
				if (comboTime < 1)
				{
					alphaTween.ignoreTimeScale = false;
					alphaTween.from = 1;
					alphaTween.to = 0;
					alphaTween.duration = 1f;
					alphaTween.ResetFactor();
					alphaTween.ResetStart();
					alphaTween.Play(true);
					alphaTween.onFinished = delegate (UITweener tween)
					{
						bg.gameObject.SetActive(false);
						text.gameObject.SetActive(false);
						state = CShowDismissState.Dismiss;
						RuntimeProfile.comboNum = 0;
					};
					state = CShowDismissState.Dismissing;
				}
				break;
			case CShowDismissState.Dismissing:
				break;
			case CShowDismissState.Dismiss:

				break;
		}
	}

	public void ShowCombo(float comboTime)
	{
		if (RuntimeProfile.comboNum <=2)
		{
			 AudioManager.INSTANCE.Play("combo_begin");
		}else{
			AudioManager.INSTANCE.Play("combo_begin");
		}
		alphaTween.enabled = false;
		text.alpha = 1f;
		bg.alpha = 1f;
		this.comboTime = comboTime;
		bg.gameObject.SetActive(true);
		text.gameObject.SetActive(true);
		if(RuntimeProfile.comboNum <= 1)
		{
		   text.text = RuntimeProfile.comboNum + " kill";
		}else
		{
		   text.text = RuntimeProfile.comboNum + " kills";
		}
		textScaleTween.from = Vector3.one * 4;
		textScaleTween.to = Vector3.one;
		textScaleTween.delay = 0;
		textScaleTween.method = UITweener.Method.EaseOut;
		textScaleTween.duration = 0.2f;
		textScaleTween.ResetFactor();
		textScaleTween.ResetStart();
		textScaleTween.Play(true);
		state = CShowDismissState.Show;
		for (int i = 0; i < comboReward.Length; i++)
		{
			if (comboReward[i][0] == RuntimeProfile.comboNum)
			{
				Profile.UpdateCash(comboReward[i][1]);
				ShowPriceAdd("+"+comboReward[i][1]+"C");
				AudioManager.INSTANCE.Play("money");
				break;
			}
		}

	}
}
