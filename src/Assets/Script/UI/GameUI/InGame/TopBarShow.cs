/*
 * Drives a group of tweens together: Show plays them all forward, Dismiss plays them backward, and
 * each reports completion through one callback attached to a single tween, while ForExitPosition
 * rewinds them without playing.
 */
using UnityEngine;

public class TopBarShow : MonoBehaviour {
	
	public UITweener[] tweens ;
	
	private System.Action showEnd ;
	private System.Action disEnd ;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void ForExitPosition()
    {
        for (int i = 0; i < tweens.Length; i++)
        {
            tweens[i].ResetFactor();
            tweens[i].ResetStart();
        }
    }
	
	public void Show(System.Action tshowEnd)
	{
		showEnd = tshowEnd ;
		int index = 0 ;
		for(int i=0;i<tweens.Length;i++)
		{
			tweens[i].ResetFactor();
			tweens[i].ResetStart();
			tweens[i].onFinished = null ;
			if(tweens[i].gameObject.activeInHierarchy)
			{
				index = i ;
			}
			tweens[i].Play(true);
		}
		
		// Only the last tween whose object is active gets the callback, or the first if none is
		// active, so the callback fires when that one tween finishes.
		tweens[index].onFinished = (UITweener ui)=>
		{
            if (showEnd != null)
            {
                showEnd();
            }
		};
	}
	
	public void Dismiss(System.Action dismissEnd)
	{
		disEnd = dismissEnd ;
		int index = 0 ;
		for(int i=0;i<tweens.Length;i++)
		{
			tweens[i].ResetStart();
			tweens[i].onFinished = null ;
			if(tweens[i].gameObject.activeInHierarchy)
			{
				index = i ;
			}
			tweens[i].Play(false);
		}
		
		tweens[index].onFinished = (UITweener ui)=>{
            if (disEnd != null)
            {
                disEnd();
            }
		};
	}
}
