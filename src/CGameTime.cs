using UnityEngine;

public class CGameTime : MonoBehaviour {
	private float time = 1f;
	// Use for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}

	void OnGUI()
	{
		time = GUILayout.HorizontalSlider (time, 0.1f, 2f, GUILayout.Width(300));
		Time.timeScale = time;

	}
		
}
