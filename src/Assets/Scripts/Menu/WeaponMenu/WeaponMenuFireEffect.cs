/*
 * Replays a particle burst: each cycle lasts duration seconds and emits for about interval
 * seconds.
 */
using UnityEngine;

public class WeaponMenuFireEffect : MonoBehaviour
{
	private ParticleSystem ps;
	
	private float timer;
	private float duration;
	private float interval;
	
	public void SetStart(float duration, float interval, float speed, Material mat)
	{
		gameObject.SetActive(true);
		ps = GetComponent<ParticleSystem>();
		if (ps == null)
		{
			gameObject.SetActive(false);
			return;
		}
		
		ps.renderer.material = mat;
		// Starting 0.5 s short of duration fires the first burst 0.5 s in: duration 2 and interval
		// 0.3 fire at 0.5 s, stop near 0.8 s, and repeat every 2 s.
		timer = duration - 0.5f;
		this.duration = duration;
		this.interval = interval;
		ps.startSpeed = speed;
		ps.Stop();
	}
	
	private void Update()
	{
		timer += Time.deltaTime;
		if (timer > duration)
		{
			timer = 0f;
			ps.Play();
		}
		else if (timer > interval && !ps.isStopped)
		{
			ps.Stop();
		}
	}
}
