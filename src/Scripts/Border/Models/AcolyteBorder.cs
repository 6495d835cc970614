/*
 * Builds the acolyte's per-action frame sequences: init creates walk, attack, call and stop
 * sequences and stores each in the inherited actions map under its Constant.ActionName key.
 */
using UnityEngine;
public class AcolyteBorder : AbsObjectBorder {
	public AcolyteBorder() {

	}
	public override void init() {
		
		initWalkBorder();
		initAttackBorder();
		initCallBorder();
		initStopBorder();
	}
	public void initWalkBorder() {
		Borders walk = new Borders();
		addToBorder(walk , "acolyte_w_", 0, ".png", 8);
		actions.Add(Constant.ActionName(Constant.IAWalk), walk);
	}
	public void initAttackBorder() {
		Borders attack = new Borders();
		addToBorder(attack, "acolyte_a_", 0, ".png", 6);
		actions.Add(Constant.ActionName(Constant.IAAttack), attack);
	}
	public void initAttack1Border() {
		Borders attack = new Borders();
		addToBorder(attack, "acolyte_a1_", 0, ".png", 6);
		actions.Add(Constant.ActionName(Constant.IAAttack1), attack);
	}

	public void initCallBorder() {
		Borders call = new Borders();
		// Call uses the same six "acolyte_a_" frames as attack, but in a separate Borders object,
		// so the two actions look alike.
		addToBorder(call, "acolyte_a_", 0, ".png", 6);
		actions.Add(Constant.ActionName(Constant.IACall), call);
	}
	public void initHurtBorder() {
		Borders hurt = new Borders();
		addToBorder(hurt, "acolyte_hurt_", 0, ".png", 3);
		actions.Add(Constant.ActionName(Constant.IAHurt), hurt);
	}
	public void initStopBorder() {
		Borders stop = new Borders();
		// Stop holds a single frame, the first attack image.
		addToBorder(stop, "acolyte_a_0.png");
		actions.Add(Constant.ActionName(Constant.IAStop), stop);
	}





}
