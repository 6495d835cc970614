/*
 * Slides the parent object in from 1500 units left to its origin over 0.4 seconds with a BackOut
 * ease, then activates this object.
 */
using UnityEngine;

public class UnLockMercenaryItem : MonoBehaviour {
	
	private TweenPosition tween = null ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Show()
	{
		// The tween is added only on the first call; later calls just reactivate.
		if(tween == null)
		{
			GameObject obj = transform.parent.gameObject ;
			tween = obj.AddComponent<TweenPosition>();
			tween.from = Vector3.left * 1500 ;
			tween.to = Vector3.zero ;
			tween.duration = 0.4f ;
			tween.method = UITweener.Method.BackOut ;
			tween.Play(true);
		}
		
		gameObject.SetActive(true) ;
	}
}
