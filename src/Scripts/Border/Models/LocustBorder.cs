/*
 * Registers the locust's five-frame walk, four-frame attack and one-frame stop sequences in
 * actions by action name.
 */
using UnityEngine;
public class LocustBorder : AbsObjectBorder {
	public LocustBorder() {

	}
	public override void init() {

		initWalkBorder();
		initAttackBorder();
		initStopBorder();
	}

	public void initWalkBorder() {
		Borders walk = new Borders();
		addToBorder(walk, "locust_w_", 0, ".png", 5);
		actions.Add(Constant.ActionName(Constant.IAWalk), walk);
	}

	public void initAttackBorder() {
		Borders attack = new Borders();
		addToBorder(attack, "locust_a_", 0, ".png", 4);
		

		actions.Add(Constant.ActionName(Constant.IAAttack), attack);
	}

	public void initStopBorder() {
		Borders stop = new Borders();
		// Stop reuses the first walk frame.
		addToBorder(stop, "locust_w_0.png");
		actions.Add(Constant.ActionName(Constant.IAStop), stop);
	}



}
