/*
 * Bullet tracer that moves over timeToLive seconds along a cubic Bezier curve. The curve runs from
 * the gun muzzle to a point on the screen ray through the given position. The tracer fades over
 * the last 30% of its life and then returns to the pool.
 */
using UnityEngine;

public class BulletLine : MonoBehaviour
{
	public Color color;
	public float alpha;
	private float timeToLive;
	private float currentTime;
	public TrailRenderer render;
	private Vector3 p1;
	private Vector3 p2;
	private Vector3 p1out;
	private Vector3 p2in;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	public void Shoot(float timeToLive, Vector3 position)
	{
		this.timeToLive = timeToLive;
		this.currentTime = 0f;
		this.color.a = this.alpha;
		Ray ray = InGameRoot.instance.gunCamera.camera.ScreenPointToRay(position);
		this.p1 = InGameRoot.instance.chooseGun.currentGun.gunFire.transform.position;
		// The end point lies 1000 units along the ray per second of life.
		this.p2 = ray.GetPoint(timeToLive * 1000f);
		// Both control points land on the chord's midpoint, so the path is straight, with eased
		// speed.
		this.p1out = (this.p2 - this.p1) * 0.5f;
		this.p2in = (this.p1 - this.p2) * 0.5f;
	}

	private void Update()
	{
		this.currentTime += Time.deltaTime;
		// lifeLeft runs from 1 to 0; e.g. at 0.15 the alpha is 0.5.
		float lifeLeft = (this.timeToLive - this.currentTime) / this.timeToLive;
		if (lifeLeft < 0.3f)
		{
			this.alpha = lifeLeft / 0.3f;
		}
		else
		{
			this.alpha = 1f;
		}
		this.color.a = this.alpha;
		this.render.material.SetColor("_TintColor", this.color);
		float t = this.currentTime / this.timeToLive;
		float oneMinusT = 1f - t;
		base.transform.position = oneMinusT * oneMinusT * oneMinusT * this.p1 + 3f * oneMinusT * oneMinusT * t * (this.p1 + this.p1out) + 3f * oneMinusT * t * t * (this.p2 + this.p2in) + t * t * t * this.p2;
		if (this.currentTime >= this.timeToLive)
		{
			Pool.INSTANCE.Free(base.gameObject);
		}
	}
}
