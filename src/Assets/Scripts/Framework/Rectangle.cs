using UnityEngine;

// A rectangular area: size and centre in local units; its world bounds follow the transform.
public class Rectangle : BaseMonoBehaviour {

	public Vector2 size;
	public Vector2 center;

	public Vector2 Size {
		get {
			return size;
		}
	}

	public Rect LossyBounds {
		get {
			Vector3 a = transform.TransformPoint(new Vector3(center.x - size.x / 2, center.y - size.y / 2, 0));
			Vector3 b = transform.TransformPoint(new Vector3(center.x + size.x / 2, center.y + size.y / 2, 0));
			return new Rect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
		}
	}
}
