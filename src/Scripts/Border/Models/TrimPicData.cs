using UnityEngine;

/// <summary>
/// sourceHeight / scale gives the height used to flip point Y in addToBorder.
/// </summary>
[System.Serializable]
public class TrimPicData {
	//	IN 表示InsigName
	public string name;
	//	X 表示x
	public int trimLeft;
	//	Y 表示y
	public int trimTop;
	//	W 表示w
	public int trimWidth;
	//	H 表示h
	public int trimHeight;
	//	AW 表示原图w  originWidth
	public int sourceWith;
	//	AH表示原图h    originHeight
	public int sourceHeight;
	//	S 表示缩放比例系数
	public float scale;
}
