using UnityEngine;

// Pooled ("attackmarkblood"): the mark an enemy's attack leaves, a knife slash or a bat bite, given back to the pool after a moment.
public class AttackMarkBlood : MonoBehaviour
{
	public GameObject knifeMark;
	public GameObject batMark;
	public float timeToLive = 0.5f;
	private float time;

	public void ShowKnifeBlood(Vector3 position)
	{
		Show(position, knifeMark, batMark);
	}

	public void ShowBatBlood(Vector3 position)
	{
		Show(position, batMark, knifeMark);
	}

	void Show(Vector3 position, GameObject mark, GameObject other)
	{
		gameObject.SetActive(true);
		transform.position = position;
		mark.SetActive(true);
		// The other mark is switched off because a pooled object may still show it from a previous
		// use.
		other.SetActive(false);
		time = 0;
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
