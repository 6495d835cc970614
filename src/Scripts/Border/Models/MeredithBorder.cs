/*
 * Builds meredith's call, walk, attack, second-attack and stop sequences, each stored in actions
 * under its action name.
 */
using UnityEngine;
public class MeredithBorder : AbsObjectBorder {
	public MeredithBorder() {

	}
	public override void init() {

		initCallBorder();
		initWalkBorder();
		initAttackBorder();
		initAttack1Border();
		initStopBorder();
	}

	public void initCallBorder() {
		Borders call = new Borders();

		// Call, attack and second attack each take the same six "meredith_a_" frames, but each
		// gets its own Borders object, so changing one list leaves the others as they are.
		addToBorder(call, "meredith_a_", 0, ".png", 6);
		actions.Add(Constant.ActionName(Constant.IACall), call);
	}
	public void initWalkBorder() {
		Borders walk = new Borders();
		addToBorder(walk , "meredith_w_", 0, ".png", 8);
		actions.Add(Constant.ActionName(Constant.IAWalk), walk);
	}

	public void initAttackBorder() {
		Borders attack = new Borders();
		addToBorder(attack, "meredith_a_", 0, ".png", 6);
		actions.Add(Constant.ActionName(Constant.IAAttack), attack);
	}
	public void initAttack1Border() {
		Borders attack = new Borders();
		addToBorder(attack, "meredith_a_", 0, ".png", 6);
		actions.Add(Constant.ActionName(Constant.IAAttack1), attack);
	}

	public void initStopBorder() {
		Borders stop = new Borders();
		// Stop is the first hurt image.
		addToBorder(stop, "meredith_hurt_0.png");


		actions.Add(Constant.ActionName(Constant.IAStop), stop);
	}
}
