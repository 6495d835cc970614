/*
 * Runs the ItemController components gathered in Awake as a staggered burst. Emit starts each item
 * with a delay and a start size that grow with its array index, and Hide deactivates them all.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour
{
	private ItemController[] controllers;
	
	public float interval;
	public float duration;
	public float startSize;
	public float endSize;
	public float startAlpha;
	public float endAlpha;
	public float startSizeAdd;
	
	void Awake ()
	{
		var components = Helper.GetComponents (gameObject, typeof(ItemController));
		int length = components.Length;
		
		controllers = new ItemController[length];
		
		for (int i = 0; i < length; i++) {
			controllers [i] = (ItemController)(components [i]);
		}		
	}
	
	public int length {
		get {
			return controllers.Length;	
		}
	}
	
	public void ArrayProcess (DoProcess process)
	{
		int length = controllers.Length;
		for (int i = 0; i < length; i++) {
			process (controllers [i], i);
		}
	}
	   
	public void Emit (System.Action endLis, float stopIndex)
	{
		ArrayProcess ((ItemController controller, int index) => {
			// With interval 0.1 and startSizeAdd 0.2, index 3 starts after 0.3 seconds at
			// startSize + 0.6. Only the item whose index equals stopIndex plays the end animation
			// and fires endLis.
			controller.Show (interval * index, duration, startSize + index * startSizeAdd, endSize, startAlpha, endAlpha, index == stopIndex, endLis);
		});
	}
	
	public void Hide ()
	{
		ArrayProcess ((ItemController controller, int index) => {
			controller.Dismiss ();
		});
	}
	
	
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
}
