/*
 * Ordered per-frame SingleBorder shapes for one action, read by frame number.
 */
using UnityEngine;
using System.Collections.Generic;
public class Borders {
	public List<SingleBorder> borders;



	public Borders() {
		borders = new List<SingleBorder>();
	}

	public void addBorder(SingleBorder border) {
		borders.Add(border);
	}

	public FPath getBody(int frameIndex) {
		// Only getBody checks the range; it logs index and count, then still indexes, so an
		// out-of-range frame surfaces as the list's ArgumentOutOfRangeException.
		if(frameIndex >= borders.Count) {

			Debug.LogError(frameIndex + "," + borders.Count);
		}
		return borders[frameIndex].body;
	}

	public FPath getHead(int frameIndex) {
		return borders[frameIndex].head;
	}

	public SingleBorder getBorder(int frameIndex) {
		return borders[frameIndex];
	}
	public FPath getShield(int frameIndex) {
		return borders[frameIndex].shield;
	}
}
