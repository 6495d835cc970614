using UnityEngine;

// The background of one map (named spaceroad, spaceomega, ...): its two bundle textures, their materials and the regions
// the left and right halves draw.
public class MapBgData : ScriptableObject {

	public string texture1;
	public string texture2;
	public Material mat1;
	public Material mat2;
	public TextureRegion regionLeft;
	public TextureRegion regionRight;
}
