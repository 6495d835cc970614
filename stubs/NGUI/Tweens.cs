// Stand-in for NGUI 2.x (Tasharen Entertainment): IgnoreTimeScale, UITweener and the tweens TweenPosition, TweenScale,
// TweenAlpha and TweenColor, with the maker's local additions (ResetFactor, ResetStart, ResetPlay, Method.BackOut).
// Tweens run frame by frame on the engine's Time (real time when ignoreTimeScale), apply their value every Update, and at
// the end of a Once tween call onFinished, send callWhenFinished to eventReceiver and disable themselves.
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
	float mRt, mTimeStart, mTimeDelta;
	bool mTimeStarted;

	public float realTime { get { return mRt; } }
	public float realTimeDelta { get { return mTimeDelta; } }

	protected virtual void OnEnable() { mTimeStarted = true; mTimeDelta = 0f; mTimeStart = Time.realtimeSinceStartup; }

	protected float UpdateRealTimeDelta()
	{
		mRt = Time.realtimeSinceStartup;
		mTimeDelta = mTimeStarted ? Mathf.Min(1f, Mathf.Max(0f, mRt - mTimeStart)) : 0f;
		mTimeStarted = true;
		mTimeStart = mRt;
		return mTimeDelta;
	}
}

public abstract class UITweener : IgnoreTimeScale
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BackOut }
	public enum Style { Once, Loop, PingPong }
	public delegate void OnFinished(UITweener tween);

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public OnFinished onFinished;
	public GameObject eventReceiver;
	public string callWhenFinished;

	bool mStarted;
	float mStartTime;
	float mAmountPerDelta = 1f;
	float mFactor;

	float amountPerDelta { get { return Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * Mathf.Sign(mAmountPerDelta); } }
	public float tweenFactor { get { return mFactor; } }

	void Update()
	{
		float delta = ignoreTimeScale ? UpdateRealTimeDelta() : Time.deltaTime;
		float time = ignoreTimeScale ? realTime : Time.time;
		if (!mStarted) { mStarted = true; mStartTime = time + delay; }
		if (time < mStartTime) return;
		mAmountPerDelta = amountPerDelta;
		mFactor += mAmountPerDelta * delta;
		if (style == Style.Loop) { if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor); }
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
		}
		if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			if (onFinished != null) onFinished(this);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			if ((mFactor == 1f && mAmountPerDelta > 0f) || (mFactor == 0f && mAmountPerDelta < 0f)) enabled = false;
		}
		else Sample(mFactor, false);
	}

	void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseIn) val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
		else if (method == Method.EaseOut) val = Mathf.Sin(0.5f * Mathf.PI * val);
		else if (method == Method.EaseInOut) val = val - Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
		else if (method == Method.BackOut) { float t = val - 1f; val = 1f + t * t * (2.70158f * t + 1.70158f); }
		OnUpdate(val, isFinished);
	}

	public void Play(bool forward)
	{
		mAmountPerDelta = forward ? 1f : -1f;
		enabled = true;
		Update();
	}

	/// <summary>The maker's addition: back to the start (factor 0), applied at once.</summary>
	public void ResetFactor() { mFactor = 0f; Sample(0f, false); }
	/// <summary>The maker's addition: the next Update starts the tween again, waiting its delay first.</summary>
	public void ResetStart() { mStarted = false; }
	/// <summary>The maker's addition: both resets.</summary>
	public void ResetPlay() { ResetStart(); ResetFactor(); }

	protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float factor, bool isFinished) { transform.localPosition = from * (1f - factor) + to * factor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = from * (1f - factor) + to * factor; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	UIWidget mWidget;
	void Awake() { mWidget = GetComponentInChildren<UIWidget>(); }
	protected override void OnUpdate(float factor, bool isFinished) { if (mWidget != null) mWidget.alpha = Mathf.Lerp(from, to, factor); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	UIWidget mWidget;
	/// <summary>
	/// In this stub the tween only tints a UIWidget found on this object or its children; NGUI's
	/// TweenColor also tints the object's Renderer material or Light when it has no widget.
	/// </summary>
	void Awake() { mWidget = GetComponentInChildren<UIWidget>(); }
	protected override void OnUpdate(float factor, bool isFinished) { if (mWidget != null) mWidget.color = Color.Lerp(from, to, factor); }
}
