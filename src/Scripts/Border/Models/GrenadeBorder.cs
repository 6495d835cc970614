/*
 * Defines one run sequence of five "enemy_grenade_" frames, stored under the run action name.
 */
using UnityEngine;
public class GrenadeBorder : AbsObjectBorder {
	public GrenadeBorder() : base() {

	}
	public override void init() {

		initRunBorder();
	}

	public void initRunBorder() {
		Borders run = new Borders();
		addToBorder(run, "enemy_grenade_", 0, ".png", 5);
		actions.Add(Constant.ActionName(Constant.IARun), run);
	}
}
