using UnityEngine;

// Blood in the corners of the screen for a moment when the player is hit (AbsEnemy.ShowCornerEffect).
public class CornerBlood : MonoBehaviour
{
	public float timeToLive = 0.5f;
	private float time;

	public void Show()
	{
		gameObject.SetActive(true);
		time = 0;
	}

	void Update()
	{
		time += Time.deltaTime;
		if (time >= timeToLive)
		{
			// Only deactivated here, not freed to the pool as AttackBlood is.
			gameObject.SetActive(false);
		}
	}
}
