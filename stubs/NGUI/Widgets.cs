// Stand-in for NGUI 2.x (Tasharen Entertainment): the widgets UIWidget, UILabel, UISprite, the UIPanel that holds them,
// and the UIFont and UIAtlas assets. Widgets keep the values set on them and draw nothing; UIFont measures and wraps text
// with a fixed width per character, in NGUI's units (one line high is 1, so a label's localScale gives pixels).
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int depth;

	public float alpha { get { return color.a; } set { color.a = value; } }
	public Transform cachedTransform { get { return transform; } }
	public void MakePixelPerfect() { }
	public void MarkAsChanged() { }
	public void ParentHasChanged() { }
}

public class UILabel : UIWidget
{
	string mText = "";
	public UIFont font;
	public int lineWidth;
	public int maxLineCount;
	public bool supportEncoding = true;
	public UIFont.SymbolStyle symbolStyle = UIFont.SymbolStyle.Uncolored;

	public string text { get { return mText; } set { if (value != null) mText = value; } }
	public Vector2 relativeSize { get { return font.CalculatePrintedSize(text, supportEncoding, symbolStyle); } }
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public void AddWidget(UIWidget w) { }
	public void Refresh() { }
}

public class UIAtlas : MonoBehaviour { }

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle { None, Uncolored, Colored }

	/// <summary>Width of one printed character, relative to the line height.</summary>
	const float charWidth = 0.5f;

	static string Strip(string text, bool encoding) { return encoding ? Regex.Replace(text, @"\[[0-9a-fA-F]{6}\]|\[-\]", "") : text; }

	public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		string[] lines = Strip(text, encoding).Split('\n');
		int longest = 0;
		foreach (string l in lines) longest = Mathf.Max(longest, l.Length);
		return new Vector2(longest * charWidth, lines.Length);
	}

	/// <summary>Breaks the text into lines no wider than maxWidth, at spaces where it can; keeps at most maxLineCount lines (0: all).</summary>
	public string WrapText(string text, float maxWidth, int maxLineCount, bool encoding, SymbolStyle symbolStyle)
	{
		int perLine = Mathf.FloorToInt(maxWidth / charWidth);
		if (perLine < 1) return text;
		List<string> lines = new List<string>();
		foreach (string para in text.Split('\n'))
		{
			string rest = para;
			while (rest.Length > perLine)
			{
				int cut = rest.LastIndexOf(' ', perLine);
				if (cut <= 0) cut = perLine;
				lines.Add(rest.Substring(0, cut));
				rest = rest.Substring(cut).TrimStart(' ');
			}
			lines.Add(rest);
		}
		if (maxLineCount > 0 && lines.Count > maxLineCount) lines.RemoveRange(maxLineCount, lines.Count - maxLineCount);
		return string.Join("\n", lines);
	}
}
