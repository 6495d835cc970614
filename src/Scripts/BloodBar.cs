/*
 * Enemy health bar that fades in on a hit, holds for two seconds after the last hit, then fades
 * out and deactivates. State runs Dismiss or NULL, then Showing, Show, Dismissing and back to
 * Dismiss. Update moves alpha at 3 per second, so each fade takes about a third of a second, and
 * applies it to both sprites.
 */
using UnityEngine;

public class BloodBar : MonoBehaviour
{
	public Sprite spritebg;
	public Sprite spritefg;
	private CShowDismissState state;
	private RGBARectangle rect;
	private float count;
	private float alpha;
	private bool isShowAlways;
	private Color fgColor;
	private Color showColor = Color.white;

	private void Awake()
	{
		this.rect = this.spritefg.GetComponent<RGBARectangle>();
		this.spritefg.transform.localPosition = new Vector3(0f, 0f, -3f);
		this.fgColor = new Color(1f, 0f, 0f, 0f);
		this.spritebg.setVisible(false);
		this.spritebg.Refresh();
		this.spritefg.Refresh();
	}

	/// <summary>
	/// Ignores the enemy; only resets the bar to hidden and inactive.
	/// </summary>
	public void SetPosition(AbsEnemy enemy)
	{
		this.alpha = 0f;
		this.ChangeState(CShowDismissState.Dismiss);
		base.gameObject.SetActive(false);
	}

	public void hit(float percent)
	{
		// The foreground shows the fraction percent of its width, e.g. 0.25 shows a quarter.
		this.rect.Part = new Rect(0f, 0f, percent, 1f);
		switch (this.state)
		{
		case CShowDismissState.NULL:
		case CShowDismissState.Dismissing:
		case CShowDismissState.Dismiss:
			base.gameObject.SetActive(true);
			this.ChangeState(CShowDismissState.Showing);
			break;
		// A hit while fully shown restarts the two-second hold; a hit while Showing only changes
		// the width.
		case CShowDismissState.Show:
			this.count = 0f;
			break;
		}
	}

	private void ChangeState(CShowDismissState newState)
	{
		// count times each state, so every transition resets it.
		this.count = 0f;
		this.state = newState;
	}

	public void ForceDismiss()
	{
		if (this.state != CShowDismissState.Dismiss)
		{
			this.ChangeState(CShowDismissState.Dismissing);
		}
	}

	private void Update()
	{
		CShowDismissState cShowDismissState = this.state;
		if (cShowDismissState != CShowDismissState.Dismissing)
		{
			if (cShowDismissState != CShowDismissState.Showing)
			{
				if (cShowDismissState == CShowDismissState.Show)
				{
					if (!this.isShowAlways)
					{
						this.count += Time.deltaTime;
						if (this.count > 2f)
						{
							this.ChangeState(CShowDismissState.Dismissing);
						}
					}
				}
			}
			else
			{
				this.alpha += 3f * Time.deltaTime;
				if (this.alpha > 1f)
				{
					this.alpha = 1f;
					this.ChangeState(CShowDismissState.Show);
				}
			}
		}
		else
		{
			this.alpha -= 3f * Time.deltaTime;
			if (this.alpha < 0f)
			{
				this.alpha = 0f;
				base.gameObject.SetActive(false);
				this.ChangeState(CShowDismissState.Dismiss);
			}
		}
		this.showColor.a = this.alpha;
		this.spritefg.SetColor(this.showColor.r, this.showColor.g, this.showColor.b, this.showColor.a);
		this.spritebg.SetColor(this.showColor.r, this.showColor.g, this.showColor.b, this.showColor.a);
	}
}
