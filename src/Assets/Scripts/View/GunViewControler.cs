/*
 * Turns this transform by accumulated drag deltas: vertical drag tilts it about X and horizontal
 * drag turns it about Y.
 */
using UnityEngine;

public class GunViewControler : MonoBehaviour {
	
	
	
	Vector3 rotate;
	
	float scaleX;
	float scaleY;
	
	Vector3 rotation;

	// Use this for initialization
	void Start () {
		
		// Both scales need bgCamera's size, and before Start they are zero; for example, a width
		// of 960 gives 30/520, about 0.058 degrees per unit of dx.
		scaleX = 30f / ( 1000 - SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.width/2 );
		scaleY = 30f / ( 500 - SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.height /2);
		
		rotation = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void DoRotate(float dx,float dy){
		rotation.x -= dy * scaleY;
		rotation.y += dx * scaleX;
		
		transform.localRotation = Quaternion.Euler(rotation);
	}
}
