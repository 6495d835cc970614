/*
 * Shows an end-menu object by activating its GameObject.
 */
using UnityEngine;

public class EndMenuObj : MonoBehaviour {

	public void Show() {
		gameObject.SetActive(true);
	}
}
