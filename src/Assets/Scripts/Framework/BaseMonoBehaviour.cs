using UnityEngine;

// Base of the 2D sprite layer's components: the Rectangle on the same object, looked up once.
public class BaseMonoBehaviour : MonoBehaviour {

	private Rectangle _rectangle;

	public Rectangle rectangle {
		get {
			if (_rectangle == null) {
				_rectangle = GetComponent<Rectangle>();
			}
			return _rectangle;
		}
	}
}
