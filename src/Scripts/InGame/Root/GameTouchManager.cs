/*
 * Turns pointer input into camera panning and gun firing for the in-game scene. Each LateUpdate,
 * unless the level is paused or resources are not loaded, it reads mouse axes and the Fire1 button
 * in the editor, or touches on other platforms, and then applies damped camera movement. Touches
 * go through the AbsTouchState object chosen by ChangeState, and fireIndex and moveIndex hold the
 * finger ids that state has claimed. Drag deltas add to the target M3Des, UpdateMoveByDamp eases
 * M3Current toward it, and DoDrag clamps each step before turning the gun view and moving the
 * background camera. eatBullet spends clip ammo, limited by lastShootTime and
 * GunData.gunFireRateInGame.
 */
using UnityEngine;

public class GameTouchManager : MonoBehaviour 
{
	/// <summary>
	/// -1 means no finger is claimed for firing; OnCancel puts both indexes back to -1.
	/// </summary>
	private int _fireIndex = -1;
	private int _moveIndex = -1;
	public float preMoveX;
	public float preMoveY;

	public AbsTouchState emptyState;
	public AbsTouchState shootState;
	public AbsTouchState dragState;
	public AbsTouchState shootDragState;

	public AbsTouchState state;
	Rect moveArea;
	Rect fireArea;
	public float HalfWidth;
	public float HalfHeight;
	public Vector3 position = new Vector3();

	private bool _canDrag = true;
	public bool canDrag
	{
		get
		{
			return _canDrag;
		}
		set
		{
			_canDrag = value;
		}
	}

	private bool _canFire = true;
	public bool canFire
	{
		get
		{
			return _canFire;
		}
		set
		{
			_canFire = value;
		}
	}

	/// <summary>
	/// downPercentReal scales the lower vertical camera bound in DoDrag, so at 1.0 the vertical
	/// range is symmetric.
	/// </summary>
	float downPercentReal = 1.0f;
	float dragForce = -2.0f;
	float speedRemain = 0.9f;
	/// <summary>
	/// isDragSmooth picks the drag mode: 2 adds into M3Des for damped movement, 1 adds to moveSpeed
	/// through AddSpeedValue, and 0 moves the camera at once through DoDrag.
	/// </summary>
	int isDragSmooth = 2;

	private Vector2 moveSpeed;
	private Vector2 M3Current;
	private Vector2 M3Des;
	/// <summary>
	/// Interpolation factor passed to Helper.Lerp each frame in UpdateMoveByDamp.
	/// </summary>
	private float M3K = 0.6f;
	private float M3min = 0.4f;
	private float lastShootTime;
	public bool isPressBgLeft;
	public bool isPressBgRight;
	private float keepShootTime;
	private bool isLongShoot;
	private float shootInterval = 1.0f;
	private bool isStart;
	private bool isFinished;
	private float time;
	public void Debug1()
	{
	}
	
	public bool MoveContain(Vector2 p)
	{
		return moveArea.Contains(p);
	}
	
	public bool FireContain(Vector2 p)
	{
		return fireArea.Contains(p);
	}
	
	
	public int moveIndex
	{
		get{return _moveIndex;}
		set
		{
			_moveIndex = value;
		}
	}
	
	public int fireIndex
	{
		get{return _fireIndex;}
		set{_fireIndex = value;}
	}
	
	void Awake()
	{
		// The four state objects are built before ChangeState so that state is never null once
		// Awake has run.
		emptyState = new EmptyState();
		dragState = new DragState();
		shootDragState = new DragFireState();
		shootState = new FireState();
		ChangeState(TouchState.STATE_NULL);
		moveArea = new Rect(0, 0, Screen.width, Screen.height);
		// moveArea covers the whole screen and fireArea the right half; on a 1280x720 screen
		// fireArea starts at x 640 and is 640 wide.
		fireArea = new Rect(Screen.width / 2, 0, Screen.width / 2, Screen.height);
	}
	
