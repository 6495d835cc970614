/*
 * Holds two NGUI helpers. TweenColorZHBinder copies its UISprite's color onto every Sprite
 * component on the same object whenever that color changes, so a color tween on the UISprite also
 * drives those components. TypewriterEffectNoTimeScale reveals a label's text a few characters at
 * a time using unscaled real time, then fires writeEnd and removes itself.
 */
using System;
using UnityEngine;

public class TweenColorZHBinder : MonoBehaviour
{
	void Awake()
	{
		if (cachedSprite == null)
		{
			Debug.Log("!!");
		}
		if (sprite)
		{
			Debug.Log("!!");
		}

		// Running Update here pushes the starting color before the first frame.
		Update();
	}

	UISprite _sprite;
	public UISprite sprite
	{
		get
		{
			if (_sprite == null)
			{
				_sprite = GetComponent<UISprite>();
			}
			return _sprite;
		}
	}

	Sprite[] _cachedSprite;
	public Sprite[] cachedSprite
	{
		get
		{
			if (_cachedSprite == null)
			{
				_cachedSprite = Helper.GetComponents<Sprite>(gameObject);
			}
			return _cachedSprite;
		}
	}

	// Use this for initialization
	void Start()
	{

	}

	/// <summary>
	/// Starts as transparent black, so a sprite that already has that color is not pushed until its
	/// color changes.
	/// </summary>
	Color savedColor;
	// Update is called once per frame
	void Update()
	{
		if (sprite != null && cachedSprite != null)
			if (savedColor != sprite.color)
			{
				savedColor = sprite.color;
				int length = cachedSprite.Length;
				Debug.Log("Set Color " + length +" color "+savedColor);
				for (int i = 0; i < length; i++)
				{
					cachedSprite[i].SetColor(savedColor.r, savedColor.g, savedColor.b,savedColor.a);
				}
			}
	}
}

[RequireComponent(typeof(UILabel))]
public class TypewriterEffectNoTimeScale : IgnoreTimeScale
{

	UILabel mLabel;
	string mText;
	int mOffset = 0;

	float start = 0f;

	public System.Action writeEnd;

	public int charsPerSecond = 40;

	/// <summary>
	/// Remember the label and the text.
	/// </summary>

	void OnEnable()
	{
		base.OnEnable();
		start = 0f;
		// Cache the label and the text
		if (mLabel == null)
		{
			mLabel = GetComponent<UILabel>();
			mLabel.supportEncoding = false;
			mLabel.symbolStyle = UIFont.SymbolStyle.None;
			// Wrapping up front fixes the line breaks, so the partial substrings keep the same
			// breaks as they grow.
			mText = mLabel.font.WrapText(mLabel.text,
				mLabel.lineWidth / mLabel.cachedTransform.localScale.x, mLabel.maxLineCount,
				false, UIFont.SymbolStyle.None);
		}
		mLabel.text = "";
	}

	void Start()
	{
		UpdateRealTimeDelta();
		start = realTime;
	}

	/// <summary>
	/// Animate the typing effect.
	/// </summary>

	void Update()
	{
		UpdateRealTimeDelta();
		if (mLabel == null)
		{
			mLabel = GetComponent<UILabel>();
			mLabel.supportEncoding = false;
			mLabel.symbolStyle = UIFont.SymbolStyle.None;
			mText = mLabel.font.WrapText(mLabel.text,
				mLabel.lineWidth / mLabel.cachedTransform.localScale.x, mLabel.maxLineCount,
				false, UIFont.SymbolStyle.None);
		}
		if (mOffset < mText.Length)
		{
			float time = realTime - start;
			// The number of characters shown grows with elapsed real time: 0.5 s at 40 per second
			// shows 20.
			mOffset = Mathf.Min(mText.Length, (int)(time * charsPerSecond));
			mLabel.text = mText.Substring(0, mOffset);
		}
		else
		{
			if (writeEnd != null)
				writeEnd();
			Destroy(this);
		}
	}

	/// <summary>
	/// Skips straight to the full text, then ends the same way a completed run does.
	/// </summary>
	public void Finish()
	{
		mLabel.text = mText;
		if (writeEnd != null)
			writeEnd();
		Destroy(this);
	}
}
