/*
 * Configures the wraith enemy: BaseOnStart fills per-sequence frame timings, foot offsets and
 * animation callbacks, attack switches to the attack action, and the remaining overrides supply
 * fixed image geometry and scale factors.
 */
using UnityEngine;

public class Wraith : AbsEnemy
{
	public Wraith() : base()
	{
		
	}

	override public void attack()
	{
		attackCount = 0;
		setAction(Constant.IAAttack);
	}

	public override void BaseOnStart()
	{
		base.BaseOnStart();
		// The setup runs only while frameTime lacks "w"; because the block adds "w", a later call
		// with the same frameTime skips it and the Add calls never repeat a key.
		if (!frameTime.ContainsKey("w"))
		{
			speedValue = EnemySpeed.INSTANCE.GetSpeed(enemyType);
			headToFootOriX = -6;
			headToFootOriY = 276;
			headToFootX = -0.017492712f;
			headToFootY = 0.64139944f;
			bloodToFootOriX = -7;
			bloodToFootOriY = -368;
			int [] w = new int[] { 4, 4, 4, 4, 4, 4, 4, 4 };
			int[] a = new int[] { 6, 6,6,6,6 };
			int[] stay = new int[] { 4 };
			int [] d = new int[] { 4,4, 4, 4, 4,4 };
			int[] beat = new int[] { 6, 6, 6 };
			frameTime.Add("w", w);
			frameTime.Add("a", a);
			frameTime.Add("s", stay);
			frameTime.Add("d", d);
			frameTime.Add("beat", beat);
			BackUPTimeFrame();
			dx = 30;
			dy = 100;
			ani.dics["a"] = SeperateAnimation.CAnimation.STAY;
			ani.dics["d"] = SeperateAnimation.CAnimation.STAY;
			ani.delegateSequenceEnd = delegate (string name)
			{
				if (name != null)
				{
                    switch(name) {
                    case "a":
                        {
							// When the attack sequence ends, the stay sequence is played in stop
							// mode, leaving the wraith on its rest pose.
							ani.Play("s", SpriteAnimation.PlayMode.stop);

						}
						break;
					}
				}
			};

			ani.delegateSequenceSpecify = delegate (string name, int indexIn)
			{
				if (name != null)
				{
                    switch(name) {
                    case "a":
                        {
							// Damage lands only when the attack reaches frame index 3, not at its
							// start; damage is negated and cast to int before ZombieAttack.
							if (indexIn ==3)
							{
								ShowCornerEffect();
								RuntimeProfile.ZombieAttack((int) -damage, transform.position, "a", this);
							}
						}
						break;
					}
				}
			};
		}
	}
	public override void setThrowPositionAndOriginalWidth() {
		throwPositionX = 0;
		throwPositionY = 0;
		footPositionX = 330;
		footPositionY = 544;
		originalWidth = 746;
		originalHeight = 675;

	}
	public override void setPreScales() {
		preScale = 0.57f;
		subPreScale = 1.0f / preScale;
	}

	public override void setInnerNormalScale() {
		innerScale = 1.5f;
		// Uses preScale, so setPreScales must run first; with 0.57 this gives 1.5 × 0.57 = 0.855,
		// while subPreScale is 1 / 0.57 ≈ 1.754.
		perMultiInnerScale = innerScale * preScale;
	}
}
