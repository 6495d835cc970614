/*
 * Registers husk2 walk and attack sequences of six frames each and a one-frame stop sequence in
 * actions by action name.
 */
using UnityEngine;
public class Husk2Border : AbsObjectBorder {
	public Husk2Border() {

	}
	public override void init() {

		initWalkBorder();
		initAttackBorder();
		initStopBorder();
	}

	public void initWalkBorder() {
		Borders walk = new Borders();
		addToBorder(walk, "husk2_w_", 0, ".png", 6);
		actions.Add(Constant.ActionName(Constant.IAWalk), walk);
	}

	public void initAttackBorder() {
		Borders attack = new Borders();
		addToBorder(attack, "husk2_a_", 0, ".png", 6);

		actions.Add(Constant.ActionName(Constant.IAAttack), attack);
	}

	public void initStopBorder() {
		Borders stop = new Borders();
		// The stop pose is the first hurt image.
		addToBorder(stop, "husk2_hurt_0.png");


		actions.Add(Constant.ActionName(Constant.IAStop), stop);
	}





}
