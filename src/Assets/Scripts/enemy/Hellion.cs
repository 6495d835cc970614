/*
 * Configures the Hellion enemy. On its first start it reads its speed from EnemySpeed by
 * enemyType, sets head and blood-bar offsets, registers six clips and marks "a", "a1" and "d" as
 * STAY. Finishing "a" or "a1" plays the single-frame "s", and frame index 3 of either attack
 * reports damage through RuntimeProfile.ZombieAttack. The override methods give its 596×484 image
 * anchors and scale factors.
 */
using System.Collections.Generic;

public class Hellion : AbsEnemy
{
	private static Dictionary<string, int> dic2;
	private static Dictionary<string, int> dic1;

	/// <summary>
	/// 预先定义一些场景中无法预设的数据
	/// 让ani.sequences有些基本属性值就可以了 
	/// 每次创造新属性的时候不需要把属性值暗暗的复制一遍 先暂时这样吧 
	/// ViewCamera 是用unity的方法计算的结果 指望它减少计算量就别想了 还是把
	/// 图片透视缩放提前计算 减少逻辑运行时的计算量吧
	/// ani.sequences 缺失的属性 看PlayerAnimationSequence吧分头部 和脚的范围
	/// </summary>
	public override void BaseOnStart ()
	{
		base.BaseOnStart ();
		// Only runs while frameTime lacks "w", so a later start skips the clip setup, the dx and
		// dy values and the callback wiring.
		if (!frameTime.ContainsKey ("w")) {
			speedValue = EnemySpeed.INSTANCE.GetSpeed (this.enemyType);
			headToFootOriX = -9;
			headToFootOriY = 284;
			headToFootX = -0.026239067f;
			headToFootY = 0.60932946f;
			//上面的最后两位是手动测量的，测量方法是把图片放在屏幕正好的路径，打印图片头部坐标，调试摄像机参数

			bloodToFootOriX = 0;
			bloodToFootOriY = -354;

			int[] w = { 6, 6, 6, 6,6,6 };
			int[] a = { 6, 6, 6, 6,6,6 };
			int[] a1 = { 6,6,6,6,6 };
			int[] d = { 4,4,4,4,4 };

			int[] att = { 4,4,4,4 };
			int[] die = { 4 };
			frameTime.Add ("w", w);
			frameTime.Add ("a", a);
			frameTime.Add ("d", d);
			frameTime.Add ("a1", a1);
			frameTime.Add ("beat", att);
			frameTime.Add ("s", die);
			BackUPTimeFrame ();
			// Assigned only inside this first-start block, together with the clip setup.
			dx = -110;
			dy = 110;


			ani.dics ["a1"] = SeperateAnimation.CAnimation.STAY;
			ani.dics ["a"] = SeperateAnimation.CAnimation.STAY;
			ani.dics ["d"] = SeperateAnimation.CAnimation.STAY;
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
						// Damage is negated and truncated: 9.5 is reported as -9.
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

	public override void attack ()
	{
		this.attackCount = 0;
		this.setAction (Constant.IAAttack);
	}

	public override void setThrowPositionAndOriginalWidth ()
	{
		throwPositionX = 0;
		throwPositionY = 0;
		// Pixel coordinates in the 596×484 source image; the throw point is left at the origin.
		footPositionX = 225;
		footPositionY = 425;
		this.originalWidth = 596;
		this.originalHeight = 484;
	}

	public override void setPreScales ()
	{
		preScale = 0.75f;
		// 1/0.75 ≈ 1.333.
		subPreScale = 1 / preScale;
	}

	public override void setInnerNormalScale ()
	{
		innerScale = 1.2f;
		// 1.2 * 0.75 = 0.9.
		this.perMultiInnerScale = innerScale * this.preScale;
	}
    
}