	// Use this for initialization
	void  Start () 
	{
		// Camera-local pan limits, 1000 and 500 minus half the bgCamera size; a camera width of
		// 960 gives HalfWidth 520.
		HalfWidth = 1000 - SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.width /2;
		HalfHeight = 500 - SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.height/2;
	}
	public void DoPause()
	{
    	// Without loaded resources there is nothing to stop, so the fire damage calculator is left
    	// alone.
    	if(!GameMockData.isGameResourcesLoaded)
        {
            return;
        }
        SingletonMonoBehaviour<InGameRoot>.instance.fireDamagerCalculater.Stop();
		StopAllCoroutines();
	}
	void LateUpdate()
	{
		if(SingletonMonoBehaviour<InGameRoot>.instance.levelManager.isPause)
		{
			return;
		}
    	if(!GameMockData.isGameResourcesLoaded)
        {
            return;
        }
		// Editor platforms are driven by the mouse, and every other platform by touches.
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
		{
			UpdateInEditor();
		}
		else
		{
			UpdateInAndroid();
		}
		// Runs on every unpaused frame, even with no new input, so the camera keeps easing toward
		// M3Des after a drag ends.
		UpdateMoveByDamp();
	}
	public void OnBgPressLeft()
	{
		isPressBgLeft = true;
	}
	public void OnBgReleaseLeft()
	{
		isPressBgLeft = false;
	}
	public void OnBgPressRight()
	{
		isPressBgRight = true;
	}
	public void OnBgReleaseRight()
	{
		isPressBgRight = false;
	}
	private void UpdateInEditor()
	{
		if(SingletonMonoBehaviour<InGameRoot>.instance.levelManager.isPause)
		{
			return;
		}
		float x = Input.GetAxis("Mouse X");
		float y = Input.GetAxis("Mouse Y");
		// Any mouse motion completes the drag tutorial step.
		if(Mathf.Abs (x)>0 ||Mathf.Abs (y)>0)
		{
			SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.FinishTutorialWithAction(CTutorialHint.DragLeft,SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.DragEndAction);
		}
		
		if(isDragSmooth == 2)
		{
			// With moveSensitivity 0.5 the editor factor is 1 + 2 = 3.
			float absSpeed = 1 + Profile.moveSensitivity * 4;
        	x *= absSpeed;
       		y *= absSpeed;
			M3Des.Set(M3Des.x + x,M3Des.y + y);
		}
		else if(isDragSmooth == 1)
		{
			AddSpeedValue(x,y);
		}
		else if(isDragSmooth == 0)
		{
			float absSpeed = 6 + Profile.moveSensitivity * 4;
        	x *= absSpeed;
       		y *= absSpeed;
			DoDrag(x,y);
		}
		
			if(!canFire)
			return;
		
		// Holding Fire1 shoots only when the gun is not equipping, unequipping, reloading or
		// waiting. Releasing it clears aim.isLongShoot and tells gunJump the gun is not shooting.
		if(Input.GetButton("Fire1"))
	    {
			GunState currentState = SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.state;
			if(currentState != GunState.STATE_EQUIP &&
				currentState != GunState.STATE_UNEQUIP &&
				currentState != GunState.STATE_RELOAD &&
				currentState != GunState.STATE_WAIT_TIME)
			{
				eatBullet();
			}else{
				SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.gunJump.setGunIsntShoot();
			}
	    }
	    else
	    {
			SingletonMonoBehaviour<InGameRoot>.instance.aim.isLongShoot = false;
			SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.gunJump.setGunIsntShoot();
	    }
	
	}
	/// <summary>
	/// 吃子弹
	/// </summary>
	public void eatBullet()
	{
		if(SingletonMonoBehaviour<InGameRoot>.instance.levelManager.isPause)
		{
			return;
		}
    	// Shoots when the clip has bullets or when RuntimeProfile.IsEquip(2) is true, and in that
    	// second case the clip is not decremented.
    	if(GunData.gunClipBullet > 0 || RuntimeProfile.IsEquip(2))
    	{
			SingletonMonoBehaviour<InGameRoot>.instance.aim.isLongShoot = true; 
			
			SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.FinishTutorialWithAction(CTutorialHint.PressFire,SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.FireFinishAction);
			
			// TalosInferno adds inferno damage on every call rather than playing per-shot effects,
			// but the rate check below still restarts its shoot animation.
			if( RuntimeProfile.currentGunID == (int)GunType.TalosInferno)   //Inferno
			{
				SingletonMonoBehaviour<InGameRoot>.instance.fireDamagerCalculater.addInfernoDamage();
			}else if(Time.time - lastShootTime > GunData.gunFireRateInGame() *0.001)
			{
				
				GameAudioAssist.PlayGunShoot();
				
				RuntimeProfile.missionBulletCost++;
				SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.SetPreScale();
				if(!RuntimeProfile.IsEquip(2))
				{
					GunData.gunClipBullet--;
				}
				SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.CheckBuyBulletDamp();
			    SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.RefreshGunBullet();
				SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.StartGunFireParticle();		
			    SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.gunFire.Show(SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.isEvoGun);
				SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.gunSmoke.Show();	
			    SingletonMonoBehaviour<InGameRoot>.instance.shootingGun.fire();
				SingletonMonoBehaviour<InGameRoot>.instance.aim.Shoot();
				SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.gunJump.Shoot();
				
			}
			// lastShootTime is updated only after the shot block, because an earlier update would
			// make the shot block's own rate check fail.
			if(Time.time - lastShootTime > GunData.gunFireRateInGame() *0.001)
			{
				lastShootTime = Time.time;
				SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.ChangeState(GunState.STATE_SHOOT);
				
				SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.animation["shoot"].time = 0;
				
				SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.animation.Play("shoot");
				
				float anmLength = SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.animation["shoot"].length;
				// speedRate is the animation length over the shot interval. A 0.5 s clip with a
				// 250 ms interval gives 2, so the clip plays at double speed and both finish times
				// are now + 0.25. When speedRate is below 1, the clip plays at normal speed and
				// its own end marks shootAnimationFinishTime.
				float speedRate = anmLength/(GunData.gunFireRateInGame() *0.001f);
				SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.shootFinishTime = Time.time + anmLength/speedRate;
				if(speedRate < 1)
				{
					SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.shootAnimationFinishTime = Time.time +anmLength ;
				}else{
					SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.shootAnimationFinishTime = SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.shootFinishTime;
				}
				
				if(speedRate > 1)
				{
					SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.animation["shoot"].speed = speedRate;
				}else{
					SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.animation["shoot"].speed = 1.0f;
				}
			}
	    }
		else
	    {
	      	// With an empty clip, a reload is started through the top bar when reserve bullets
	      	// remain, and the block sound plays either way.
	      	if(GunData.gunBullet >0)
	      	{
		        SingletonMonoBehaviour<InGameRoot>.instance.inGameUI.topbar.OnClickReload();    
		    }
			GameAudioAssist.PlayBlock();
	    }
	}
	 public void OnCancel()
	{
		// Acts only when a state or finger is active, so repeated cancels with no touches change
		// nothing.
		if(state.enumState != TouchState.STATE_NULL || fireIndex != -1 || moveIndex != -1)
		{
			ChangeState(TouchState.STATE_NULL);
			fireIndex = -1;
			moveIndex = -1;
			state.resetTag();
		}
	}
	private void UpdateMoveByDamp()
	{
		// The previous position is kept so DoDrag gets only this frame's eased change, not the
		// whole offset.
		Vector2 C =  M3Current;
		Helper.Lerp(M3Current,M3Des,ref M3Current,M3K,1);
		float x = M3Current.x - C.x;
		float y = M3Current.y - C.y;
		DoDrag(x,y);
	}
	private void UpdateInAndroid()
	{
		// Every frame with touches, the state's tags are reset and its claimed fingers are
		// checked. A fire finger that ends is released, and one that is cancelled cancels
		// everything. A move finger that ends is released, and one that moves passes its move to
		// the state. All touches then go to OnTouch and OnCheckState. With no touches, everything
		// is cancelled.
		int count = Input.touchCount;
		if(state != null && count > 0)
		{
			state.resetTag();
			for(int i = 0; i < count; ++i)
			{
				Touch t = Input.touches[i];
				if(_fireIndex >= 0 && t.fingerId == _fireIndex)
				{
					if(t.phase == TouchPhase.Ended)
					{
						state.OnFireRelease(t);
					}
					else if(t.phase == TouchPhase.Canceled)
					{
						OnCancel();
					}
				}
				else if(moveIndex >=0 && t.fingerId == moveIndex)
				{
					if(t.phase == TouchPhase.Ended)
					{
						state.OnDragRelease(t);
					}
					else if(t.phase == TouchPhase.Moved)
					{
						state.OnDragMove(t);
					}
				}
			}
				state.OnTouch(count, Input.touches);
				state.OnCheckState();
		}
		else
		{
			OnCancel();
		}
		
		if(!canFire)
			return;
		
		GunState currentState = SingletonMonoBehaviour<InGameRoot>.instance.chooseGun.currentGun.state;
		// Fires on every frame the state is shoot or shoot-drag, under the same gun-state filter
		// as the editor, while eatBullet applies the rate limit.
		if( state.enumState == TouchState.STATE_SHOOT ||state.enumState == TouchState.STATE_SHOOT_DRAG)
		{
			if(currentState != GunState.STATE_EQUIP &&
				currentState != GunState.STATE_UNEQUIP &&
				currentState != GunState.STATE_RELOAD &&
				currentState != GunState.STATE_WAIT_TIME)
			{
				eatBullet();
			}
		}
		
	}
	public void ChangeState(TouchState newState)
	{
		// Values outside these four cases leave state unchanged.
		switch(newState)
		{
		case TouchState.STATE_DRAG: 
		{
			state = dragState;
			break;
		}
		case TouchState.STATE_NULL: 
		{
			state = emptyState;
			break;
		}
		case TouchState.STATE_SHOOT: 
		{
			state = shootState;
			break;
		}
		case TouchState.STATE_SHOOT_DRAG: 
		{
			state = shootDragState;
			break;
		}
		}
	}
	public void AddSpeedValue(float dx,float dy)
	{	
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
		{
			// Editor scale is 16 + 10 × sensitivity, and on other platforms it is 2 + 1.4 ×
			// sensitivity, so at sensitivity 1 these are 26 and 3.4.
			float scaleValue = 16 + Profile.moveSensitivity*10;
			moveSpeed.x += dx*scaleValue;
			moveSpeed.y += dy*scaleValue;
		}
		else
		{
			float scaleValue = 2 + Profile.moveSensitivity * 1.4f;
			moveSpeed.x += dx * scaleValue;
			moveSpeed.y += dy * scaleValue;
		}
	}
	public void handleDrag(Touch t)
	{
		SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.FinishTutorialWithAction(CTutorialHint.DragLeft,SingletonMonoBehaviour<InGameRoot>.instance.ingameTutorial.DragEndAction);
		
		// The delta is taken from the last stored touch position, which is replaced by the current
		// one at the end of the call.
		float x1 = t.position.x - preMoveX;
		float y1 = t.position.y - preMoveY;
		
		
		if(isDragSmooth == 2)
		{
			// At sensitivity 1 a 10-pixel finger move adds 7 to M3Des.
			float absSpeed =0.2f + Profile.moveSensitivity*0.5f;
        	x1 *= absSpeed;
       		y1 *= absSpeed;
			M3Des.Set(M3Des.x + x1,M3Des.y + y1);
		}
		else if(isDragSmooth == 1)
		{
			AddSpeedValue(x1,y1);
		}
		else if(isDragSmooth == 0)
		{
			float absSpeed = 0.4f + Profile.moveSensitivity * 0.8f;
        	x1 *= absSpeed;
       		y1 *= absSpeed;
			DoDrag(x1,y1);
		}
		preMoveX = t.position.x;
		preMoveY = t.position.y;
	}
	public void DoDrag(float dx,float dy)
	{
		// Each axis is clamped so the camera lands exactly on the limit instead of passing it.
		// With HalfWidth 520, camera x 500 and dx 40, x becomes 20.
		if(!canDrag)return;
        float x = dx;
        float y = dy;
		if((SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.camera.transform.localPosition.x + x) <= -HalfWidth)
        {
            x = -HalfWidth - SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.camera.transform.localPosition.x;
        }
        else if((SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.camera.transform.localPosition.x + x) >= HalfWidth)
        {
            x = HalfWidth - SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.camera.transform.localPosition.x;
        }
		
        if((SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.camera.transform.localPosition.y + y) <= -HalfHeight*(downPercentReal)) 
        {
			y = -HalfHeight*downPercentReal - SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.camera.transform.localPosition.y;
        }
        else if((SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.camera.transform.localPosition.y + y) >= HalfHeight)
        {
            y = HalfHeight - SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.camera.transform.localPosition.y;
        }
		
      	// The same clamped step turns the gun view and moves the camera in its own local space,
      	// which is Translate's default.
      	SingletonMonoBehaviour<InGameRoot>.instance.gunViewControler.DoRotate(x,y);
        position.Set(x,y,0);
        SingletonMonoBehaviour<InGameRoot>.instance.bgCamera.camera.transform.Translate(position);
	}

}
