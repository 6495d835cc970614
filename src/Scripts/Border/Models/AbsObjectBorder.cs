/*
 * Holds per-action collision outlines for an animated object, keyed by action name. Subclasses
 * fill actions inside init, which the base constructor calls. Each addToBorder call looks up an
 * image's area data and trim data in FileReader, builds one SingleBorder for that frame and
 * appends it to a Borders list. The addToBorders overloads build the same kind of outline from raw
 * point arrays and clip offsets instead.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class AbsObjectBorder {
	public Dictionary<string,Borders> actions;
	public abstract void init();
	/// <summary>
	/// The dictionary must exist before init runs, because init adds to it. The subclass
	/// constructor body has not run yet when init is called.
	/// </summary>
	public AbsObjectBorder() {
		actions = new Dictionary<string, Borders>();
		init();
	}
	/// <summary>
	/// Maps the numeric action through Constant.ActionName. A name that init never added makes the
	/// dictionary indexer throw KeyNotFoundException.
	/// </summary>
	public Borders getBorders(int action) {
		return actions[Constant.ActionName(action)];
	}
	public Borders getBorders(string action) {
		return actions[action];
	}
	/// <summary>
	/// Builds names as start + index + postFix for num consecutive indices and appends one border
	/// per name, in order. For example, start "wraith_w_", startIndex 0 and num 8 give
	/// wraith_w_0.png through wraith_w_7.png.
	/// </summary>
	public void addToBorder(Borders borders,string start,int startIndex,string postFix,int num) {
		for(int i = startIndex ; i < (startIndex + num); i ++) {
			addToBorder(borders, start + i + postFix);
		}

	}
	public void addToBorder(Borders borders,string imageName) {

		ImageAreaData datao = null;
		if (FileReader.stringImageAreaData.ContainsKey(imageName)) {
			datao = FileReader.stringImageAreaData[imageName];

		}
		SingleBorder b = null;
		TrimPicData picData = null;
		if (FileReader.stringTrimPicData.ContainsKey(imageName)) {
			picData = FileReader.stringTrimPicData[imageName];
		} else {
			Debug.LogError("no contain " + imageName);
		}
		if (picData == null) {
			Debug.LogError("error>> " + imageName);
		}
		if (datao == null) {
			Debug.LogError("error1>> " + imageName);
		}
		// Source height divided by scale is the height that addTo mirrors Y against. For example,
		// sourceHeight 200 and scale 2 give 100.
		float height = picData.sourceHeight / picData.scale;
		// Picks the fullest shape the data supports: all three parts, then head and body, then
		// body alone. Any other combination adds nothing and logs.
		if (datao.head != null && datao.body != null && datao.shield != null) {
			



		    b = new SingleBorder(SingleBorder.BORD_HEAD_BODY_SHIELD,imageName);
			addTo(b.head, datao.head, datao.pointHash, height);
			addTo(b.body, datao.body, datao.pointHash, height);
			addTo(b.shield, datao.shield, datao.pointHash, height);

		}else if (datao.head != null && datao.body != null) {
			b = new SingleBorder(SingleBorder.BORD_HEAD_BODY,imageName);
			addTo(b.head, datao.head, datao.pointHash, height);
			addTo(b.body, datao.body, datao.pointHash, height);
		}else if (datao.body != null) {
			b = new SingleBorder(SingleBorder.BORD_BODY,imageName);
			addTo(b.body, datao.body, datao.pointHash, height);;
		}
		if(b != null) {
			borders.addBorder(b);
		}else {
			Debug.LogError("NULL");
		}

	}

	/// <summary>
	/// Resolves each point id through pointHash in index order and adds (X, height - Y). With
	/// height 100, a point at Y 30 is added at 70. An id missing from pointHash throws.
	/// </summary>
	public void addTo(FPath path,  int[] index, Dictionary<int,Point> pointHash,float height) {
		int L = index.Length;
		for(int i = 0 ; i < L ;i ++) {
			Point p = pointHash[index[i]];
			path.Add(p.X, height - p.Y);
		}
	}

	public void addToBorders(Borders borders, int [][] points,int[] headIndexs,int[] bodyIndex,int originalHeight,int clipLeft,int clipTop) {
		int[][] pointsIn = points;
		int[] headIndexsIn = headIndexs;
		int[] bodyIndexin = bodyIndex;
		SingleBorder b = new SingleBorder(SingleBorder.BORD_HEAD_BODY, "Fuck");
		int L = headIndexsIn.Length;
		for (int i = 0; i < L; i++) {
			int index = headIndexsIn[i];
			// Shifts by the clip offset and flips Y against originalHeight. For example, clipLeft
			// 10, clipTop 5, point (3,4) and originalHeight 100 give (13, 91).
			b.head.Add(clipLeft + pointsIn[index][0], originalHeight - (clipTop+ pointsIn[index][1]));
		}
		L = bodyIndexin.Length;
		for (int i = 0; i < L; i++) {
			int index = bodyIndexin[i];
			b.body.Add(clipLeft + pointsIn[index][0], originalHeight - (clipTop + pointsIn[index][1]));
		}
		borders.addBorder(b);
	}

	public void addToBorders(Borders borders,int [][] points,int[] headIndexs,int[] bodyIndex,int[] shieldIndex,int originalHeight,int clipLeft, int clipTop) {
		SingleBorder b = new SingleBorder(SingleBorder.BORD_HEAD_BODY_SHIELD, "Fuck");
		int L = headIndexs.Length;
		for (int i = 0; i < L; i++) {
			int index = headIndexs[i];
			
			b.head.Add(clipLeft+points[index][0],originalHeight - (clipTop + points[index][1]));
		}
		 L = bodyIndex.Length;
		for (int i = 0; i < L; i++) {
			int index = bodyIndex[i];
			b.body.Add(clipLeft + points[index][0], originalHeight - (clipTop + points[index][1]));
		}
		L = shieldIndex.Length;
		for (int i = 0; i < L; i++) {
			int index = shieldIndex[i];
			b.shield.Add(clipLeft + points[index][0], originalHeight - (clipTop + points[index][1]));
		}
		borders.addBorder(b);
	}

	public void addToSimpleBorders(Borders borders,int[][] points,int[] bodyIndex,int originalHeight,int clipLeft,int clipTop) {
		SingleBorder b = new SingleBorder(SingleBorder.BORD_BODY, "Fuck");
		int L = bodyIndex.Length;
		for (int i = 0; i < L; i++) {
			int index = bodyIndex[i];
			b.body.Add(clipLeft + points[index][0], originalHeight - (clipTop + points[index][1]));
		}
		borders.addBorder(b);
	}

}
