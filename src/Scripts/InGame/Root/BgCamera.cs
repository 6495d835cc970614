using System;
using UnityEngine;

// The camera looking at the 2000 x 1000 background; the player drags it about (GameTouchManager).
public class BgCamera : MonoBehaviour
{
	// size of the view in background units (the screen ViewCamera works with)
	public float width = 854f;
	public float height = 480f;
	public float beginTime = 1f;

	private Action endAction;
	private float time = -1f;
	private Vector3 startPosition;

	// A random point of the background in view.
	public Vector3 RandomPosition()
	{
		Vector3 position = transform.position;
		position.x += UnityEngine.Random.Range(-width / 2, width / 2);
		position.y += UnityEngine.Random.Range(-height / 2, height / 2);
		return position;
	}

	// The opening pan, from the left edge of the background to its middle, then endAction.
	public void Begin(Action endAction)
	{
		this.endAction = endAction;
		startPosition = transform.localPosition;
		startPosition.x = width / 2 - 1000;
		startPosition.y = 0;
		transform.localPosition = startPosition;
		time = 0;
	}

	void Update()
	{
		if (time < 0)
		{
			return;
		}
		time += Time.deltaTime;
		Vector3 position = startPosition;
		position.x = Mathf.Lerp(startPosition.x, 0, time / beginTime);
		transform.localPosition = position;
		if (time >= beginTime)
		{
			time = -1f;
			endAction();
		}
	}
}
