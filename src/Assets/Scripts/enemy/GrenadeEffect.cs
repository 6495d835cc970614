/*
 * Two one-shot explosion effects: each registers a single "r" clip on its first start (18 frames
 * of 2 for air, 17 frames of 1 for land), sets innerScale, and when the clip ends hides itself and
 * returns its object to Pool.
 */
using UnityEngine;

public class GrenadeAir : ShootEffect
{
	public override void BaseOnStart ()
	{
		base.BaseOnStart ();
		if (!frameTime.ContainsKey("r"))
		{
			int[] r = { 2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2,2};
			frameTime.Add("r", r);
			BackUPTimeFrame();
			innerScale = 4f;
			ani.delegateSequenceEnd = delegate (string s) {
				// Hidden before it is freed, so a pooled object does not stay on screen until it
				// is reused.
				SetVisible (false);
				//展示结束 回到池子里
				Pool.INSTANCE.Free (gameObject);
			};
		}
	}
}
public class GrenadeLand : ShootEffect
{
	public override void BaseOnStart ()
	{
		base.BaseOnStart ();
		if (!frameTime.ContainsKey("r"))
		{
			int[] r = { 1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1};
			frameTime.Add("r", r);
			BackUPTimeFrame();
			innerScale = 2.4f;
			ani.delegateSequenceEnd = delegate (string s) {
				SetVisible (false);
				//展示结束 回到池子里
				Pool.INSTANCE.Free (gameObject);
			};
		}
	}
}
