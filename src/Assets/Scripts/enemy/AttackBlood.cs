using UnityEngine;

// Pooled ("attackblood"): a splash of blood on the screen where the player was hit, given back to the pool after a moment.
public class AttackBlood : MonoBehaviour
{
	public float timeToLive = 0.5f;
	private float time;

	public void Show()
	{
		gameObject.SetActive(true);
		Vector3 position = InGameRoot.instance.bgCamera.RandomPosition();
		position.z = -704f; // over the scene, as GrenadeScreen's sprites
		transform.position = position;
		time = 0;
	}

	void Update()
	{
		time += Time.deltaTime;
		// Uses >=, so a timeToLive of zero or less frees the splash on its first Update.
		if (time >= timeToLive)
		{
			Pool.INSTANCE.Free(gameObject);
		}
	}
}
