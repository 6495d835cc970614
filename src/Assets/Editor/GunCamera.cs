/*
 * Fixes the camera's aspect at 2 and sizes its viewport rect from the current screen size, redoing
 * this only when the screen size changes between calls from Start and OnGUI.
 */
using UnityEngine;

public class GunCamera : MonoBehaviour {

    private int origWidth;
    private int origHeight;
    private float _aspect = 2f;
	void Awake ()
	{
	}

    void Start()
    {
		Set();
    }

    void Set()
	{
		// origWidth and origHeight start at 0, so the first call always recomputes; later calls
		// skip the work until the screen size changes.
		if (Screen.width != origWidth || Screen.height != origHeight)
		{
			camera.aspect = _aspect;

			float ScreenAspect = Screen.width/(1.0f*Screen.height);
			float x=200, y=200;
			if ((ScreenAspect-_aspect)>=0)
			{
				x = Screen.width;
				y = x/_aspect;
			}
			else
			{
				y = Screen.height;
				x = _aspect*y;
			}

			float left   = (Screen.width - x) / (1.0f*Screen.width);
			float bottom = 1.0f - y / (1.0f*Screen.height);
			float width  = 1.0f;
			float height = 1.0f;

			camera.rect = new Rect(left, 0, width-left, height-bottom);

			origWidth = Screen.width;
			origHeight = Screen.height;
		}
	}
    void OnGUI() {
        Set();
    }
}
