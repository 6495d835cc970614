/*
 * Per-frame state machine for a ghost enemy of type 18. On its first NORMAL frame it doubles its
 * forward speed, records its start depth and plans a stop at half that depth and another at 0. It
 * then walks while fading to 30% alpha and pauses at each planned stop while turning solid. Once z
 * reaches 0 it switches to the looping "a" attack animation. Every frame ends with calculate and
 * setScaleAndPosition, whatever the state.
 */
using System;

using UnityEngine;

public class GhostEnemyUpdater : EnemyUpdater
{
	private bool isAttack = false;
	private int count = 0;
	private int walkIndex = 0;

	private static Color fadedColor = new Color(1, 1, 1, 0.3f);
	private static Color solidColor = Color.white;

	private float startZ = 0;

	private float[] positionZArray = null;

	private Color currentColor;

	public GhostEnemyUpdater() : base()
	{
		this.type = 18;
	}

	override public void onSetEnemy (AbsEnemy enemy)
	{
	}

	/// <summary>
	/// Moves alpha one tenth of the remaining gap each frame. From 1 toward 0.3 the values are
	/// 0.93, then about 0.867.
	/// </summary>
	private void ModifyColor(Color desColor)
	{
		currentColor = enemy.ani.color;
		currentColor.a = (desColor.a - enemy.ani.color.a) * 0.1f + enemy.ani.color.a;
		enemy.ani.color = currentColor;
	}

	override public void MyUpdate()
	{
		switch (state)
		{
		case EnemyState.GHOST_ENEMY_WALK:
			ModifyColor(fadedColor);
			
			enemy.Move();
			
			// With startZ 10 the first stop comes once z drops below 5, and walkIndex then points
			// at the stop at 0.
			if (walkIndex < positionZArray.Length && enemy.leftBottomPoint.z < positionZArray[walkIndex])
			{
				state = EnemyState.GHOST_ENEMY_STOP;
				walkIndex ++;
				enemy.ani.Play("s", SpriteAnimation.PlayMode.FORWARD_ONCE);
				// The integer overload of Random.Range excludes the upper bound, so the pause
				// lasts 30 to 49 frames.
				count = UnityEngine.Random.Range(30, 50);
			}
			
			// If z falls below 0 in one step, the stop check above also fires, but this later
			// assignment wins and the ghost attacks.
			if (enemy.leftBottomPoint.z <= 0)
			{
				enemy.mode = SpriteAnimation.PlayMode.FORWARD;
				enemy.ani.Play("a", enemy.mode);
				enemy.ani.restoreFrameDuration();
				enemy.isSet = true;

				state = EnemyState.NORMAL_ATTACK;
			}
			break;
		
		case EnemyState.GHOST_ENEMY_STOP:
			ModifyColor(solidColor);
			count--;
			if (count < 0)
			{
				if (walkIndex >= positionZArray.Length)
				{
					enemy.ani.Play("w", SpriteAnimation.PlayMode.FORWARD_ONCE);
					state = EnemyState.NORMAL;
					enemy.isAutoIncreaseAlpha = true;
				}
				else
				{
					enemy.ani.Play("w", SpriteAnimation.PlayMode.FORWARD_ONCE);
					ChangeState(EnemyState.GHOST_ENEMY_WALK);
				}
			}
			break;
		
		case EnemyState.NORMAL_ATTACK_WAIT:
			count ++;
			if (count >= 30)
			{
				enemy.isAutoIncreaseAlpha = true;
				state = EnemyState.NORMAL;
			}
			break;

		case EnemyState.NORMAL:

			// Runs the walk setup only while no stop has been made; ResetValue puts walkIndex back
			// to 0 for the next spawn.
			if (walkIndex == 0)
			{
				state = EnemyState.GHOST_ENEMY_WALK;

				startZ = enemy.leftBottomPoint.z;

				enemy.speed.z = 2 * enemy.speedForward;

				enemy.ani.changeFrameDuration(0.5f);

				positionZArray = new float[2] { startZ * 0.5f, 0};

				enemy.isAutoIncreaseAlpha = false;
			}
			break;

		case EnemyState.NORMAL_ATTACK:
			ModifyColor(solidColor);
			
			enemy.attackCount++;
			// The "a" animation restarts every 51 frames.
			if(enemy.attackCount > 50)
			{
				
				enemy.ani.Play("a", enemy.mode);
				enemy.attackCount = 0;
			}
			break;

		case EnemyState.NORMAL_DYE:
			handleNormalDye ();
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
		walkIndex = 0;
		isAttack = false;
		enemy.setAction(Constant.IAWalk);
		state = EnemyState.NORMAL;
		counter = 0;
	}

}
