using UnityEngine;

public class UniqueKey : MonoBehaviour
{	
	public string key;
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
}
