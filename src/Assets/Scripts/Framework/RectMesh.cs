/*
 * Set rebuilds all of the geometry, the UVs and the colours from its arguments, part and the
 * stored colour, so a new part shows only after the next Set, while the Color setter just
 * recolours the four vertices already there.
 */
using UnityEngine;

// The quad of a sprite or coloured rectangle, built on the MeshFilter: width x height around (centerX, centerY).
[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class RectMesh : MonoBehaviour {

	public float width;
	public float height;
	public float centerX;
	public float centerY;
	/// <summary>
	/// The fraction of the quad that is drawn, in 0-1 of width and height; it also gives the UVs,
	/// so the same fraction of the texture shows.
	/// </summary>
	public Rect part = new Rect(0, 0, 1, 1);
	private Color color = Color.white;

	public Mesh mesh {
		get {
			// MeshFilter.mesh gives this object its own mesh instance, so edits don't reach other
			// objects that share the asset.
			return GetComponent<MeshFilter>().mesh;
		}
	}

	public Color Color {
		set {
			color = value;
			// Needs the four vertices Set builds; the colour is also kept for the next Set.
			mesh.colors = new Color[] { value, value, value, value };
		}
	}

	public void Set(Vector2 size, Vector2 center) {
		width = size.x;
		height = size.y;
		centerX = center.x;
		centerY = center.y;
		// Example: size 100x50 at centre (0,0) with part (0,0,0.5,1) spans x -50 to 0 and y -25 to
		// 25, with UV x 0 to 0.5.
		float left = centerX - width / 2;
		float bottom = centerY - height / 2;
		Mesh m = mesh;
		m.vertices = new Vector3[] {
			new Vector3(left + width * part.xMin, bottom + height * part.yMin, 0),
			new Vector3(left + width * part.xMin, bottom + height * part.yMax, 0),
			new Vector3(left + width * part.xMax, bottom + height * part.yMin, 0),
			new Vector3(left + width * part.xMax, bottom + height * part.yMax, 0)
		};
		m.uv = new Vector2[] { new Vector2(part.xMin, part.yMin), new Vector2(part.xMin, part.yMax), new Vector2(part.xMax, part.yMin), new Vector2(part.xMax, part.yMax) };
		m.colors = new Color[] { color, color, color, color };
		m.triangles = new int[] { 0, 1, 2, 2, 1, 3 };
		m.RecalculateBounds();
	}
}
