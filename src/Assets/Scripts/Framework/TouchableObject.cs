using UnityEngine;

// The touch area of a control: the Rectangle on the same object.
public class TouchableObject : BaseMonoBehaviour {

	public bool Contains(Vector3 point) {
		return rectangle.Contains(point);
	}
}
