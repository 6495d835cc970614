/*
 * Describes one asset bundle, its WWW handle and a user count whose every change is reported to an
 * optional listener.
 */
using UnityEngine;

public class BundleItem
{
	public CBundleType type;
	public string path;
	public string name;
	public WWW bundle;
	public string[] allContains;

	private int _semaphore = 0;
	public ListenSemaphore action;
	public BundleItem (CBundleType type , string path , string name , string[] allContain)
	{
		this.type = type;
		this.path = path;
		this.name = name;
		this.allContains = allContain;
	}
	
	public int semaphore
	{
		get{
			return _semaphore;
		}
		set
		{
			// The listener receives the old and new values before the store, even when the two are
			// equal.
			if(action != null)
			{
				action.Invoke(_semaphore , value);
			}
			_semaphore = value;
		}
	}

}
