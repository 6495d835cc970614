/*
 * Builds the husk1 walk, attack, stop and throw sequences, each keyed in actions by its action
 * name.
 */
using UnityEngine;
public class Husk1Border : AbsObjectBorder {
	public Husk1Border() :base(){

	}
	public override void init() {
		
		initWalkBorder();
		initAttackBorder();
		initStopBorder();
		initThrowBorder();

	}
	public void initWalkBorder() {
		Borders walk = new Borders();
		addToBorder(walk,"husk1_w_",0,".png",7);
		actions.Add(Constant.ActionName(Constant.IAWalk), walk);
	}

	public void initAttackBorder() {
		Borders attack = new Borders();
		addToBorder(attack, "husk1_a_", 0, ".png", 6);
		actions.Add(Constant.ActionName(Constant.IAAttack), attack);
	}
		
	public void initStopBorder() {
		Borders stop = new Borders();
		// Stop uses a "b" image that no other sequence here uses.
		addToBorder(stop,"husk1_b_0.png");

		actions.Add(Constant.ActionName(Constant.IAStop), stop);
	}
	public void initThrowBorder() {
		Borders t = new Borders();
		addToBorder(t, "husk1_t_", 0, ".png", 6);
		// After the six throw frames, the first throw frame is appended once more, so the throw
		// sequence ends back on its opening pose.
		addToBorder(t, "husk1_t_0.png");
		actions.Add(Constant.ActionName(Constant.IAThrow), t);
	}

}
