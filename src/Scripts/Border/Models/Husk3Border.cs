/*
 * Builds the husk3 walk, attack and stop sequences and stores them in actions by action name.
 */
using UnityEngine;

public class Husk3Border : AbsObjectBorder {
	public Husk3Border() {

	}
	public override void init() {

		initWalkBorder();
		initAttackBorder();
		initStopBorder();
	}

	public void initWalkBorder() {
		Borders walk = new Borders();
		addToBorder(walk, "husk3_w_", 0, ".png", 5);
		// Frames 3, 2 and 1 are appended in that order after the ranged frames, so one loop runs
		// forward and then back toward frame 0.
		addToBorder(walk, "husk3_w_3.png");
		addToBorder(walk, "husk3_w_2.png");
		addToBorder(walk, "husk3_w_1.png");
		actions.Add(Constant.ActionName(Constant.IAWalk), walk);
	}

	public void initAttackBorder() {
		Borders attack = new Borders();
		// Attack reuses the walk images rather than an "a" series.
		addToBorder(attack, "husk3_w_", 0, ".png", 5);

		actions.Add(Constant.ActionName(Constant.IAAttack), attack);
	}

	public void initStopBorder() {
		Borders stop = new Borders();
		addToBorder(stop, "husk3_a_4.png");
	
		actions.Add(Constant.ActionName(Constant.IAStop), stop);
	}

}
