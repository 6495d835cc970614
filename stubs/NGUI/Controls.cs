// Stand-in for NGUI 2.x (Tasharen Entertainment): UICamera, UISlider, UIDragObject, UIButtonMessage and TypewriterEffect
// (with the maker's TypewriterEffect.Finish). There is no touch or mouse here, so UICamera delivers no input of its own; a
// drag sent to UIDragObject moves its target; a click sent to UIButtonMessage sends its function to its target.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public bool useTouch = true;
	public static void RemoveTouch(int id) { }
}

public class UISlider : MonoBehaviour
{
	public delegate void OnValueChange(float val);
	public OnValueChange onValueChange;
	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			if (onValueChange != null) onValueChange(v);
		}
	}
}

public class UIDragObject : MonoBehaviour
{
	public enum DragEffect { None, Momentum, MomentumAndSpring }
	public Transform target;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	/// <summary>A drag (sent as UICamera sends it) moves the target by the drag, in the UI's pixels; only while enabled.</summary>
	void OnDrag(Vector2 delta) { if (enabled && target != null) target.localPosition += new Vector3(delta.x, delta.y, 0f); }
}

/// <summary>A scene's button: a click sends functionName to target, as the editor sets them.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	void OnClick() { target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver); }
}

/// <summary>Types the label's text out, a character at a time, then removes itself.</summary>
[RequireComponent(typeof(UILabel))]
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 40;
	UILabel mLabel;
	string mText;
	int mOffset;
	float mNextChar;

	void Update()
	{
		if (mLabel == null)
		{
			mLabel = GetComponent<UILabel>();
			mLabel.supportEncoding = false;
			mLabel.symbolStyle = UIFont.SymbolStyle.None;
			mText = mLabel.font.WrapText(mLabel.text, mLabel.lineWidth / mLabel.cachedTransform.localScale.x, mLabel.maxLineCount, false, UIFont.SymbolStyle.None);
		}
		if (mOffset < mText.Length)
		{
			if (mNextChar <= Time.time)
			{
				charsPerSecond = Mathf.Max(1, charsPerSecond);
				float delay = 1f / charsPerSecond;
				char c = mText[mOffset];
				if (c == '.' || c == '\n' || c == '!' || c == '?') delay *= 4f;
				mNextChar = Time.time + delay;
				mLabel.text = mText.Substring(0, ++mOffset);
			}
		}
		else Destroy(this);
	}

	/// <summary>The maker's addition: shows the whole text at once and stops.</summary>
	public void Finish()
	{
		if (mLabel != null) mLabel.text = mText;
		enabled = false; // no more letters this frame
		Destroy(this);
	}
}
