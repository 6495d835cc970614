public class EnemyAction
{
	//行动类型 只有 攻击 和 移动
	public int action;
	/// <summary>
	/// This mirrors Constant.IAAttack, so both compare equal.
	/// </summary>
	public const int ATTACK = Constant.IAAttack;

	public EnemyAction ()
	{
	}
}
