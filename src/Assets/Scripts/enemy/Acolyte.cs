/*
 * Configures the Acolyte enemy. On its first start it records per-frame durations for seven clips,
 * marks four clips as STAY and wires animation callbacks: finishing "a" or "a1" plays "s", and
 * frame index 3 of either attack reports damage through RuntimeProfile.ZombieAttack. The override
 * methods give its image anchor points and scale factors.
 */
using System.Collections.Generic;

public class Acolyte : AbsEnemy
{
	
	private static Dictionary<string, int> dic2;

	private static Dictionary<string, int> dic1;

	public override void attack ()
	{
		this.attackCount = 0;
		this.setAction (Constant.IAAttack);
	}
	//预先定义一下在场景中无法预设的数据
	public override void BaseOnStart ()
	{
		base.BaseOnStart ();
		// Only runs while frameTime has no "w" entry, so a later start that finds it skips the
		// setup and the callback wiring.
		if (!frameTime.ContainsKey ("w")) {
			headToFootOriX = 0;
			headToFootOriY = 242;
			headToFootX = 0;
			headToFootY = 0.70553935f;
			//上面的最后两位是手动测量的，测量方法是把图片放在屏幕正好的路径，打印图片头部坐标，调试摄像机参数

			bloodToFootOriX = -2;
			bloodToFootOriY = -303;

			int[] w = { 4, 4, 4, 4, 4, 4, 4 };
			int[] a = { 4, 4, 4, 4, 4 };
			int[] a1 = { 4, 4, 4, 4, 4, 4 };
			int[] d = { 4, 4, 4, 4, 4, 4 };
			int[] d1 = { 8, 6, 6, 8, 2, 2 };
			int[] att = { 8, 8, 8 };
			int[] die = { 4 };
			frameTime.Add ("w", w);
			frameTime.Add ("d", d1);
			frameTime.Add ("a", a);
			frameTime.Add ("s", die);
			frameTime.Add ("a1", a1);
			frameTime.Add ("beat", att);
			frameTime.Add ("c", d);
			ani.dics ["d"] = SeperateAnimation.CAnimation.STAY;
			ani.dics ["a"] = SeperateAnimation.CAnimation.STAY;
			ani.dics ["a1"] = SeperateAnimation.CAnimation.STAY;
			ani.dics ["c"] = SeperateAnimation.CAnimation.STAY;
			BackUPTimeFrame ();
			ani.delegateSequenceEnd = delegate (string s) {
				switch (s) {
				case "a":
				case "a1":
					ani.Play ("s", SpriteAnimation.PlayMode.PlayOnceADopt);
					break;
				default:
					break;
				}
			};
			ani.delegateSequenceSpecify = delegate (string s, int index) {
				switch (s) {
				case "a":
					if (index == 3) {
						// Damage is negated and truncated to int, so a damage of 12.7 is reported
						// as -12.
						RuntimeProfile.ZombieAttack ((int)(-damage), this.transform.position, "a", this);
					}
					break;
				case "a1":
					if (index == 3) {
						RuntimeProfile.ZombieAttack ((int)(-damage), this.transform.position, "a1", this);
					}
					break;
				}
			};
		}
	}

	public override void setThrowPositionAndOriginalWidth ()
	{
		// Pixel coordinates within the 691×631 source image.
		throwPositionX = 442;
		throwPositionY = 220;
		footPositionX = 338;
		footPositionY = 448;
		this.originalWidth = 691;
		this.originalHeight = 631;
	}

	public override void setPreScales ()
	{
		preScale = 0.8f;
		// Gives 1/0.8 = 1.25, which getDistanceToFootAndLeftBottom uses to undo the prescale.
		subPreScale = 1 / preScale;
	}

	public override void setInnerNormalScale ()
	{
		innerScale = 1.3f;
		// 1.3 * 0.8 = 1.04.
		this.perMultiInnerScale = innerScale * this.preScale;
	}

    
}
