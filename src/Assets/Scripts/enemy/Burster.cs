/// <summary>
/// Sets up the Burster enemy: after the base start, while frameTime lacks "w", it registers "w" (5
/// frames), "s" (1 frame) and "d" (13 frames) with durations of 4, 2 and 4, and marks "s" and "d"
/// as STAY. It gives a 1605×609 image with foot at (796,563), preScale 0.5 (subPreScale 2) and
/// innerScale 1.6 (perMultiInnerScale 0.8). Unlike the other enemies here it wires no animation
/// callbacks.
/// </summary>
public class Burster : AbsEnemy
{
	public override void BaseOnStart ()
	{
		base.BaseOnStart ();
		if (!frameTime.ContainsKey ("w")) {
			headToFootOriX = 3;
			headToFootOriY = 315;
			headToFootX = 0.008746356f;
			headToFootY = -0.68804663f;

			bloodToFootOriX = -5;
			bloodToFootOriY = -424;

			int[] w = { 4, 4, 4, 4, 4 };
			int[] d = { 2 };
			int[] a = { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 };
			frameTime.Add ("w", w);

			frameTime.Add ("s", d);
			frameTime.Add ("d", a);
			BackUPTimeFrame ();
			ani.dics ["s"] = SeperateAnimation.CAnimation.STAY;
			ani.dics ["d"] = SeperateAnimation.CAnimation.STAY;
		}
	}

	public override void attack ()
	{
		this.attackCount = 0;
		this.setAction (Constant.IAAttack);
	}

	public override void setThrowPositionAndOriginalWidth ()
	{
		throwPositionX = 225;
		throwPositionY = 394;
		//投掷点
		footPositionX = 796;
		footPositionY = 563;
		this.originalWidth = 1605;
		this.originalHeight = 609;
	}

	public override void setPreScales ()
	{
		preScale = 0.5f;
		subPreScale = 1 / preScale;
	}

	public override void setInnerNormalScale ()
	{
		innerScale = 1.6f;
		this.perMultiInnerScale = innerScale * this.preScale;
	}
}
