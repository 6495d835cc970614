/*
 * Shows a ground-hit effect that plays a twenty-entry "r" sequence at 1.2 scale, then hides itself
 * and returns to the pool when it ends.
 */
using UnityEngine;

public class BulletLandEffect : ShootEffect
{
	public override void BaseOnStart ()
	{
		base.BaseOnStart ();
		if (!frameTime.ContainsKey("r"))
		{
			int[] r = { 1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1};
			frameTime.Add("r", r);
			BackUPTimeFrame();
			innerScale = 1.2f;
			ani.delegateSequenceEnd = delegate (string s) {
				SetVisible (false);
				//展示结束 回到池子里
				Pool.INSTANCE.Free (gameObject);
			};
		}
	}
}
