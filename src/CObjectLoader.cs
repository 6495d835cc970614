/*
 * Checks loadFinishCheck every frame until it returns true. A coroutine then waits one more frame,
 * runs action and then endLis, and destroys this object. SetUp must run before the first Update,
 * because the check is called unguarded.
 */
using UnityEngine;
using System.Collections;

public class CObjectLoader : MonoBehaviour {
	const int State_WaitBundleLoad = 0;
	const int State_BundleLoading = 1;
	const int State_BundleLoaded = 2;

	int State = 0;
	
	public LoadFinishCheck loadFinishCheck;
	public System.Action action;

	public System.Action endLis;
	bool isLoading;
	void Start()
	{

	}
	
	public void SetUp(LoadFinishCheck finishCheck , System.Action action , System.Action endLis)
	{
		State = State_WaitBundleLoad;
		this.loadFinishCheck = finishCheck;
		this.action = action;
		this.endLis = endLis;
	}
	
	IEnumerator load()
	{
		yield return null;

		action();
		endLis();
		State = State_BundleLoaded;
		Destroy (this.gameObject);
	}

	void Update()
	{
		switch (State) {
		case State_WaitBundleLoad:
			if(loadFinishCheck()){
				StartCoroutine(load());
				State = State_BundleLoading;
			}
			break;
		// This state stops the check from starting the coroutine a second time.
		case State_BundleLoading:
			break; 
		case State_BundleLoaded:
			break;
		default:
			break;
		}
	}
}
