using UnityEngine;

// One frame of a packed atlas: its size, the source image height, the atlas scale and the materials it draws with
// (0 normal, 1 the glow of the double-image hit effect).
[System.Serializable]
public class TextureRegion {

	public string name;
	public float width;
	public float height;
	public float sourceHeight;
	public float scale = 1;
	public Material[] materials = new Material[0];

	public TextureRegion() {
	}

	// A frame as the TexturePacker data (trimpic/*) describes it.
	public TextureRegion(TrimPicData data, params Material[] materials) {
		name = data.name;
		width = data.trimWidth;
		height = data.trimHeight;
		sourceHeight = data.sourceHeight;
		scale = data.scale;
		this.materials = materials;
	}

	public Material GetMaterial(int index) {
		return index < materials.Length ? materials[index] : null;
	}
}
