/*
 * Works like the hurt-and-rage walker, but it moves with LeftRightWalk instead of straight ahead.
 * onSetEnemy picks a random sideways direction. The enemy advances to z at most 1 and speeds up
 * and turns red if hurt first. At that depth it attacks whenever counter cycles back to 0.
 */
using System;
using UnityEngine;

public class HurtAngryLeftRightWalkUpdater : EnemyUpdater
{
	public HurtAngryLeftRightWalkUpdater () : base()
	{
		this.type = 6;
	}
	
	override public void onSetEnemy (AbsEnemy enemy)
	{
		// Both sides are equally likely: below 0.5 it moves toward positive x at speedLeftRight,
		// otherwise toward negative x.
		if (UnityEngine.Random.Range(0, 1.0f) < 0.5)
		{
			enemy.speed.x = enemy.speedLeftRight; 
		}
		else
		{
			enemy.speed.x = -enemy.speedLeftRight; 
		}
	}

	override public void MyUpdate()
	{
		switch (state)
		{
		case EnemyState.NORMAL:
			
			LeftRightWalk();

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
			// Attacks when counter is 0 and then once every attackInterval frames.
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
			
		case EnemyState.NORMAL_ATTACK_FASTER:

			LeftRightWalk();

			if (enemy.leftBottomPoint.z <= 1 )
			{
				ChangeState(EnemyState.NORMAL_ATTACK);
			}

			break;
			
		}
		
	}
	
	override public void ResetValue()
	{
		enemy.setAction(Constant.IAWalk);
		
		enemy.ani.restoreFrameDuration();
		
		state = EnemyState.NORMAL;
		counter = 0;
	}
	
	
	override public void CutHp(float hpCut)   //原地受伤暴怒
	{
	}
}
