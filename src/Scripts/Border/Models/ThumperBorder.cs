/*
 * Registers thumper walk and attack sequences of six frames, a three-frame hurt sequence and a
 * one-frame stop sequence in actions by action name.
 */
using UnityEngine;


public class ThumperBorder : AbsObjectBorder {
	public ThumperBorder() {

	}
	public override void init() {

		initWalkBorder();
		initAttackBorder();
		initHurtBorder();
		initStopBorder();
	}

	public void initWalkBorder() {
		Borders walk = new Borders();
		addToBorder(walk, "thumper_w_", 0, ".png", 6);
		actions.Add(Constant.ActionName(Constant.IAWalk), walk);
	}

	public void initAttackBorder() {
		Borders attack = new Borders();
		addToBorder(attack, "thumper_a_", 0, ".png", 6);
		

		actions.Add(Constant.ActionName(Constant.IAAttack), attack);
	}

	public void initHurtBorder() {
		Borders hurt = new Borders();
		addToBorder(hurt, "thumper_hurt_", 0, ".png", 3);
		actions.Add(Constant.ActionName(Constant.IAHurt), hurt);
	}

	public void initStopBorder() {
		Borders stop = new Borders();
		// Stop is the first frame of the hurt series, so the rest pose matches the start of the
		// hurt sequence.
		addToBorder(stop, "thumper_hurt_0.png");
		actions.Add(Constant.ActionName(Constant.IAStop), stop);
	}





}
