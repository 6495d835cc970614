/*
 * Boss movement and attack state machine built on six waypoints linked in a ring. Targets are
 * queued in destPoints and approached each frame by updateZombieWithDamp, which gets a damped
 * speed from calculateSpeed. Arriving at a waypoint leads either to a short stop before a random
 * next waypoint or to further roaming. chechAttack periodically forces a tinted walk back to
 * POSITION4 followed by a call or attack, and flips the ring direction each time. Damage that
 * CutHp accumulates past maxDamage ends the frame in BOSS_FLY_DOWN.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MeredithBossUpdater : EnemyUpdater
{
	/// <summary>
	/// Indices into points and linkedPoint.
	/// </summary>
	public const int POSITION0 = 0;
	public const int POSITION1 = 1;
	public const int POSITION2 = 2;
	public const int POSITION3 = 3;
	public const int POSITION4 = 4;
	public const int POSITION5 = 5;
	
	public const int BOSS_WONDER = 0;
	public const int BOSS_WALK_CLOCK = 1;
	public const int BOSS_WALK_ANTI_CLOCK = 2;

	/// <summary>
	/// Route modes for moveTo.
	/// </summary>
	public const int MOVE_DIRECTLY = 0;
	public const int MOVE_INDIRECTLY = 1;
	public const int MOVE_INDIRECTLYWITHX = 2;

	/// <summary>
	/// Arrival radii, each passed to isCloseTo together with its square.
	/// </summary>
	public const float DIS_MOVE_SHIFT = 0.3f;
	public const float DIS_MIN = 0.2f;
	public const float DIS_MIN2 = 0.2f * 0.2f;
	public const float DIS_SPECIAL_MIN = 0.5f;
	public const float DIS_SPECIAL_MIN2 = 0.5f * 0.5f;
		
	public const float Z0 = 10.0f;
	public const float Z1 = 15.0f;
	
	public const float X0 = -1.5f;
	public const float X1 = 0.0f;
	public const float X2 = 1.5f;


	/// <summary>
	/// Ring order: (-1.5,10), (0,10), (1.5,10), (1.5,15), (0,15), (-1.5,15), with the last wrapping
	/// back to the first.
	/// </summary>
	public float[][] points = new float[][]{
		new float[]{X0, Z0},new float[]{X1, Z0},new float[]{X2, Z0},new float[]{X2, Z1},new float[]{X1, Z1},new float[]{X0, Z1}
	};

	public float maxDamage = 100;
	/// <summary>
	/// Gain and damping for the spring-like speed in calculateSpeed.
	/// </summary>
	public float k = 1;
	public float damp = 0.1f;
	/// <summary>
	/// Frames counted by chechAttack before it forces a clock attack.
	/// </summary>
	public int attackInterval = 300;
	/// <summary>
	/// Frames BOSS_CALL_ATTACK_START waits before it chooses between calling and attacking.
	/// </summary>
	public int attackD = 50;

	private bool isHugeDamaged = false;

	/// <summary>
	/// Queue of targets; the front entry is the one being approached.
	/// </summary>
	public List<PointInfo> destPoints;
	
	/// <summary>
	/// Set by ResetValue so that the first MyUpdate runs start() once.
	/// </summary>
	public bool isStarted = false;
	
	public LinkedPoint currentPoint;
	public List<LinkedPoint> linkedPoint;

	public float currentDamage = 0;
	/// <summary>
	/// Signed speed carried between frames and clamped to the caller's maxSpeed.
	/// </summary>
	public float togatherSpeed = 0;
	/// <summary>
	/// Offset to the target at the moment it was chosen; isPositive compares the current offset
	/// against it.
	/// </summary>
	public Vector3 destPositionToBoss;
	public Vector3 tempVector;
	
	public int attackCounter = 0;

	/// <summary>
	/// When true, getNextDesPoint walks the pre links instead of next.
	/// </summary>
	public bool isClockDirection = false;
	
	public MeredithBossUpdater () : base()
	{
		this.type = 20;
		destPoints = new List<PointInfo>();
		destPositionToBoss = new Vector3();
		tempVector = new Vector3();
		initPoint();
	}
	
	override public void onSetEnemy (AbsEnemy enemy)
	{
	}
	
	/// <summary>
	/// Each point's next is the following point, the last links to the first, and currentPoint
	/// starts at POSITION4.
	/// </summary>
	public void initPoint()
	{
		this.linkedPoint = new List<LinkedPoint>();
		
		int length = points.Length;
		
		for(int i = 0; i < length; i++)
		{
			LinkedPoint point = new LinkedPoint();	
			point.x = points[i][0];
			point.z = points[i][1];
			linkedPoint.Add(point);
		}
		
		for(int i = 0; i < length; i++)
		{
			if(i != length - 1)
			{
				linkedPoint[i].SetNext(linkedPoint[i+1]);
			}
			else
			{
				linkedPoint[i].SetNext(linkedPoint[0]);
			}
		}
		currentPoint = linkedPoint[POSITION4];
	}
	
	override public void MyUpdate()
	{
		if (isStarted)
		{
			start();
			
			isStarted = false;
		}
		
		switch (state)
		{
		case EnemyState.BOSS_FLY_DOWN:

			counter ++;

			if (counter < 10)
			{
				SetNextPosition(POSITION3);

				ChangeState(EnemyState.BOSS_ENTER_WAIT_ENTER);
			}

			break;
		case EnemyState.BOSS_DYE:
			handleBossDye();
			
			break;
		case EnemyState.BOSS_CALL_ATTACK_START:
			
			counter ++;
			
			if(counter > this.attackD)
			{
				bool isNeedCall = false;
				if (enemy.CanCall)
				{
					if (UnityEngine.Random.Range(0, 1.0f) < 0.5f)
					{
						isNeedCall = true;
					}
				}

				if (isNeedCall)
				{
					enemy.SetColor(1, 1, 1, 1);
					ChangeState(EnemyState.BOSS_CALL_ATTACK_END);
					enemy.setAction(Constant.IACall);
					// Leaves the switch, so the attack animation choice below is skipped.
					break;
				}

				ChangeState(EnemyState.BOSS_ENTER_WAIT);

				if (enemy.attackMethodNum >= 2)
				{
					if (UnityEngine.Random.Range(0, 1.0f) < 0.5f)
					{
						enemy.setAction(Constant.IAAttack);
					}
					else
					{
						enemy.setAction(Constant.IAAttack1);
					}
				}
				else
				{
					enemy.setAction(Constant.IAAttack);
				}
			}
			break;
		case EnemyState.BOSS_CALL_ATTACK_END:
			counter ++;
			
			// After 70 frames the level is told a call happened. NORMAL has no case here, so the
			// boss idles until chechAttack forces a clock attack.
			if(counter > 70)
			{
				SingletonMonoBehaviour<InGameRoot>.instance.levelManager.currentLevel.isCall = true;
				SetNextPosition(POSITION4);
				enemy.setAction(Constant.IAWalk);
				ChangeState(EnemyState.NORMAL);
			}
			break;
		case EnemyState.BOSS_CLOCK_ATTACK:
			// Arriving at POSITION4 first makes updateZombieWithDamp set BOSS_RANDOM_WAIT, and
			// this branch then overrides that state.
			bool isCloseEnough = updateZombieWithDamp(0.5f, true, DIS_MIN, DIS_MIN2);
			if (isCloseEnough)
			{
				ChangeState(EnemyState.BOSS_CALL_ATTACK_START);
				enemy.setAction(Constant.IAStop);
			}
			break;
		case EnemyState.BOSS_ENTER_WAIT_ENTER:
			// Movement and the 200-frame count pause while isSecondImageOn is true. With
			// isNormalRun false, reaching a waypoint queues another random one, so the boss keeps
			// roaming.
			if (enemy.ani.isSecondImageOn == false)
			{
				updateZombieWithDamp(enemy.speedForward * 2, false, DIS_SPECIAL_MIN, DIS_SPECIAL_MIN2);
				counter ++;
				
				if (counter >= 200)
				{
					ChangeState(EnemyState.BOSS_CALL_ATTACK_WAIT_WAIT);
					SetNextPosition(0, Z1);
				}
			}
			break;
		case EnemyState.BOSS_ENTER_WAIT:
			counter ++;
			if(counter > 20)
			{
				currentDamage = 0;
				enemy.ani.restoreFrameDuration();
				SetNextPosition(POSITION4);
				ChangeState(EnemyState.BOSS_ENTER_WAIT_ENTER);
				enemy.SetColor(1, 1, 1, 1);
			}
			break;
		case EnemyState.BOSS_RANDOM_WAIT:
			counter ++;
			if(counter > 10)
			{
				getNextDesPoint();
				enemy.setAction(Constant.IAWalk);
				
				double a = UnityEngine.Random.Range(0, 1.0f);
				
				// 20% chance to move in BOSS_CALL_ATTACK, otherwise BOSS_ENTER_WAIT_ENTER.
				if(a > 0.8f)
				{
					ChangeState(EnemyState.BOSS_CALL_ATTACK);
				}
				else
				{
					ChangeState(EnemyState.BOSS_ENTER_WAIT_ENTER);
				}
			}
			break;
		case EnemyState.BOSS_CALL_ATTACK:
			if (enemy.ani.isSecondImageOn == false)
			{
				updateZombieWithDamp(enemy.speedForward, true, DIS_MIN, DIS_MIN2);
			}

			// Counts even while frozen. If the waypoint is reached first, updateZombieWithDamp has
			// already switched to BOSS_RANDOM_WAIT.
			counter ++;
			if (counter > 100)
			{
				ChangeState(EnemyState.BOSS_CALL_ATTACK_WAIT_WAIT);
				SetNextPosition(0, Z1);
			}
			break;

		case EnemyState.BOSS_CALL_ATTACK_WAIT:
			SetNextPosition(POSITION4);
			ChangeState(EnemyState.BOSS_ENTER_WAIT_ENTER);
			enemy.setAction(Constant.IAWalk);
			break;
		case EnemyState.BOSS_CALL_ATTACK_WAIT_WAIT:
			  
			isCloseEnough = updateZombieWithDamp(0.5f, true, DIS_MIN, DIS_MIN2);
			if (isCloseEnough)
			{
				ChangeState(EnemyState.BOSS_CALL_ATTACK_WAIT);
			}
			break;

		}
		chechAttack();
		
		// Checked last, so heavy damage overrides any state chosen earlier in this frame.
		if (isHugeDamaged)
		{
			ChangeState(EnemyState.BOSS_FLY_DOWN);

			isHugeDamaged = false;

			enemy.SetColor(1, 1, 1, 1);
		}
	}

	public void chechAttack()
	{
		// attackCounter rises by one after this check, so with attackInterval 300 the force
		// happens once it reaches 301. Counting pauses in the three states excluded below.
		if (this.attackCounter > this.attackInterval 
		    && state != EnemyState.BOSS_CALL_ATTACK_START 
		    && state != EnemyState.BOSS_DYE 
		    && state != EnemyState.BOSS_ENTER_WAIT
		    && state != EnemyState.BOSS_ENTER_WAIT_DISAPPEAR
		    && state != EnemyState.BOSS_CLOCK_ATTACK)
		{
			this.isClockDirection = !this.isClockDirection;
			ChangeState(EnemyState.BOSS_CLOCK_ATTACK);

			SetNextPosition(POSITION4);

			enemy.setAction(Constant.IAWalk);
			
			// This tint marks the clock attack until a later SetColor(1,1,1,1) clears it.
			enemy.SetColor(1, 0.6f, 0.6f, 1);
			
			attackCounter = 0;
		}
		
		if (state != EnemyState.BOSS_CALL_ATTACK_START
		    && state != EnemyState.BOSS_ENTER_WAIT
		    && state != EnemyState.BOSS_ENTER_WAIT_DISAPPEAR)
		{
			this.attackCounter ++;
		}
	}
	
	public void SetNextPosition(int positionIndex)
	{
		// Clearing first makes the new target replace any pending route. Unlike the float
		// overload, this one also moves currentPoint, so later random picks start from it.
		destPoints.Clear();
		
		currentPoint = linkedPoint[positionIndex];
		
		moveTo(currentPoint.x, currentPoint.z, MOVE_DIRECTLY);
		
		// Must follow moveTo because it reads destPoints[0].
		setDirectionLine();
		enemy.setAction(Constant.IAWalk);
	}
	
	public void SetNextPosition(float x, float z)
	{
		destPoints.Clear();
		moveTo(x, z, MOVE_DIRECTLY);
		
		setDirectionLine();
		enemy.setAction(Constant.IAWalk);
	}
	
	override public void ResetValue()
	{
		currentDamage = 0;
		
		togatherSpeed = 0;
		
		isStarted = true;
		
		counter = 0;

		ChangeState(EnemyState.BOSS_ENTER);

		enemy.setAction(Constant.IAWalk);

		// hp 1000 gives 200; hp 300 gives 60, which is raised to 100; hp 2000 gives 400, which is
		// capped at 300.
		maxDamage = enemy.hp / 5;

		if (maxDamage < 100)
		{
			maxDamage = 100;
		}
		else if (maxDamage > 300)
		{
			maxDamage = 300;
		}

		isHugeDamaged = false;
	}
	
	override public void CutHp(float hpCut)
	{
		// Extra damage is ignored while a huge-damage reaction is pending, and the total restarts
		// at 0 each time it triggers.
		if (!isHugeDamaged)
		{
			currentDamage += hpCut;
			
			if ( currentDamage > maxDamage)
			{
				currentDamage = 0;
				isHugeDamaged = true;
			}
		}
		
	}
	
	public void start()
	{
		getNextDesPoint();
		
		ChangeState(EnemyState.BOSS_CALL_ATTACK);
	}
	
	//返回 是否已经接近该点
	public bool updateZombieWithDamp(float maxSpeed, bool isNormalRun, float disMin, float disMin2)
	{
		// An empty queue means no movement and a false result.
		if (destPoints.Count > 0)
		{
			PointInfo point = destPoints[0];
			
			// An intermediate point is dropped and the direction line is re-aimed at the next one,
			// and the boss keeps moving this frame. Reaching a final point returns true without
			// moving.
			if (enemy.isCloseTo(point.point, disMin, disMin2))
			{
				destPoints.RemoveAt(0);
				if (point.isNormalPoint)
				{
					if (isNormalRun)
					{
						enemy.setAction(Constant.IAStop);
						ChangeState(EnemyState.BOSS_RANDOM_WAIT);
					}
					else
					{
						getNextDesPoint();
					}
					

					return true;
				}
				setDirectionLine();
			}
			
			PointInfo info = destPoints[0];
			calculateSpeed(info, maxSpeed);
			enemy.Move();
			enemy.calculate();
			enemy.setScaleAndPosition();
		}
		return false;
	}
	
	public void getNextDesPoint()
	{
		if (isClockDirection)
		{
			getPreRandom();
		}
		else
		{
			getNextRandom();
		}
		
		moveTo(currentPoint.x, currentPoint.z, MOVE_DIRECTLY);
		setDirectionLine();
	}
	
	public void getNextRandom()
	{
		// Five equal bands choose 1 to 5 steps around the six-point ring, so the current point is
		// never picked again. From POSITION4, five steps lands on POSITION3.
		double a = UnityEngine.Random.Range(0, 1.0f);
		if(a < 0.2f)
		{
			currentPoint = currentPoint.next;
		}
		else if(a < 0.4f)
		{
			currentPoint = currentPoint.next.next;
		}
		else if(a < 0.6f)
		{
			currentPoint = currentPoint.next.next.next;
		}
		else if(a < 0.8f)
		{
			currentPoint = currentPoint.next.next.next.next;
		}
		else
		{
			currentPoint = currentPoint.next.next.next.next.next;
		}
	}
	
	public void getPreRandom()
	{
		double a = UnityEngine.Random.Range(0, 1.0f);
		if(a < 0.2f)
		{
			currentPoint = currentPoint.pre;
		}
		else if(a < 0.4f)
		{
			currentPoint = currentPoint.pre.pre;
		}
		else if(a < 0.6f)
		{
			currentPoint = currentPoint.pre.pre.pre;
		}
		else if(a < 0.8f)
		{
			currentPoint = currentPoint.pre.pre.pre.pre;
		}
		else
		{
			currentPoint = currentPoint.pre.pre.pre.pre.pre;
		}
	}
	
	public void setDirectionLine()
	{
		// Only x and z are recorded; the boss moves on the ground plane.
		Vector3 desV3 = destPoints[0].point;
		
		this.destPositionToBoss.x = desV3.x - enemy.leftBottomPoint.x;
		this.destPositionToBoss.z = desV3.z - enemy.leftBottomPoint.z;
	}
	
	public bool calculateSpeed(PointInfo info, float maxSpeed)
	{
		float dx = info.point.x - enemy.leftBottomPoint.x;
		float dz = info.point.z - enemy.leftBottomPoint.z;
		
		// Within E of the target on both axes, the boss stops and no speed is computed.
		if (Mathf.Abs(dx) < E && Mathf.Abs(dz) < E)
		{
			enemy.speed.x = 0;
			
			enemy.speed.z = 0;
			
			return false;
		}
		
		float dis2 = dx * dx + dz * dz;
		
		float dis = Mathf.Sqrt(dis2);
		
		tempVector.x = info.point.x - enemy.leftBottomPoint.x;
		
		tempVector.z = info.point.z - enemy.leftBottomPoint.z;
		
		bool isPositive = this.isPositive();
		
		// When the current offset still agrees in direction with the saved one, dis * k is added;
		// after overshooting, it is subtracted. With k 1, damp 0.1, a previous speed of 0 and dis
		// 4, togatherSpeed becomes 0.4.
		if (isPositive) //向中心点靠近
		{
			togatherSpeed = (togatherSpeed + dis * k) * damp;
		}
		else
		{
			togatherSpeed = (togatherSpeed - dis * k) * damp;
		}
		
		if (Mathf.Abs(togatherSpeed) > Mathf.Abs(maxSpeed))
		{
			if (togatherSpeed > 0)
			{
				togatherSpeed = Mathf.Abs(maxSpeed);
			}
			else
			{
				togatherSpeed = - Mathf.Abs(maxSpeed);
			}
		}
		
		// 0.4 becomes 6 units split along the unit direction to the target, so dx 0 and dz -4 give
		// speed.z -6.
		float _speed = togatherSpeed * Z1;
		
		enemy.speed.x = _speed * dx / dis;
		
		enemy.speed.z = _speed * dz / dis;

		enemy.speed.y = 0;
		
		return true;
	}
	
	public void moveTo(float x, float z, int type)
	{
		
		// MOVE_INDIRECTLY first slides along x at the current z. MOVE_INDIRECTLYWITHX goes through
		// a shifted midpoint, so from (-1.5,15) to (1.5,10) the midpoint is (0.3,12), because the
		// sums are truncated to int before halving.
		switch(type)
		{
		case MOVE_DIRECTLY:
			PointInfo point = new PointInfo(x, 0, z, true);
			destPoints.Add(point);
			break;
		case MOVE_INDIRECTLY:
			if (enemy != null)
			{
				destPoints.Add(new PointInfo(x, 0, enemy.leftBottomPoint.z, false));
				
				destPoints.Add(new PointInfo(x, 0, z, true));
			}
			break;
		
		case MOVE_INDIRECTLYWITHX:
			if (enemy != null)
			{
				bool whetherLeft = enemy.leftBottomPoint.x < 0;
				float shift = 0;
				if (whetherLeft)
				{
					shift = DIS_MOVE_SHIFT;
				}
				else
				{
					shift = -DIS_MOVE_SHIFT;
				}
				int midX = (int)(enemy.leftBottomPoint.x + x) / 2;
				int midZ = (int)(enemy.leftBottomPoint.z + z) / 2;
				
				destPoints.Add(new PointInfo(midX + shift, 0, midZ, false));
				
				destPoints.Add(new PointInfo(x, 0, z, true));
			}
			break;
		}
	}
	
	/// <summary>
	/// Reads tempVector, so it is meaningful only right after calculateSpeed has set it.
	/// </summary>
	public bool isPositive() //是否向中心点靠近
	{
		return tempVector.x * destPositionToBoss.x + tempVector.z * destPositionToBoss.z > 0;
	}

}
