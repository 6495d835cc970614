/*
 * Floating damage number. show sets its text, size and start point, and picks a target a little
 * above it. Update then runs at most once per 0.02 seconds. Each tick damps the position toward
 * the target, holds full opacity for a set number of ticks, then fades by 0.03 per tick before
 * returning to the pool.
 */
using System;
using UnityEngine;

public class BloodText : MonoBehaviour
{
	private UILabel _label;
	private float preTime;
	private Sprite crossNode;
	private Color color;
	private Vector3 des;
	private Vector3 scale;
	private float scaleF;
	private int decreaseCounter;
	private float alpha = 1f;
	private Vector3 position = default(Vector3);
	private float k = 0.7f;

	public UILabel label
	{
		get
		{
			if (this._label == null)
			{
				this._label = (base.GetComponent(typeof(UILabel)) as UILabel);
			}
			return this._label;
		}
	}

	public void show(Vector3 beginPosition, float number)
	{
		this.scaleF = 21f;
		float gunDamage = GunData.gunDamage();
		this.color.r = 1f;
		this.color.g = 1f;
		this.color.b = 1f;
		this.color.a = 1f;
		bool isBigHit = false;
		// Damage over twice the gun's base damage is a big hit: scale 32 instead of 24, a 30-tick
		// hold instead of 15, and a rise of 30–40 instead of 10–20.
		if (number > gunDamage * 2f)
		{
			this.decreaseCounter = 30;
			this.scaleF = 32f;
			isBigHit = true;
		}
		else
		{
			this.decreaseCounter = 15;
			this.scaleF = 24f;
		}
		this.scale.Set(this.scaleF, this.scaleF, 1f);
		base.gameObject.transform.localScale = this.scale;
		// Shows the magnitude truncated, e.g. 12.7 gives "-12".
		this.label.text = "-" + (int)Mathf.Abs(number);
		base.gameObject.SetActive(true);
		this.alpha = 1f;
		this.position = beginPosition;
		this.position.x = this.position.x + UnityEngine.Random.Range(-10, 10);
		this.position.y = this.position.y + 15f;
		this.label.color = this.color;
		base.gameObject.transform.position = this.position;
		this.des = this.position;
		if (isBigHit)
		{
			this.des.y = this.des.y + UnityEngine.Random.Range(30, 40);
		}
		else
		{
			this.des.y = this.des.y + UnityEngine.Random.Range(10, 20);
		}
	}

	private void Start()
	{
		this.crossNode = null;
	}

	private void Update()
	{
		if (Time.time - this.preTime > 0.02f)
		{
			Helper.Damp(this.position, this.des, ref this.position, this.k, 0.2f);
			base.gameObject.transform.position = this.position;
			if (this.decreaseCounter > 0)
			{
				this.decreaseCounter--;
			}
			else
			{
				// From 1, alpha drops below 0 after 34 ticks, so the fade lasts at least about 0.7
				// seconds.
				this.alpha -= 0.03f;
				if (this.alpha < 0f)
				{
					this.alpha = 0f;
					Pool.INSTANCE.Free(base.gameObject);
					base.gameObject.SetActive(false);
				}
				this.color.a = this.alpha;
				this.label.color = this.color;
			}
			this.preTime = Time.time;
		}
	}
}
