/*
 * Flying enemy that moves sideways until z is at most 1 and stores that depth. It waits
 * attackInterval frames, then attacks and dives along the unit vector toward the camera until it
 * crosses z 0. It pins itself to that plane, deals damage on frame 15 of a pause and after frame
 * 25 flies back along the stored direction to the saved depth. Then the cycle repeats. On death it
 * fades out by 0.1 alpha per frame before handleDeath.
 */
using System;
using UnityEngine;

public class LeftRightFlyEnemyUpdater : EnemyUpdater 
{
	public Vector3 direction;
	
	public float attackPositionZ;

	public float spriteAlpha;

	public float attackSpeed = 0.2f;

	public float attackGravity = 0.2f;
		
	
	
	public LeftRightFlyEnemyUpdater() : base()
	{
		direction = new Vector3();
		
		this.type = 7;
		
	}

	override public void onSetEnemy (AbsEnemy enemy)
	{
		if (UnityEngine.Random.Range(0, 1.0f) < 0.5)
		{
			enemy.speed.x = enemy.speedLeftRight; 
		}
		else
		{
			enemy.speed.x = -enemy.speedLeftRight; 
		}
	}
	
	override public void MyUpdate()  //左右飞
	{
		switch (state)
		{
		case EnemyState.NORMAL:
			
			LeftRightWalk();	//左右移动到 可攻击点
			
			if (enemy.leftBottomPoint.z <= 1) //移动到 可以攻击的位置
			{

				// The return flight stops at this depth.
				attackPositionZ = enemy.leftBottomPoint.z;

				ChangeState(EnemyState.NORMAL_ATTACK);
			}
			break;
			
		case EnemyState.NORMAL_ATTACK: //开始攻击 
			if (counter >= enemy.attackInterval)
			{
				counter = 0;
				
				enemy.attack(); //直线 攻击
				
				//飞行方向
				enemy.assistVector.x = enemy.leftBottomPoint.x;
				enemy.assistVector.y = enemy.leftBottomPoint.y;
				enemy.assistVector.z = enemy.leftBottomPoint.z;
				
				// Unit direction from the enemy toward the camera. assistVector keeps it for the
				// return flight after speed is rescaled.
				enemy.speed = ViewCamera.instance.camaraPosition - enemy.assistVector;
				
				enemy.speed.Normalize();
				
				enemy.assistVector = enemy.speed;
				
				//飞行加速度
				enemy.gravity = enemy.speed;
				
				//飞行速度
				enemy.speed *= attackSpeed;
				enemy.gravity *= attackGravity;

				// counter is 0 here, so FLY_DOWN starts in its moving branch.
				ChangeState(EnemyState.NORMAL_ATTACK_FLY_DOWN);
				
			}
			else
			{
				counter ++;
			}
			break;

		case EnemyState.NORMAL_ATTACK_FLY_DOWN:
			//抛物线飞行，到一定高度停止攻击， 然后再往回飞
			if (counter <= 0)
			{
				enemy.Move();
				if (enemy.leftBottomPoint.z < 0) //飞出去  1 这一帧还可以画
				{
					// Rescales speed so that its z part equals the overshoot. With z at -0.3 and
					// speed.z at -0.6, deltaTime is -0.5 and the new speed.z is 0.3. If speed.z is
					// 0, the fallback factor is 0.2.
					float deltaZ = 0 - enemy.leftBottomPoint.z;
					float deltaTime = 0.2f;
					if (enemy.speed.z != 0)
					{
						deltaTime = deltaZ / enemy.speed.z;
					}
					
					enemy.speed *= deltaTime;
					
					enemy.Move();
					
					// A nonzero counter switches this state to its waiting branch from the next
					// frame on.
					counter = 1;
				}

				enemy.calculate();
				enemy.setScaleAndPosition();
			}
			else
			{
				counter ++;

				// Damage lands on the 14th waiting frame, since counter started at 1.
				if (counter == 15) //攻击的瞬间 造成伤害
				{
					enemy.ShowCornerEffect();
					enemy.ShowMarkEffect("a");
					RuntimeProfile.changeBlood(-(int)enemy.damage);
				}
				
				if (counter > 25)
				{
					ChangeState(EnemyState.NORMAL_ATTACK_FLY_UP);
					enemy.speed = enemy.assistVector;
					
					enemy.speed.Normalize();
					
					enemy.gravity = enemy.assistVector;
					
					enemy.gravity.Normalize();

					// If the stored direction points toward lower z, it is negated so that the
					// return flight goes back up in z.
					if (enemy.speed.z < 0) //向前发射
					{
						enemy.speed *= - attackSpeed;
						enemy.gravity *= - attackGravity;
					}
					else
					{
						enemy.speed *= attackSpeed;
						enemy.gravity *= attackGravity;
					}
					
					enemy.setAction(Constant.IAWalk);
					
					enemy.speedOriginal = enemy.speed.z;
				}
			}
			break;
		
		case EnemyState.NORMAL_ATTACK_FLY_UP:
			
			if (counter <= 0)
			{
				enemy.Move();
				
				enemy.addSpeed();
				
				if (enemy.leftBottomPoint.z > attackPositionZ) //飞出去  1 这一边还可以画
				{
					// Same rescale as the dive, aimed at attackPositionZ. Setting counter to 1
					// makes the next frame go back to NORMAL_ATTACK.
					float deltaZ = attackPositionZ - enemy.leftBottomPoint.z;    //速率  乘以 时间
					float deltaTime = 0.2f;
					if (enemy.speed.z != 0)
					{
						deltaTime = deltaZ / enemy.speed.z;
					}
					
					enemy.speed *= deltaTime;
					
					enemy.Move();
					
					counter = 1; 
				}

				enemy.calculate();
				enemy.setScaleAndPosition();
			}
			else
			{
				ChangeState(EnemyState.NORMAL_ATTACK);
			}
			break;

		case EnemyState.NORMAL_DYE:
			changeAlpha();
			
			break;
		}
	}

	/// <summary>
	/// Starts from the 1.0 set in ResetValue. Once alpha goes below zero it is clamped and
	/// handleDeath runs instead of SetColor.
	/// </summary>
	public void changeAlpha()
	{
		spriteAlpha -= 0.1f;
		
		if (spriteAlpha < 0)
		{
			spriteAlpha = 0;

			handleDeath();
		}
		else
		{
			enemy.SetColor(1, 1, 1, spriteAlpha);
		}
	}
	
	override public void ResetValue()
	{
		spriteAlpha = 1.0f;
		
		counter = 0;
		
		ChangeState(EnemyState.NORMAL);
		
		enemy.setAction(Constant.IAWalk);
	}

	override public void CutHp(float hpCut) 
	{
	}
}
