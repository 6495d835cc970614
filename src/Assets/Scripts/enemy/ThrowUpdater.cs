/// <summary>
/// Stationary thrower. ResetValue puts it in NORMAL_ATTACK_WAIT, the first update positions it once
/// and moves to NORMAL_ATTACK, and from then on the throw action fires whenever counter passes
/// enemy.throwInterval. When dying, handleNormalDye runs.
/// </summary>
public class ThrowUpdater : EnemyUpdater//中喷
{
	public ThrowUpdater() : base()
	{
		this.type = 0;
	}
	
	override public void onSetEnemy (AbsEnemy enemy)
	{
	}
	
	override public void MyUpdate()
	{
		switch (state)
		{
		case EnemyState.NORMAL_ATTACK_WAIT:
			enemy.calculate();
			enemy.setScaleAndPosition();

			state = EnemyState.NORMAL_ATTACK;

			break;
		case EnemyState.NORMAL_ATTACK:
			counter ++;
			if (counter > enemy.throwInterval)
			{
				enemy.setAction(Constant.IAThrow);
				counter = 0;
			}
			break;
		case EnemyState.NORMAL_DYE:
			handleNormalDye();
			
			break;
		}
		
	}
	
	override public void ResetValue()
	{
		enemy.setAction(Constant.IAStop);
		
		state = EnemyState.NORMAL_ATTACK_WAIT;
	}
	
	override public void CutHp(float hpCut)
	{
	}
}
