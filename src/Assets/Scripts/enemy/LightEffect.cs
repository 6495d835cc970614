using UnityEngine;

// Pooled ("lighteffect"): the flash where a shot hits an enemy (when no blood splashes), given back to the pool after a moment.
public class LightEffect : MonoBehaviour
{
	public float timeToLive = 0.3f;
	private float time;

	/// <summary>
	/// Must run before reuse: a time left at or past timeToLive frees the effect on its next frame.
	/// </summary>
	public void InitFirst()
	{
		time = 0;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	void Update()
	{
		time += Time.deltaTime;
		if (time >= timeToLive)
		{
			Pool.INSTANCE.Free(gameObject);
		}
	}
}
