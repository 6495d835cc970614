/*
 * Gives the gun a recoil kick by pitching it around the local left axis. Shoot adds upward speed.
 * In fixed 0.04 s steps, Update pulls the angle back down and clamps it between minAngle and
 * maxAngle.
 */
using UnityEngine;
public class GunJump : MonoBehaviour {
	
	const int STATE_UP = 0;
	const  int STATE_HOLD_UP = 1;
	const int STATE_DOWN = 2;
	const int STATE_HOLD_DOWN = 3;
	
	public float angle;
	float speed;
	public float maxAngle;
	
	private float k = 0.1f;

	private float lastTime;
	
	private int _state = STATE_HOLD_DOWN;
	
	public float minAngle = -4;
	
	private bool _isGunShoot;

	void Reset(){
		maxAngle  = 6;
		minAngle = -4;
	}
	
	float currentMaxAngle{
		get{
			float frate = GunData.gunFireRate();
			float result = maxAngle * 70 / frate;
			if(result > 10){
				result = 10;
			}
			return result;
		}
	}
	
	void Start () {
		minAngle = -2;
	}
	
	public void Shoot(){
		// While the gun rests clamped at minAngle, Update keeps making speed more negative, so a
		// falling gun is reset to 50 rather than added to.
		if(speed < 0){
			speed = 50;
		}else{
			speed += 35;
		}
	}
	
	int OneValue(float a){
		if(a > 0){
			return 1;
		}else{
			return 0;
		}
	}
	
	void Update(){
		// Runs at most one step per frame, however long the frame.
		if(Time.time - lastTime > 0.04f){
			lastTime = Time.time;
			speed +=	Mathf.Min((minAngle - angle) * 1,-2);
			angle += speed * 0.04f;
			
			if(angle < minAngle){
				angle = minAngle;
			}else if(angle > maxAngle){
				angle = maxAngle;
			}
			
			rotate();
		}
	}
	
	void Dance(){
		
	}
	
	public void setGunIsntShoot(){
		speed = 0;
		_isGunShoot = false;
	}
	
	public void ResetRotate(){
		speed = 0;
		angle = 0;
		lastTime = 0;
		rotate();
	}
	
	private void rotate(){
		transform.localRotation= Quaternion.AngleAxis(angle, Vector3.left);
	}
}
