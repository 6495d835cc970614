using System;
using System.Collections.Generic;
using UnityEngine;

// Boss Meredith's long-range shots: each flies from the boss toward the player (z down to 0), then onHit.
public class MeredithLongHit : MonoBehaviour
{
	public float speed = 20f;

	/// <summary>
	/// Parallel to hits: index i in shots always pairs with index i in hits.
	/// </summary>
	private List<Vector3> shots = new List<Vector3>();
	private List<Action> hits = new List<Action>();

	public void Shoot(float x, float y, float z, Action onHit)
	{
		shots.Add(new Vector3(x, y, z));
		hits.Add(onHit);
	}

	void Update()
	{
		if (InGameRoot.instance.levelManager.isPause)
		{
			return;
		}
		// Walk backwards so RemoveAt does not skip the next shot. A callback that calls Shoot
		// appends at the end, so that shot is not advanced until next frame.
		for (int i = shots.Count - 1; i >= 0; i--)
		{
			Vector3 shot = shots[i];
			shot.z -= speed * Time.deltaTime;
			shots[i] = shot;
			if (shot.z <= 0)
			{
				Action onHit = hits[i];
				shots.RemoveAt(i);
				hits.RemoveAt(i);
				onHit();
			}
		}
	}
}
