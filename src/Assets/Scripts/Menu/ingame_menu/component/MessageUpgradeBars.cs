/*
 * Scales each base and upgrade bar so its width is 200 times its fraction plus 0.01, at a fixed
 * height of 5.
 */
using UnityEngine;

public class MessageUpgradeBars : MonoBehaviour {
	
	private const float totalLength = 200;
	private const float barHeight = 5;
	
	public Transform[] baseTrans;
	public Transform[] upgradeTrans;
	
	public void SetProp(float[] baseProp, float[] upgradeProp) {
		// The loop follows baseProp's length, so upgradeProp and both transform arrays need at
		// least as many entries.
		for(int i = 0; i < baseProp.Length; i++) {
			baseTrans[i].localScale = new Vector3(totalLength * baseProp[i] + 0.01f, barHeight, 1);
			upgradeTrans[i].localScale =  new Vector3(totalLength * upgradeProp[i] + 0.01f, barHeight, 1);
		}
	}
}
