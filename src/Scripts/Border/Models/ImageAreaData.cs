/*
 * Converts deserialised short-keyed JSON into head, body and shield lists of point ids, plus a
 * lookup of points by id. AbsObjectBorder.addTo uses that lookup to resolve each id to
 * coordinates.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ImageAreaData {
    public string name;
    public int[] head;
    public int[] body;
    public int[] shield;
    public Dictionary<int, Point> pointHash;
    public ImageAreaData() {
        pointHash = new Dictionary<int, Point>();
    }

	public void fromJson(ImageAreaDataJson json) {
		
		name = json.IN;
		
		// Each part array keeps the JSON order of its Index entries, and that order is the order
		// in which points are later added.
		int L = json.S.P.Length;
		shield = new int[L];
		
		for (int i = 0; i < L; i++) {
			shield[i] = json.S.P[i].PI;
			
		}
		
		L = json.H.P.Length;
		head = new int[L];
		
		for (int i = 0; i < L; i++) {
			head[i] = json.H.P[i].PI;
			
			}
		
		L = json.B.P.Length;
		body = new int[L];
		
		for (int i = 0; i < L; i++) {
			body[i] = json.B.P[i].PI;
			
			}
		
		L = json.AP.Length;
		
		for (int i = 0; i < L; i++) {
			// Keys by point id. Two points in AP that share a PI make Dictionary.Add throw
			// ArgumentException. The Point references themselves are stored.
			pointHash.Add(json.AP[i].PI, json.AP[i]);
			}
	}
}


//IN 表示InsigName
//P 表示某个部分的所有的点的的数据
//PI 表示point 的id (Human noticable ID)
//AP 表示所有点的列表

[System.Serializable]
public class ImageAreaDataJson {
	public string IN;
	public AreaData S;
	public AreaData B;
	public AreaData H;
	public Point[] AP;

}

[System.Serializable]
public class AreaData {
	public Index[] P;

}

[System.Serializable]
public class Index {
	public int PI;
}
[System.Serializable]
public class Point {
	public int PI;
	public int X;
	public int Y;
}
