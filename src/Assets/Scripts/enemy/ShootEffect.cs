/*
 * Base for visual hit effects. Start plays "r" once, takes the current frame's source height as
 * pictureHeight, calls setHeight and hides sprite1. Each of the three show variants sets height,
 * colour, world position, calculate and scale in the same order, then makes the object visible,
 * replays "r" and calls the optional showAction hook. Damage and hit-test overrides do nothing or
 * return false, so effects never take hits or damage.
 */
using UnityEngine;
using System;

public abstract class ShootEffect : AbsGameObject
{

	public Action showAction;

	public override void BaseOnStart ()
	{
		base.BaseOnStart ();
		category = 3;
		ani.Play ("r", SpriteAnimation.PlayMode.PlayOnceADopt);
		this.pictureHeight = ani.currentFrame.sourceHeight;
		this.setHeight ();
		//设置高度
		isInit = true;
		sprite1.setVisible (false);
	}

	/// <summary>
	/// 设置半透明度
	/// </summary>
	/// <param name="r"></param>
	/// <param name="g"></param>
	/// <param name="b"></param>
	/// <param name="a"></param>
	public override void SetColor (float r, float g, float b, float a)
	{
		base.SetColor (r, g, b, a);
		// Runs after the base call, so ani receives color as the base call left it.
		this.ani.color = color;
	}

	/// <summary>
	/// 显示物体
	/// </summary>
	/// <param name="x"></param>
	/// <param name="y"></param>
	/// <param name="z"></param>
	/// <param name="position"></param>
	public void show (float x, float y, float z, Vector3 position)
	{
        setHeight();
		this.SetColor (1, 1, 1, 1);
		setWorldPosition (x, y, z);
		this.calculate ();
		this.setScaleAndPosition ();
		// Keeps the caller's x and y, but replaces z with calculateZ before writing localPosition.
		position.z = this.calculateZ ();
		transform.localPosition = position;
		this.SetVisible (true);
		// Plays "r" again on every show, so an effect reused from the pool runs its sequence anew.
		this.ani.Play ("r", SpriteAnimation.PlayMode.PlayOnceADopt);
		// The hook runs last, so it can override what show set, as BulletAirEffect does with the
		// local z.
		if (showAction != null) {
			showAction ();
		}
	}


	/// <summary>
	/// Same steps as showHonest, but tinted with the given colour instead of opaque white.
	/// </summary>
	public void showHonestWithColor (float x, float y, float z, Color color)
	{
		setHeight ();
		this.SetColor (color.r, color.g, color.b, color.a);
		setWorldPosition (x, y, z);
		this.calculate ();
		this.setScaleAndPosition ();
		this.SetVisible (true);
		this.ani.Play ("r", SpriteAnimation.PlayMode.PlayOnceADopt);
		if (showAction != null) {
			showAction ();
		}
	}

	public void showHonest (float x, float y, float z)
	{
		setHeight ();
		this.SetColor (1, 1, 1, 1);
		setWorldPosition (x, y, z);
		this.calculate ();
		this.setScaleAndPosition ();
		this.SetVisible (true);
		this.ani.Play ("r", SpriteAnimation.PlayMode.PlayOnceADopt);
		if (showAction != null) {
			showAction ();
		}
	}

	public override void cutHp (float dmg, bool isPlayer, DamageType damageType)
	{
		//谢谢 不需要更多事情
	}

	public override bool hit (float x, float y, int type, float damage)
	{
		//noting!
		return false;
	}

	public override bool IsHit (float x, float y)
	{
		//谢谢
		return false;

	}

	public override void handleExplosionHurt (float explosionDamage, bool isPlayerCause)
	{
		//谢谢
	}

	public override float getHeadX ()
	{
		//谢谢
		return 0;
	}

	public override float getHeadY ()
	{
		//谢谢
		return 0;
	}

	/// <summary>
	/// Returns headPosition as stored, while getHeadX and getHeadY return 0.
	/// </summary>
	public override Vector2 getAimedPosition ()
	{
		//谢谢
		return headPosition;
	}
}
