using UnityEngine;

// A rectangle drawn as a coloured quad; Part is the visible fraction of it (a blood bar's fill).
[RequireComponent(typeof(RectMesh))]
public class RGBARectangle : Rectangle {

	private RectMesh _meshWrapper;

	public RectMesh meshWrapper {
		get {
			if (_meshWrapper == null) {
				_meshWrapper = GetComponent<RectMesh>();
			}
			return _meshWrapper;
		}
	}

	public Rect Part {
		set {
			meshWrapper.part = value;
			meshWrapper.Set(size, center);
		}
	}
}
