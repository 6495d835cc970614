/*
 * A pooled projectile. Show places it at the start point and aims it toward the target at 3 units
 * per second with a random spin. Update moves it under gravity and hands it back to Pool after two
 * seconds.
 */
using UnityEngine;

public class bullet : MonoBehaviour
{
	private Vector3 speed;
	private Vector3 axis;
	private float gravity;
	private Vector3 rotationSpeed;
	private float time;
	
	public Transform rotationPoint;
	
	void Awake ()
	{
		speed = new Vector3 ();
		axis = new Vector3 ();
		rotationSpeed = new Vector3 ();
		gravity = -2;
		time = Time.time;
	}
	// Use this for initialization
	void Start ()
	{
		
	}
	
	public void Show (Transform start, Transform to)
	{
		gameObject.SetActive (true);
		
		transform.position = start.transform.position;
		transform.rotation = Quaternion.identity;
		
		Vector3 p = to.position - start.position;
		speed = p;
		speed.Normalize ();
		speed *= 3.0f;
		
		time = 0;
		
		// Each axis gets a whole-number rate from -30 to 29 degrees, applied once per frame in
		// Update.
		rotationSpeed = Vector3.up * Random.Range (-30, 30) +
			Vector3.right * Random.Range (-30, 30);
	}
	
	// Update is called once per frame
	void Update ()
	{	
		transform.Rotate (rotationSpeed);
		
		transform.position += speed * Time.deltaTime;
			
		speed.y += gravity * Time.deltaTime;
			
		time += Time.deltaTime;
		
		if (time > 2) {
			gameObject.SetActive (false);
			
			Pool.INSTANCE.Free (gameObject);
		}	
	}
}
