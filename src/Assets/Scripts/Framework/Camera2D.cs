using UnityEngine;

// The camera of the sprite layer (the "Camera2D" object of the game scene).
public class Camera2D : SingletonMonoBehaviour<Camera2D> {

	void Awake() {
		CheckSingleton();
	}
}
