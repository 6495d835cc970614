/*
 * Runs in-game touch input as four states: none, drag, shoot, and shoot while dragging. Each state
 * records presses and releases as flags from OnTouch and the release callbacks. OnCheckState then
 * reads those flags and asks gameTouchManager to switch state. The finger ids that own dragging
 * and firing are kept in gameTouchManager as moveIndex and fireIndex, and preMoveX/preMoveY hold
 * where a drag began. Leaving a shooting state on a fire release tells the current gun it is no
 * longer shooting.
 */
using UnityEngine;

public abstract class AbsTouchState  
{
		public TouchState enumState;
		public bool isPressFire = false;
		public bool isPressDrag = false;
		public bool isReleaseFire = false;
		public bool isReleaseDrag = false;
        /// <summary>
        /// Clears every flag and the aim's long-shoot mode, so no earlier press or release is
        /// carried over.
        /// </summary>
        public void resetTag()
        {
            this.isPressFire = false;
            this.isPressDrag = false;
            this.isReleaseFire = false;
            this.isReleaseDrag = false;
            SingletonMonoBehaviour<InGameRoot>.instance.aim.isLongShoot = false;
        }
		public abstract void OnTouch (int touchCount, Touch[] touches);

		public abstract void OnFireRelease (Touch t);

		public abstract void OnDragRelease (Touch t);

		public abstract void OnDragMove (Touch t);
		
		public abstract void OnCheckState();
}
//State-DragFire
public class DragFireState : AbsTouchState
{
		public DragFireState ()
		{
				this.enumState = TouchState.STATE_SHOOT_DRAG;
		}
		/// <summary>
		/// A fire release is checked before a drag release, so when both are set the state goes
		/// straight to STATE_NULL. A lone drag release keeps shooting without dragging.
		/// </summary>
		public override void OnCheckState()
		{
				//如果推动的载体已经放开，且当前状态又是推动+开枪，则说明单独开枪。
			if(this.isReleaseFire == true)
			{
					if (this.isReleaseDrag == true) {
							SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.ChangeState(TouchState.STATE_NULL);
						} else {
							SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.ChangeState(TouchState.STATE_DRAG);
						} 
				 
					SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.gunJump.setGunIsntShoot();
			}
			else if(this.isReleaseDrag==true)
			{
				
				SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.ChangeState(TouchState.STATE_SHOOT);
			}
		}
		/// <summary>
		/// Both roles are already taken, so new touches get no role.
		/// </summary>
		public override void OnTouch (int touchCount,Touch[] touches)
		{
						//dragfire的touch都不作理睬
		}

		public override void OnFireRelease (Touch t)
		{
				this.isReleaseFire = true;
		}
	
		public override void OnDragRelease (Touch t)
		{
				this.isReleaseDrag = true;
		}

		public override void OnDragMove (Touch t)
		{
				SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.handleDrag (t);
		}

}
//State- DragState
public class DragState:AbsTouchState
{
		public DragState ()
		{
				this.enumState = TouchState.STATE_DRAG;
		}
		public override void OnTouch (int touchCount,Touch[] touches)
		{
				for (int i=0; i<touchCount; i++) {
						// Any new finger other than the drag finger may become the fire finger; if
						// several begin in the same frame, the last one that qualifies keeps
						// fireIndex.
						if (Input.touches [i].fingerId != SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.moveIndex && Input.touches [i].phase == TouchPhase.Began) {
								// The press counts if the right background is pressed or the
								// tutorial is showing its fire hint.
								bool isPressInTutorialConditon = SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.isPressBgRight;
								
								if(isPressInTutorialConditon == false)
									isPressInTutorialConditon = SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.isTutorialShow(CTutorialHint.PressFire);
								
								if (isPressInTutorialConditon) {
										isPressFire = true;
										SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.fireIndex = Input.touches [i].fingerId;
										SingletonMonoBehaviour<InGameRoot>.instance.aim.isLongShoot = true;
								}   
						}
				}
		}

		public override void OnFireRelease (Touch t)
		{
		}
	
		public override void OnDragRelease (Touch t)
		{
				this.isReleaseDrag = true;
		}

		public override void OnDragMove (Touch t)
		{
				SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.handleDrag (t);
		}
		public override void OnCheckState()
		{
				// With a drag release, a fire press leads to STATE_SHOOT and no press leads to
				// STATE_NULL. A fire press alone adds shooting to the drag.
				if(this.isReleaseDrag==true)
				{
					if(this.isPressFire==true)
					{
							SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.ChangeState(TouchState.STATE_SHOOT);
					}
					else
					{
							SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.ChangeState(TouchState.STATE_NULL);
					}
				}
				else if(this.isPressFire==true)
				{
					SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.ChangeState(TouchState.STATE_SHOOT_DRAG);
				}
		}
}
//State-Null
public class EmptyState:AbsTouchState
{
		public EmptyState ()
		{
				this.enumState = TouchState.STATE_NULL;
		}
		/// <summary>
		/// Drag and fire pressed together go to STATE_SHOOT_DRAG, drag alone to STATE_DRAG and fire
		/// alone to STATE_SHOOT.
		/// </summary>
		public override void OnCheckState()
		{
				if(this.isPressDrag == true)
				{
						if (isPressFire) {
							SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.ChangeState(TouchState.STATE_SHOOT_DRAG);
						} else {
							SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.ChangeState(TouchState.STATE_DRAG);
						}
					
				}
				else if(this.isPressFire == true)
				{                      
						SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.ChangeState(TouchState.STATE_SHOOT);
				}
		}

