/*
 * Moves a thrown object through a per-frame state machine. throwMe aims it upward, and
 * UpdateWithTime turns it down toward the player once it passes throwTop. Near depth 2 it costs
 * the player blood and plays the subclass hit reaction. Shots are tested against the border path
 * of the current animation frame, and hp at zero moves the object to STATE_DIE once.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public abstract class ThrowObject : AbsGameObject {
	public const int STATE_FLY_UP=0; //上升
	public const int STATE_FLY_DOWN=1; //下降
	public const int STATE_HIT=2;
	public const int STATE_DISMISS=3;
	public const int STATE_DIE=4;
	
	/// <summary>
    /// 0 up 1 down 2 hits 3 dismisses
    /// </summary>
    public int state;
	public int counter=0;
	public int hurtTime=3;
	private float _throwTop = 2;//飞行时的上限
	private float _throwTopLimit = 2;//飞行时的上限
	public Vector3 tmpPoint = new Vector3(), tmpPoint1 = new Vector3();
	public static int count=0;
	public int index;

	public float fullSpeed;

	private int _damage;
	public int damage{
		get{return _damage;}
		set{_damage = value;}
	}

	public bool isHurt;
	public int hurtCount;

	public float throwTop{
		get{return _throwTop;}
		set{_throwTop = value;}
	}
	public float throwUpLimit{
		get{return _throwTopLimit;}
		set{_throwTopLimit = value;}
	}

	/// <summary>
	/// setPreScale is dispatched from this constructor, so a subclass override runs before any
	/// subclass constructor body. index comes from a static counter, giving each instance a
	/// sequential number.
	/// </summary>
	public ThrowObject()
	{
		category = 1;
		action = new EnemyAction();
		setPreScale();
		index=count;
		count ++;
		damage = 3;
	}

	public abstract void setPreScale();
	public abstract void setInnerNormalScale();
	public abstract void onHit();
	public abstract void updateOnStateDie();
	public abstract void onHpZero();
	

	public override void UpdateWithTime()
	{
		switch(state)
		{
		case STATE_FLY_UP:
			Move();
			// The climb ends once leftBottomPoint.y exceeds throwTop (2 after BaseOnStart), and
			// the descent then heads for a fixed target.
			if(leftBottomPoint.y > throwTop)
			{
				state = STATE_FLY_DOWN;
				tmpPoint.Set(leftBottomPoint.x, leftBottomPoint.y, leftBottomPoint.z);
				tmpPoint1.Set(0, 0.4f, 0.3f);
				switch (Constant.platform) 
				{
				case 1:
					tmpPoint1.Set(0, 0.6f, 0.3f);
					break;
				case 0:
					tmpPoint1.Set(0, 0.6f, 0.3f);
					break;
				case 2:
					tmpPoint1.Set(0, 0.6f, 0.3f);
					break;
				}
				speed = tmpPoint1 - tmpPoint;
				speed.Normalize();
				speed.x *= fullSpeed;
				speed.y *= fullSpeed;
				speed.z *= fullSpeed;
			}
			calculate();
			setScaleAndPosition();
			break;
		case STATE_FLY_DOWN:
			Move();

			calculate();
			setScaleAndPosition();

			// Depth 2 or less is the impact; leaving STATE_FLY_DOWN at once means the damage is
			// applied only one time.
			if(leftBottomPoint.z <= 2f)
			{
				RuntimeProfile.changeBlood(-damage);
				state=STATE_HIT;//2
				onHit();
			}
			break;
		case STATE_HIT:
			// STATE_HIT lasts one frame before settling in STATE_DISMISS, which does nothing more.
			state=STATE_DISMISS;
			counter=0;
			break;
		case STATE_DIE:
			updateOnStateDie();
			break;
		case STATE_DISMISS:
			break;
		}


		// The hurt tint from handleExplosionHurt lasts hurtTime frames (3), then the colour resets
		// to white.
		if(isHurt)
		{
			hurtCount ++;
			if(hurtCount >= hurtTime)
			{
				isHurt = false;
				hurtCount = 0;
				SetColor(1, 1, 1, 1);
			}
		}

		if (hp <= 0 && state != STATE_DIE) 
		{
			state = STATE_DIE;
			onHpZero();
		}
	}

	public override void BaseOnStart()
	{
		throwUpLimit = 500f;
		throwTop = 2;
		
		base.BaseOnStart();

		pictureHeight = ani.currentFrame.height;

		setInnerNormalScale();
	}

	/// <summary>
	/// 加载子类与该父类不同的数据。
	/// </summary>
	public void setData()
	{
		// Only rocks load hp and damage from RuntimeProfile; other types keep earlier values, such
		// as damage 3 from the constructor.
		switch(flyType){
		case FlyObjectType.ROCK:
			hp = RuntimeProfile.enemyBlood[(int)EnemyType.Stone];
			damage = (int)RuntimeProfile.enemyDamage[(int)EnemyType.Stone];
			break;
	
		}
	}

	//抛出物体方法
	public void throwMe(float x, float y, float z, float fullSpeed){
		setData();

		SetVisible (true);
		
		bottom = 0;//必须要从0开始，否则会错。
		
		leftBottomPoint.Set(x, y, z);
		
		state = STATE_FLY_UP;
		
		//重新扔，把亮点拿回来。
		setAction(16);
		SetColor(1, 1, 1, 1);
		
		//就获得初始坐标数据
		
		tmpPoint.Set(0, 2 * throwTop - 0.4f, 0);//Y坐标是固定的，就这个位置
		tmpPoint1.Set(x, y, z);
		
		
		//把类型归位
		ani.isSecondImageOn = false;
		
		// The climb always aims at (0, 2 * throwTop - 0.4, 0), which is (0, 3.6, 0) when throwTop
		// is 2, with speed fullSpeed.
		speed = tmpPoint - tmpPoint1;
		speed.Normalize();
		speed = speed * fullSpeed;
		
		this.fullSpeed = fullSpeed;
		
		calculate();
		setScaleAndPosition();
	}
	
	public override void cutHp(float damage, bool isPlayerCause, DamageType damageType)
	{
		hp -= damage;
		ani.setMultiImage(true, 5f, color, 0.5f);
	}
	
	public override bool hit(float x, float y, int gunType, float damage)
	{
		// Only flying objects can be hit; hit, dismissed and dying ones return false.
		if(state!=STATE_DIE && state!=STATE_DISMISS && state!=STATE_HIT)
		{
			bool result = false;
			getDistanceToFootAndLeftBottom (x, y);
			string curSeqName = ani.currentSequenceName;
			int curFrame = ani.currentFrameIndex;
			Borders borders = BorderManager.INSTANCE.getBorder(1, (int)flyType).getBorders(curSeqName);
			result = checkIsHit(borders, curFrame);
			
			if (result) {
				// A hit removes a fixed 100 hp and starts the multi-image effect.
				cutHp (100f, true, DamageType.BulletShoot);
			}
			
			if (result) {
				realHitPoint.x = leftBottomPoint.x + disToFootX * 0.002915452f;
				realHitPoint.y = leftBottomPoint.y + disToFootY * 0.002915452f;
				realHitPoint.z = leftBottomPoint.z ;
			}
			return result;
		}
		
		return false;
	}
	
	public override bool IsHit(float x, float y)
	{
		if (this.state != STATE_DIE && this.state != STATE_DISMISS && this.state != STATE_HIT)
		{
			bool result = false;
			getDistanceToFootAndLeftBottom (x, y);
			string curSeqName = ani.currentSequenceName;
			int curFrame = ani.currentFrameIndex;
			Borders borders = BorderManager.INSTANCE.getBorder(1, (int)flyType).getBorders(curSeqName);
			return checkIsHit(borders, curFrame);
		}
		return false;
	}

	/// <summary>
	/// Relies on disToLeft and disToBottom from the getDistanceToFootAndLeftBottom call made just
	/// before, as in hit and IsHit.
	/// </summary>
	public bool checkIsHit(Borders b, int frameIndex)
	{
		FPath path = b.getHead(frameIndex);
		
		if (path.contain(disToLeft, disToBottom))
		{
			return true;
		}
		
		return false;
	}

	public override void handleExplosionHurt(float explosionDamage, bool isPlayerCause)
	{
		isHurt = true;
		hurtCount = 0;
		hp -= explosionDamage;
		
		sprite.SetColor(1, 1, 1, 1);
	}

	public String toString()
	{
		return String.Empty;
	}
}
