/*
 * Enemy that walks forward until z is at most 0, then plays the forward "a" animation and sets
 * isSet. In the attack state it replays "a" every 51 frames, or picks "a" or "a1" at random when
 * attackMethodNum is above 1. calculate and setScaleAndPosition run after every state, including
 * death.
 */
using System;

public class WalkEnemyUpdater : EnemyUpdater
{
	private bool isAttack = false;
	
	public WalkEnemyUpdater():base()
	{
		this.type = 1;
	}
	
	override public void onSetEnemy (AbsEnemy enemy)
	{
	}
	
	override public void MyUpdate()
	{
		switch (state)
		{
		case EnemyState.NORMAL:
			
			enemy.Move();
			
			if (enemy.leftBottomPoint.z <= 0)
			{
				enemy.mode = SpriteAnimation.PlayMode.FORWARD;
				enemy.ani.Play("a", enemy.mode);
				enemy.isSet = true;
				state = EnemyState.NORMAL_ATTACK;
			}
			break;
		case EnemyState.NORMAL_ATTACK: //开始攻击
			
			enemy.attackCount ++;
			// attackCount counts 51 frames after each reset before the next animation starts.
			if(enemy.attackCount > 50)
			{
				if (enemy.attackMethodNum > 1)
				{
					if (UnityEngine.Random.Range(0, 1.0f) < 0.5f)
					{
						enemy.ani.Play("a", enemy.mode);
					}
					else
					{
						enemy.ani.Play("a1", enemy.mode);
					}
					
					enemy.attackCount = 0;
				}
				else
				{
					enemy.ani.Play("a", enemy.mode);
					enemy.attackCount = 0;
				}
			}
			break;
		case EnemyState.NORMAL_DYE:
			handleNormalDye();
			break;
		}
		enemy.calculate();
		enemy.setScaleAndPosition();
	}
	
	override public void CutHp(float hp)
	{

	}
	
	override public void ResetValue()
	{
		isAttack = false;
		enemy.setAction(Constant.IAWalk);
		state = EnemyState.NORMAL;
		counter = 0;
	}

}
