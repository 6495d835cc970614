/*
 * Enemy that stays visible for 61 frames and then shows a pooled "faraway" effect while fading out
 * by E per frame. At zero alpha it jumps to a new x at depth 0 and shows a "nearby" effect. It
 * then waits 20 frames and fades back in by 0.1 per frame. Once fully visible it attacks,
 * replaying "a", or "a1" at random, every 51 frames.
 */
using System;
using UnityEngine;

public class TransferUpdater : EnemyUpdater
{
	private const int dismissTime = 60;
	private const int showInterval = 20;
	
	private bool isAttack = false;
	private int timeCount = 0;
	private float alpha = 1;
	
	private LightFlowEffect farawayParticle;
	private LightFlowEffect nearbyParticle;

	public TransferUpdater () : base()
	{
		this.type = 21;
	}
	
	override public void onSetEnemy (AbsEnemy enemy)
	{
	}
	
	override public void MyUpdate()
	{
		switch (state)
		{
		case EnemyState.NORMAL_ATTACK_WAIT:
			timeCount ++;
			enemy.calculate();
			enemy.setScaleAndPosition();

			if (timeCount > dismissTime)
			{
				state = EnemyState.TRANS_INVISIABLE;
				
				alpha = 1;

				farawayParticle = Pool.INSTANCE.GetItem("faraway").GetComponent<LightFlowEffect>();

				// Vector3.back offsets the effect one unit along negative z from the enemy.
				farawayParticle.transform.position = enemy.transform.position + Vector3.back;

				farawayParticle.Show(3, enemy.sprite.rectangle.Size.x, enemy.transform.localScale.x);
			}
			break;
		case EnemyState.TRANS_INVISIABLE:
			enemy.SetColor(1, 1, 1 , alpha);

			alpha -= E;

			if (alpha < 0)
			{
				alpha = 0;
				state = EnemyState.TRANS_VISIABLE;

				// The transform is updated before the nearby effect is placed, because the effect
				// takes its position from enemy.transform.
				enemy.setWorldPosition(GameData.getXPosition(false), 0, 0);

				enemy.calculate();

				enemy.setScaleAndPosition();

				//出现的特效
				nearbyParticle = Pool.INSTANCE.GetItem("nearby").GetComponent<LightFlowEffect>();

				// Restarts the count so that the 20-frame delay is measured from the reappearance.
				timeCount = 0;

				nearbyParticle.transform.position = enemy.transform.position + Vector3.back;

				nearbyParticle.Show(2, enemy.sprite.rectangle.Size.x, enemy.transform.localScale.x);

			}

			break;
		case EnemyState.TRANS_VISIABLE:
			timeCount ++;
			if (timeCount > showInterval)
			{
				// The colour is applied before alpha is raised, so the final value of 1 has to be
				// set explicitly below.
				enemy.SetColor(1, 1, 1 , alpha);

				alpha += 0.1f;

				if (alpha > 1)
				{
					alpha = 1;
					enemy.SetColor(1, 1, 1 , alpha);

					state = EnemyState.TRANS_VISIABLE_FINISH;
				}
			}
			break;
		case EnemyState.TRANS_VISIABLE_FINISH:
			state = EnemyState.NORMAL_ATTACK;

			break;
		case EnemyState.NORMAL_ATTACK:
			enemy.attackCount ++;
			if(enemy.attackCount > 50)
			{
				if (enemy.attackMethodNum > 1)
				{
					// With more than one attack method, "a" and "a1" are equally likely.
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
			handleNormalDye ();
			break;
		}
	}
	
	override public void CutHp(float hp)
	{

	}
	
	override public void ResetValue()
	{	
		isAttack = false;
		enemy.setAction(Constant.IAStop);
		state = EnemyState.NORMAL_ATTACK_WAIT;
		counter = 0;
		timeCount = 0;

		
	}
}
