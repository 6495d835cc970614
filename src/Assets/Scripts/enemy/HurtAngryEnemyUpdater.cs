/*
 * Enemy that walks forward until z is at most 1 and then attacks at a fixed interval. If it is
 * hurt before it gets there, it doubles both its current and original forward speed, turns red and
 * calls changeFrameDuration(0.8f). It then keeps advancing in NORMAL_ATTACK_FASTER until it
 * reaches the same attack depth.
 */
using UnityEngine;

public class HurtAngryEnemyUpdater : EnemyUpdater
{
	public HurtAngryEnemyUpdater() : base() //原地受伤暴怒
	{
		this.type = 3;
	}
	
	override public void MyUpdate()
	{
		switch (state)
		{
		case EnemyState.NORMAL:
			
			enemy.Move();
			enemy.calculate();
			enemy.setScaleAndPosition();
			
			// Reaching range is checked first, so a hit landing on the arrival frame does not
			// trigger the rage.
			if (enemy.leftBottomPoint.z <= 1) //移动到 可以攻击的位置
			{
				ChangeState(EnemyState.NORMAL_ATTACK);
			}
			else if (enemy.isHurt)
			{
				enemy.speed.z = 2 * enemy.speedForward;
				
				enemy.speedOriginal = 2 * enemy.speedForward;
				
				enemy.SetColor(LevelManager.colorRed.r, LevelManager.colorRed.g, LevelManager.colorRed.b, 1);
				
				enemy.ani.changeFrameDuration(0.8f);
				
				ChangeState(EnemyState.NORMAL_ATTACK_FASTER);
			}
			
			break;
		case EnemyState.NORMAL_ATTACK: //开始攻击
			// An attack fires when counter is 0, and counter returns to 0 once it reaches
			// attackInterval. With attackInterval 3 it attacks on frames 1, 4, 7 and so on.
			if (counter >= enemy.attackInterval)
			{
				counter = 0;
			}
			
			if (counter == 0)
			{
				enemy.attack();
			}
			counter ++;
			break;
		
		case EnemyState.NORMAL_DYE:
			handleNormalDye();
			
			break;

		case EnemyState.NORMAL_ATTACK_FASTER: //被攻击后暴怒

			enemy.Move();
			enemy.calculate();
			enemy.setScaleAndPosition();
			
			if (enemy.leftBottomPoint.z <= 1 )
			{
				ChangeState(EnemyState.NORMAL_ATTACK);
			}
			
			break;

		}
		
	}
	
	override public void ResetValue()
	{
		counter = 0;
		ChangeState(EnemyState.NORMAL);
		enemy.ani.restoreFrameDuration();
		enemy.setAction(Constant.IAWalk);
		
	}

	override public void onSetEnemy (AbsEnemy enemy)
	{
	}

	override public void CutHp(float hpCut)  //原地受伤暴怒
	{
	}

}