		public override void OnTouch (int touchCount,Touch[] touches)
		{
				// With one touch, the fire area is tested before the move area, so a point inside
				// both counts as a fire press. Either role starts only in the Began phase.
				if (Input.touchCount == 1)
				{
					Touch t = Input.touches [0];

					if (SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.FireContain (t.position)) {
						if (t.phase == TouchPhase.Began) {
							bool isPressInTutorialConditon = SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.isPressBgRight;
							
							if(isPressInTutorialConditon == false)
								isPressInTutorialConditon = SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.isTutorialShow(CTutorialHint.PressFire);
							
							if (isPressInTutorialConditon) {
								isPressFire = true;
								SingletonMonoBehaviour<InGameRoot>.instance.aim.isLongShoot = true;
								SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.fireIndex = t.fingerId;
							}
						}
					} else if (SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.MoveContain (t.position)) {
						if (t.phase == TouchPhase.Began) {
							bool isPressInTutorialConditon = SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.isPressBgLeft;
							
							if(isPressInTutorialConditon == false)
								isPressInTutorialConditon = SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.isTutorialShow(CTutorialHint.DragLeft);
							
							if (isPressInTutorialConditon) {
								// Records where the drag started and which finger owns it.
								SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.preMoveX = t.position.x;
								SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.preMoveY = t.position.y;
								SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.moveIndex = t.fingerId;
								isPressDrag = true;
							}
						} 
					}
				} else {
					// Otherwise the first two touches are sorted by x. The left one can start a
					// drag and the right one a fire, each only in Began phase and only when that
					// background side is pressed; tutorial hints are not checked here.
					Touch t_left, t_right;
		
					Touch t1 = Input.touches [0];
					Touch t2 = Input.touches [1];
					
		
					if (t1.position.x < t2.position.x) {
						t_left = t1;
						t_right = t2;
					} else {
						t_left = t2;
						t_right = t1;
					}

					if (t_left.phase == TouchPhase.Began && SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.isPressBgLeft) {
						SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.moveIndex = t_left.fingerId;
						
						SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.preMoveX = t_left.position.x;
						SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.preMoveY = t_left.position.y;
						isPressDrag = true;


					}

					if (t_right.phase == TouchPhase.Began && SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.isPressBgRight) {
						SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.fireIndex = t_right.fingerId;
						isPressFire = true;
						SingletonMonoBehaviour<InGameRoot>.instance.aim.isLongShoot = true;
					}
					
				}
		}

		public override void OnFireRelease (Touch t)
		{
		}
	
		public override void OnDragRelease (Touch t)
		{
		}

		public override void OnDragMove (Touch t)
		{
		}
}
//State-Fire
public class FireState:AbsTouchState
{
		public FireState ()
		{
				this.enumState = TouchState.STATE_SHOOT;
		}
	
		public override void OnTouch (int touchCount,Touch[] touches)
		{
                for (int i = 0; i < touchCount; i++)
                {
                    // The first other finger inside the move area becomes the drag finger, in any
                    // touch phase; break stops after one.
                    if (touches[i].fingerId != SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.fireIndex)
                    {
						if(SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.MoveContain(touches[i].position))
						{
							SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.preMoveX = touches[i].position.x;
							SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.preMoveY = touches[i].position.y;
                            SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.moveIndex = touches[i].fingerId;
							isPressDrag = true;
							break;
						}
                    }
                }
		}
	
		public override void OnFireRelease (Touch t)
		{
				this.isReleaseFire = true;
		}
	
		public override void OnDragRelease (Touch t)
		{
		}
	
		public override void OnDragMove (Touch t)
		{
		}
		public override void OnCheckState()
		{
			// As in DragFireState, a fire release is handled first; a drag pressed meanwhile leads
			// to STATE_DRAG instead of STATE_NULL.
			if(this.isReleaseFire ==true)
			{
					if(this.isPressDrag == true)
					{
							SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.ChangeState(TouchState.STATE_DRAG);
					}
					else
					{
							SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.ChangeState(TouchState.STATE_NULL);
					}
				
					SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.gunJump.setGunIsntShoot();
			}
			else if(this.isPressDrag == true)
			{
				SingletonMonoBehaviour<InGameRoot>.instance.gameTouchManager.ChangeState(TouchState.STATE_SHOOT_DRAG);
			}
		}
	
}
