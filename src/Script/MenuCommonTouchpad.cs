/*
 * Relays the drag, click and double-click messages this component receives to whichever public
 * delegates are assigned; an unassigned delegate turns the message into a no-op.
 */
using UnityEngine;

public class MenuCommonTouchpad : MonoBehaviour {
	
	public delegate void DragDelegate(Vector2 delta);
	
	public DragDelegate dragDelegate;
	public System.Action clickDelegate;
	public System.Action doubleClickDelegate;
	
	private void OnDrag(Vector2 delta){
		if (dragDelegate != null) {
			dragDelegate (delta);
		}
	}
	
	private void OnClick(){
		if (clickDelegate != null) {
			clickDelegate ();
		}
	}
	
	private void OnDoubleClick(){
		if (doubleClickDelegate != null) {
			doubleClickDelegate ();
		}
	}
	
	
}
