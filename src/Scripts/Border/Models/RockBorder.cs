/*
 * Defines the thrown rock's six-frame run sequence; BorderManager returns this object for
 * FlyObjectType.ROCK.
 */
using UnityEngine;
public class RockBorder : AbsObjectBorder {
	public RockBorder(){
		
	}
	public override void init() {
		
		initRunBorder();
	}
	
	public void initRunBorder() {
		Borders run = new Borders();
		addToBorder(run, "rock_r_", 0, ".png", 6);
		actions.Add(Constant.ActionName(Constant.IARun), run);
	}
}
