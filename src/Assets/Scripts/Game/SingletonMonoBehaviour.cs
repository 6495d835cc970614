/*
 * Keeps one shared instance per subclass: CheckSingleton, called from Awake, registers the first
 * and destroys later duplicate components; instance also finds one in the scene.
 */
using UnityEngine;

public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T instance {
		get {
			if (_instance == null) {
				_instance = (T)FindObjectOfType(typeof(T));
			}
			return _instance;
		}
	}

	protected void CheckSingleton(){
		if (_instance != null && _instance != this) {
			Destroy(this);
			return;
		}
		_instance = this as T;
	}
}
