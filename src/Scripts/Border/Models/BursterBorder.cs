/*
 * Gives the burster a four-frame walk sequence and a one-frame stop sequence, each registered in
 * actions under its action name.
 */
using UnityEngine;
public class BursterBorder : AbsObjectBorder {
	public BursterBorder() {

	}
	public override void init() {

		initWalkBorder();
		initStopBorder();
	}

	public void initWalkBorder() {
		Borders walk = new Borders();
		addToBorder(walk, "burster_w_", 0, ".png", 4);
		actions.Add(Constant.ActionName(Constant.IAWalk), walk);
	}

	public void initStopBorder() {
		Borders stop = new Borders();
		// Stop reuses the first walk frame.
		addToBorder(stop, "burster_w_0.png");
		

		actions.Add(Constant.ActionName(Constant.IAStop), stop);
	}





}
