using UnityEngine;

// The sprite layer's sprite (not UnityEngine.Sprite): draws one TextureRegion as a quad, centred on the object or,
// with useFoot, with the foot point (footX from the left, footY from the top) on the object.
public class Sprite : RGBARectangle {

	public TextureRegion imageRegion;
	public float currentRegionScale = 1;
	public bool useFoot;
	public float footX;
	public float footY;
	private int materialIndex;

	public void SetImageRegion(TextureRegion region) {
		SetImageRegion(region, materialIndex);
	}

	public void SetImageRegion(TextureRegion region, int materialIndex) {
		imageRegion = region;
		this.materialIndex = materialIndex;
		Refresh();
	}

	public void Refresh() {
		if (imageRegion == null)
			return;
		size.Set(imageRegion.width / currentRegionScale, imageRegion.height / currentRegionScale);
		if (useFoot)
			center.Set(size.x / 2 - footX, footY - size.y / 2);
		else
			center = Vector2.zero;
		meshWrapper.Set(size, center);
		renderer.sharedMaterial = imageRegion.GetMaterial(materialIndex);
	}

	public void SetColor(float r, float g, float b, float a) {
		meshWrapper.Color = new Color(r, g, b, a);
	}

	public void setVisible(bool visible) {
		renderer.enabled = visible;
	}
}
