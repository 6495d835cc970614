using UnityEngine;

// The perspective of one map for ViewCamera: camera point, eye point and scale.
public class MapCameraData {

	public Vector3 camaraPoint;
	public Vector3 eyePoint;
	public float scale;
}
