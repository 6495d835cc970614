/*
 * Builds the hellion's walk, attack, stop and second-attack sequences and stores them in actions
 * by action name.
 */
using UnityEngine;
public class HellionBorder : AbsObjectBorder {
	public HellionBorder() {

	}




	public override void init() {
		
		initWalkBorder();
		initAttackBorder();
		initStopBorder();
		initAttack1Border();
	}
	public void initWalkBorder() {
		Borders walk = new Borders();
		addToBorder (walk, "hellion_w_", 0, ".png", 6);
		actions.Add(Constant.ActionName(Constant.IAWalk), walk);
	}





	public void initAttackBorder() {
		Borders attack = new Borders();
		addToBorder(attack, "hellion_a_", 0, ".png", 6);
		actions.Add(Constant.ActionName(Constant.IAAttack), attack);
	}

	public void initStopBorder() {
		Borders stop = new Borders();
		// Stop shows only the first hurt image.
		addToBorder(stop, "hellion_hurt_0.png");



		actions.Add(Constant.ActionName(Constant.IAStop), stop);
	}

	public void initAttack1Border() {
		// The local named stop holds the five "hellion_a1_" frames, which are registered under
		// IAAttack1 rather than IAStop.
		Borders stop = new Borders();
		addToBorder(stop, "hellion_a1_", 0, ".png", 5);
		actions.Add(Constant.ActionName(Constant.IAAttack1), stop);
	}

}
