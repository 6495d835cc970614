/*
 * Refreshes panel widgets when drag items are dropped in or removed, and after a drop turns the
 * top bar off and on again during the next Update.
 */
using UnityEngine;

public class TopbarAdditionPanel : MonoBehaviour {
	public UIPanel panel ;
	
	private bool isChange = false ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Deferring the toggle to Update runs it once per frame even if several items are accepted
		// in the same frame.
		if(isChange)
		{
			isChange = false ;
			
			SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.gameObject.SetActive(false);
			SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.gameObject.SetActive(true);
		}	
	}
	
	public void AcceptNode(CDragItem obj)
	{
		isChange = true ;
		UIWidget[] widgets = Helper.GetComponents<UIWidget>( obj.transform.parent.gameObject) ;
		
		for(int i=0;i<widgets.Length;i++)
		{
			widgets[i].ParentHasChanged();
		}
		
		panel.Refresh() ;
	}
	
	public void RemoveNode(CDragItem obj)
	{
		UIWidget[] widgets = Helper.GetComponents<UIWidget>( obj.transform.parent.gameObject) ;
		
		for(int i=0;i<widgets.Length;i++)
		{
			widgets[i].MarkAsChanged() ;
			widgets[i].ParentHasChanged();
		}
		
		panel.Refresh() ;
	}
}
