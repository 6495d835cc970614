/*
 * Registers the goliath's eight-frame walk, five-frame attack and single-frame stop sequences in
 * actions, keyed by Constant.ActionName.
 */
using UnityEngine;
public class GoliathBorder : AbsObjectBorder {
	public GoliathBorder() {

	}
	public override void init() {

		initWalkBorder();
		initAttackBorder();
		initStopBorder();
	}

	public void initWalkBorder() {
		Borders walk = new Borders();
		addToBorder(walk, "goliath_w_", 0, ".png", 8);
		actions.Add(Constant.ActionName(Constant.IAWalk), walk);
	}

	public void initAttackBorder() {
		Borders attack = new Borders();
		addToBorder(attack, "goliath_a_", 0, ".png", 5);
		

		actions.Add(Constant.ActionName(Constant.IAAttack), attack);
	}
	public void initStopBorder() {
		Borders stop = new Borders();
		// The stop pose is the first hurt image, not a walk frame.
		addToBorder(stop, "goliath_hurt_0.png");


		actions.Add(Constant.ActionName(Constant.IAStop), stop);
	}

}
