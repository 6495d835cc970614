/*
 * Drives a boss through a timed state machine that walks it between twelve fixed ground points,
 * switching between wandering, call and attack phases. The points form a doubly linked ring built
 * once in the constructor, and each next target is a random jump of one to five steps forward or
 * backward around that ring. The walk direction flips every time the periodic charge in
 * chechAttack fires. Movement goes through a queue of PointInfo targets: SetNextPosition or
 * getNextDesPoint fill it, setDirectionLine records the starting offset, and each frame
 * updateZombieWithDamp steers with the damped speed from calculateSpeed until a normal point is
 * reached. CutHp tallies damage, and past a threshold MyUpdate forces the boss into BOSS_FLY_DOWN.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BigCallBossUpdater : EnemyUpdater
{

    /// <summary>
    /// Indexes into points and linkedPoint; POSITIONn is row n of points, so POSITION6 is x 0, z
    /// 15.
    /// </summary>
    public const int POSITION0 = 0;
    public const int POSITION1 = 1;
    public const int POSITION2 = 2;
    public const int POSITION3 = 3;
    public const int POSITION4 = 4;
    public const int POSITION5 = 5;
    public const int POSITION6 = 6;
    public const int POSITION7 = 7;
    public const int POSITION8 = 8;
    public const int POSITION9 = 9;
    public const int POSITION10 = 10;
    public const int POSITION11 = 11;


    public const int BOSS_WONDER = 0;
    public const int BOSS_WALK_CLOCK = 1;
    public const int BOSS_WALK_ANTI_CLOCK = 2;


    /// <summary>
    /// Modes for moveTo: 0 queues only the destination, while 1 and 2 first queue an intermediate
    /// non-normal waypoint.
    /// </summary>
    public const int MOVE_DIRECTLY = 0;
    public const int MOVE_INDIRECTLY = 1;
    public const int MOVE_INDIRECTLYWITHX = 2;

    /// <summary>
    /// Sideways offset added to the midpoint waypoint in the MOVE_INDIRECTLYWITHX mode of moveTo.
    /// </summary>
    public const float DIS_MOVE_SHIFT = 0.3f;
    /// <summary>
    /// Distance thresholds passed to enemy.isCloseTo; each ...2 value is the square of its partner
    /// (0.2² = 0.04, 0.5² = 0.25).
    /// </summary>
    public const float DIS_MIN = 0.2f;
    public const float DIS_MIN2 = 0.0400f;
    public const float DIS_SPECIAL_MIN = 0.5f;
    public const float DIS_SPECIAL_MIN2 = 0.25f;

    public const float Z0 = 2;
    public const float Z1 = 5;
    public const float Z2 = 10;
    public const float Z3 = 15;

    public const float X0 = -1.5f;
    public const float X1 = 0;
    public const float X2 = 1.5f;

    public float[] allZ = {Z0, Z1, Z2, Z3};
    public float[] allX = {X2, X1, X0};

    /// <summary>
    /// Set by CutHp once the damage tally passes maxDamage, and consumed at the end of MyUpdate,
    /// which sends the boss to BOSS_FLY_DOWN; while it is set, CutHp stops counting.
    /// </summary>
    bool isHugeDamaged = false;
    /// <summary>
    /// Queue of movement targets; only index 0 is steered toward, and it is removed once the boss
    /// gets close to it.
    /// </summary>
    public List<PointInfo> destPoints = new List<PointInfo>();
    /// <summary>
    /// Raised by ResetValue so that the next MyUpdate calls start() exactly once, replacing
    /// ResetValue's BOSS_ENTER state.
    /// </summary>
    public bool isStarted = false;

    /// <summary>
    /// Ring node the boss was last sent to; random steps count from here. SetNextPosition(float,
    /// float) leaves it unchanged.
    /// </summary>
    public LinkedPoint currentPoint;

    //record the points of boss
    public List<LinkedPoint> linkedPoint;
    /// <summary>
    /// maxDamage is recomputed from enemy.hp by ResetValue; currentDamage restarts at 0 when it
    /// trips and again when BOSS_ENTER_WAIT ends.
    /// </summary>
    public float maxDamage = 100;
    public float currentDamage = 0;

    /// <summary>
    /// These fields hide the base class members with the same names, so this class's
    /// calculateSpeed, setDirectionLine and isPositive read these copies rather than the base ones.
    /// </summary>
    public Vector3 destPositionToBoss = new Vector3();
    public Vector3 tempVector = new Vector3();

    /// <summary>
    /// Gain and damping for calculateSpeed: each frame togatherSpeed = (togatherSpeed ±
    /// distance·k)·damp.
    /// </summary>
    public float k = 1;
    public float damp = 0.1f;

    /// <summary>
    /// attackCounter counts frames toward the periodic charge, which fires once it exceeds
    /// attackInterval; attackD is the frame wait in BOSS_CALL_ATTACK_START.
    /// </summary>
    public int attackCounter = 0;
    public int attackD = 50;
    public float attackInterval = 300;

    /// <summary>
    /// Chooses the ring direction in getNextDesPoint: true walks via pre and false via next.
    /// chechAttack toggles it on each charge.
    /// </summary>
    public bool isClockDirection = false;
    /// <summary>
    /// Twelve (x, z) ground points. Rows 0–9 trace the rectangle with x in [-1.5, 1.5] and z in [2,
    /// 15], and rows 10 and 11 are the centre-line points (0, 10) and (0, 5), so the ring passes
    /// through the middle before closing back to row 0.
    /// </summary>
    public float[][] points =
        {
                        new float[]{-1.5f,2},  //00
						new float[]{0,2},	   //01
						new float[]{1.5f,2},   //02

						new float[]{1.5f,5},   //03
						new float[]{1.5f,10},	//04
			
						new float[]{1.5f,15},  //05
						new float[]{0,15},	   //06
						new float[]{-1.5f,15}, //07
			
						new float[]{-1.5f,10},//08
						new float[]{-1.5f,5},	//09
			
						new float[]{0,10},	    //10

						new float[]{0,5} 	   //11
        };

    //************************************************

    public BigCallBossUpdater()
    {
        // The base death check only treats type 5 specially, so this boss takes the plain die path
        // there.
        type = 19;
        // The ring is built here so that currentPoint is valid before any enemy is attached.
        initPoint();
    }

    public override void onSetEnemy(AbsEnemy enemy)
    {

    }

    /// <summary>
    /// Creates one LinkedPoint per row of points, then links each node to the following one and the
    /// last node back to the first, so next and pre both wrap around the 12-node ring; the boss
    /// starts at POSITION6.
    /// </summary>
    public void initPoint()
    {
        linkedPoint = new List<LinkedPoint>();
        int count = points.Length;
        for (int i = 0; i < count; i++)
        {
            LinkedPoint point = new LinkedPoint();
            point.x = points[i][0];
            point.z = points[i][1];
            linkedPoint.Add(point);
        }

        for (int i = 0; i < count; i++)
        {
            if (i != (count - 1))
            {
                //off set x an y correlate to boss's position 
                linkedPoint[i].SetNext(linkedPoint[i + 1]);
            }
            else
            {
                // Closing link: node 11's next is node 0, and node 0's pre is node 11.
                linkedPoint[i].SetNext(linkedPoint[0]);
            }
        }

        currentPoint = linkedPoint[POSITION6];
    }

    public override void MyUpdate()
    {
        // One-shot start after ResetValue: queues a ring target and replaces BOSS_ENTER with
        // BOSS_CALL_ATTACK.
        if (isStarted)
        {
            start();
            isStarted = false;
        }
        switch (state)
        {
            // ChangeState zeroed counter on entry, so on the first frame here counter is 1 and the
            // boss is sent straight back toward POSITION6 in the wandering state.
            case EnemyState.BOSS_FLY_DOWN:
                this.counter++;
                if (this.counter < 10)
                {
                    SetNextPosition(POSITION6);
                    ChangeState(EnemyState.BOSS_ENTER_WAIT_ENTER);
                }
                break;
            case EnemyState.BOSS_DYE:
                //do die code
                handleBossDye();
                break;
            // After attackD frames of standing, a boss with CanCall flips a coin between walking
            // to POSITION1 to attack and playing the call action in place; without CanCall it
            // always goes to POSITION1.
            case EnemyState.BOSS_CALL_ATTACK_START:
                this.counter++;
                if (this.counter > attackD)
                {
                    if (enemy.CanCall)
                    {
                        if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
                        {
                            SetNextPosition(POSITION1);
                            ChangeState(EnemyState.BOSS_ENTER_WAIT_DISAPPEAR);
                        }
                        else
                        {
                            enemy.SetColor(1, 1, 1, 1);
                            ChangeState(EnemyState.BOSS_CALL_ATTACK_END);
                            enemy.setAction(Constant.IACall);
                        }
                    }
                    else
                    {
                        SetNextPosition(POSITION1);
                        ChangeState(EnemyState.BOSS_ENTER_WAIT_DISAPPEAR);
                    }
                }
                break;
            // Holds the call action for 70 frames, then walks toward POSITION6 in
            // BOSS_CALL_ATTACK.
            case EnemyState.BOSS_CALL_ATTACK_END:
                this.counter++;
                if (this.counter > 70)
                {
                    SetNextPosition(POSITION6);
                    enemy.setAction(Constant.IAWalk);
                    ChangeState(EnemyState.BOSS_CALL_ATTACK);
                }
                break;
            // Charge started by chechAttack: moves at a fixed speed of 0.5 to POSITION6. The
            // switch to BOSS_RANDOM_WAIT that updateZombieWithDamp makes on arrival is overwritten
            // here by BOSS_CALL_ATTACK_START.
            case EnemyState.BOSS_CLOCK_ATTACK:
                bool result = updateZombieWithDamp(0.5f, true, DIS_MIN, DIS_MIN2);
                if (result)
                {
                    ChangeState(EnemyState.BOSS_CALL_ATTACK_START);
                    enemy.setAction(Constant.IAStop);
                }
                break;
            // On reaching POSITION1, BOSS_ENTER_WAIT overrides the arrival state and an attack
            // action is picked; with two or more attack methods it is a 50/50 choice between
            // IAAttack and IAAttack1.
            case EnemyState.BOSS_ENTER_WAIT_DISAPPEAR:
                result = updateZombieWithDamp(enemy.speedForward * 0.6f, true, DIS_MIN, DIS_MIN2);
                if (result)
                {
                    ChangeState(EnemyState.BOSS_ENTER_WAIT);
                    if (enemy.attackMethodNum >= 2)
                    {
                        if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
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
            // Wandering: isNormalRun false makes each arrival pick another ring point instead of
            // stopping. counter only advances on frames where enemy.ani.isSecondImageOn is false,
            // so the 200-frame limit counts moving frames only.
            case EnemyState.BOSS_ENTER_WAIT_ENTER:
                if (!enemy.ani.isSecondImageOn)
                {
                    updateZombieWithDamp(enemy.speedForward * 2, false, DIS_SPECIAL_MIN, DIS_SPECIAL_MIN2);
                    this.counter++;
                    if (this.counter >= 200)
                    {
                        // Half the time the boss pauses in BOSS_RANDOM_WAIT; otherwise it heads to
                        // (0, Z1) for the call-wait sequence.
                        if (UnityEngine.Random.Range(0f, 1f) > 0.5)
                        {
                            enemy.setAction(Constant.IAStop);
                            ChangeState(EnemyState.BOSS_RANDOM_WAIT);
                        }
                        else
                        {
                            ChangeState(EnemyState.BOSS_CALL_ATTACK_WAIT_WAIT);
                            SetNextPosition(0, Z1);
                        }
                    }
                }
                break;
            // After 20 frames, clears the damage tally, restores animation speed and resumes
            // wandering from POSITION6.
            case EnemyState.BOSS_ENTER_WAIT:
                this.counter++;
                if (this.counter > 20)
                {
                    currentDamage = 0;
                    enemy.ani.restoreFrameDuration();
                    SetNextPosition(POSITION6);
                    ChangeState(EnemyState.BOSS_ENTER_WAIT_ENTER);
                    enemy.SetColor(1, 1, 1, 1);
                }
                break;
            // After 10 frames, queues a new ring target; 20% of the time the boss walks it in
            // BOSS_CALL_ATTACK, otherwise it wanders.
            case EnemyState.BOSS_RANDOM_WAIT:
                this.counter++;
                if (this.counter > 10)
                {
                    getNextDesPoint();
                    enemy.setAction(Constant.IAWalk);

                    double ran = UnityEngine.Random.Range(0f, 1f);
                    if (ran > 0.8f)
                    {
                        ChangeState(EnemyState.BOSS_CALL_ATTACK);
                    }
                    else
                    {
                        ChangeState(EnemyState.BOSS_ENTER_WAIT_ENTER);
                    }
                }
                break;
            // Walks to the queued ring point. If the point is reached before counter passes 100,
            // updateZombieWithDamp switches to BOSS_RANDOM_WAIT; otherwise at counter 101 the boss
            // is redirected to (0, Z1).
            case EnemyState.BOSS_CALL_ATTACK:
                if (!enemy.ani.isSecondImageOn)
                {
                    updateZombieWithDamp(enemy.speedForward, true, DIS_MIN, DIS_MIN2);
                }
                counter++;
                if (counter > 100)
                {
                    ChangeState(EnemyState.BOSS_CALL_ATTACK_WAIT_WAIT);
                    SetNextPosition(0, Z1);
                }
                break;
            // Stands for 60 frames at (0, Z1), then wanders starting from POSITION4 (1.5, 10).
            case EnemyState.BOSS_CALL_ATTACK_WAIT:
                this.counter++;
                if (this.counter > 60)
                {
                    SetNextPosition(POSITION4);
                    ChangeState(EnemyState.BOSS_ENTER_WAIT_ENTER);
                    enemy.setAction(Constant.IAWalk);

                }
                break;
            // Moves at 0.5 to (0, Z1); on arrival the boss stops and waits in
            // BOSS_CALL_ATTACK_WAIT.
            case EnemyState.BOSS_CALL_ATTACK_WAIT_WAIT:
                result = updateZombieWithDamp(0.5f, true, DIS_MIN, DIS_MIN2);
                if (result)
                {
                    ChangeState(EnemyState.BOSS_CALL_ATTACK_WAIT);
                    enemy.setAction(Constant.IAStop);
                }
                break;
        }

        // Runs after the switch every frame, so a charge can replace whatever state the switch
        // just set.
        chechAttack();

        // The huge-damage reaction is applied last, so it overrides both the switch and
        // chechAttack for this frame.
        if (isHugeDamaged)
        {
            ChangeState(EnemyState.BOSS_FLY_DOWN);
            isHugeDamaged = false;
            enemy.SetColor(1, 1, 1, 1);
        }
    }

    /// <summary>
    /// Fires a charge once attackCounter exceeds attackInterval (301 frames at the default of 300),
    /// unless the boss is already calling, attacking from POSITION1, dying or charging. A charge
    /// reverses the ring direction, tints the boss and resets the count, and the count is frozen
    /// during BOSS_CALL_ATTACK_START, BOSS_ENTER_WAIT and BOSS_ENTER_WAIT_DISAPPEAR.
    /// </summary>
    public void chechAttack()
    {
        if (attackCounter > attackInterval && state != EnemyState.BOSS_CALL_ATTACK_START && state != EnemyState.BOSS_DYE && state != EnemyState.BOSS_ENTER_WAIT && state != EnemyState.BOSS_ENTER_WAIT_DISAPPEAR && state != EnemyState.BOSS_CLOCK_ATTACK)
        {
            isClockDirection = !isClockDirection;
            ChangeState(EnemyState.BOSS_CLOCK_ATTACK);
            SetNextPosition(POSITION6);
            enemy.setAction(Constant.IAWalk);
            enemy.SetColor(1f, 0.6f, 0.6f, 1f);
            attackCounter = 0;
        }

        if (state != EnemyState.BOSS_CALL_ATTACK_START && state != EnemyState.BOSS_ENTER_WAIT && state != EnemyState.BOSS_ENTER_WAIT_DISAPPEAR)
        {
            attackCounter++;
        }
    }

    /// <summary>
    /// Replaces any queued targets with a ring node and makes that node currentPoint, so later
    /// random steps count from it.
    /// </summary>
    public void SetNextPosition(int positionIndex)
    {
        destPoints.Clear();
        currentPoint = linkedPoint[positionIndex];
        moveTo(currentPoint.x, currentPoint.z, MOVE_DIRECTLY);
        setDirectionLine();
        //allocate animation
        enemy.setAction(Constant.IAWalk);
    }

    /// <summary>
    /// Like the ring overload but for an arbitrary point; currentPoint keeps its old ring node.
    /// </summary>
    public void SetNextPosition(float x, float z)
    {
        destPoints.Clear();
        moveTo(x, z, MOVE_DIRECTLY);
        setDirectionLine();
        enemy.setAction(Constant.IAWalk);
    }

    //------------------------------------------------------------

    public override void ResetValue()
    {
        // Needs enemy to be attached. BOSS_ENTER set here is turned into BOSS_CALL_ATTACK on the
        // next update through isStarted.
        currentDamage = 0;
        togatherSpeed = 0;
        isStarted = true;
        counter = 0;
        ChangeState(EnemyState.BOSS_ENTER);
        enemy.setAction(Constant.IAWalk);

        // The threshold is a fifth of hp, clamped to [100, 300]: hp 1000 gives 200, hp 300 gives
        // 100 and hp 2000 gives 300.
        maxDamage = enemy.hp / 5f;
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

    public override void CutHp(float hpCut)
    {
        // Only the damage tally changes here. With maxDamage 100, hits of 60 and then 50 reach
        // 110, which trips the flag and restarts the tally at 0; later hits are ignored until
        // MyUpdate clears isHugeDamaged.
        if (!isHugeDamaged)
        {
            currentDamage += hpCut;
            if (currentDamage > maxDamage)
            {
                currentDamage = 0;
                isHugeDamaged = true;
            }
        }
    }

    //*************************************************

    public void start()
    {
        getNextDesPoint();
        ChangeState(EnemyState.BOSS_CALL_ATTACK);
    }

    /// <summary>
    /// Steers toward destPoints[0] and returns true only on the frame a normal point is reached. On
    /// that arrival with isNormalRun, the boss stops and the state becomes BOSS_RANDOM_WAIT;
    /// without it, a new ring target is queued and there is no movement that frame. Reaching an
    /// intermediate point re-aims at the next queued target and moves in the same frame. An empty
    /// queue means no movement and a result of false.
    /// </summary>
    public bool updateZombieWithDamp(float maxSpeed, bool isNormalRun, float disMin, float disMin2)
    {
        if (destPoints.Count > 0)
        {
            PointInfo info = destPoints[0];

            if (enemy.isCloseTo(info.point, disMin, disMin2))
            {
                destPoints.RemoveAt(0);
                if (info.isNormalPoint)
                {
                    //now it's time for special run
                    if (isNormalRun)
                    {
                        enemy.setAction(Constant.IAStop);
                        enemy.setAction(Constant.IAStop);
						ChangeState(EnemyState.BOSS_RANDOM_WAIT);
                    }
                    else
                    {
                        getNextDesPoint();
                    }
                    return true;
                }
                else
                {
                    setDirectionLine();
                }
            }

            // moveTo queues a normal point after each intermediate one, so the queue still holds a
            // target after an intermediate point is removed.
            PointInfo p = destPoints[0];
            calculateSpeed(p, maxSpeed);
            enemy.Move();
            enemy.calculate();
            enemy.setScaleAndPosition();
        }
        return false;
    }

    /// <summary>
    /// Moves currentPoint one to five ring steps, backward via pre when isClockDirection is set,
    /// and appends it without clearing the queue, so setDirectionLine measures to whatever target
    /// is first in the queue.
    /// </summary>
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

    /// <summary>
    /// Five equal bands of the random value pick 1 to 5 steps along next. From POSITION6, a value
    /// of 0.5 gives 3 steps and lands on POSITION9 (-1.5, 5); steps beyond 9 pass through the
    /// centre-line rows 10 and 11.
    /// </summary>
    public void getNextRandom()
    {
        double ran = UnityEngine.Random.Range(0f, 1f);
        if (ran < 0.2f)
        {
            currentPoint = currentPoint.next;
        }
        else if (ran < 0.4f)
        {
            currentPoint = currentPoint.next.next;
        }
        else if (ran < 0.6f)
        {
            currentPoint = currentPoint.next.next.next;
        }
        else if (ran < 0.8f)
        {
            currentPoint = currentPoint.next.next.next.next;
        }
        else
        {
            currentPoint = currentPoint.next.next.next.next.next;
        }
    }

    /// <summary>
    /// Mirror of getNextRandom along pre links; from POSITION6, a value of 0.5 lands on POSITION3
    /// (1.5, 5).
    /// </summary>
    public void getPreRandom()
    {
        double ran = UnityEngine.Random.Range(0f, 1f);
        if (ran < 0.2f)
        {
            currentPoint = currentPoint.pre;
        }
        else if (ran < 0.4f)
        {
            currentPoint = currentPoint.pre.pre;
        }
        else if (ran < 0.6f)
        {
            currentPoint = currentPoint.pre.pre.pre;
        }
        else if (ran < 0.8f)
        {
            currentPoint = currentPoint.pre.pre.pre.pre;
        }
        else
        {
            currentPoint = currentPoint.pre.pre.pre.pre.pre;
        }
    }

    /// <summary>
    /// Snapshots the boss-to-target offset when a target is set, for later comparison in
    /// isPositive; destPoints must not be empty.
    /// </summary>
    public void setDirectionLine()
    {
        Vector3 p = destPoints[0].point;
        destPositionToBoss.x = p.x - enemy.leftBottomPoint.x;
        destPositionToBoss.z = p.z - enemy.leftBottomPoint.z;
    }

    /// <summary>
    /// Damped approach in the XZ plane that zeroes speed and returns false when within E on both
    /// axes. From rest at distance 10 with maxSpeed 0.5, (0 + 10)·0.1 = 1 is clamped to 0.5, and
    /// the speed along the unit direction becomes 0.5·20 = 10.
    /// </summary>
    public bool calculateSpeed(PointInfo info, float maxSpeed)
    {

        float x = info.point.x - enemy.leftBottomPoint.x;
        float z = info.point.z - enemy.leftBottomPoint.z;

        //let's calculate now!
        if (Mathf.Abs(x) < E && Mathf.Abs(z) < E)
        {
            enemy.speed.x = (0);
            enemy.speed.z = (0);
            return false;
        }

        float powDistance = x * x + z * z;
        float distance = (float)Math.Sqrt(powDistance);

        tempVector.x = info.point.x - enemy.leftBottomPoint.x;
        tempVector.z = info.point.z - enemy.leftBottomPoint.z;
        // A non-positive dot product means the boss has passed the target relative to the recorded
        // starting offset, so distance is subtracted, which drains the accumulated speed: 0.5 at
        // distance 0.3 becomes (0.5 − 0.3)·0.1 = 0.02.
        bool isPos = isPositive();
        if (isPos)
        {
            togatherSpeed = (togatherSpeed + distance * k) * damp;
        }
        else
        {
            togatherSpeed = (togatherSpeed - distance * k) * damp;
        }

        if (Mathf.Abs(togatherSpeed) > Mathf.Abs(maxSpeed))
        {
            if (togatherSpeed > 0)
            {
                togatherSpeed = Mathf.Abs(maxSpeed);
            }
            else
            {
                togatherSpeed = -Mathf.Abs(maxSpeed);
            }
        }


        // This ×20 scale appears only here; the base class speed helpers apply togatherSpeed
        // unscaled.
        float speedInDirectX = togatherSpeed * 20 * x / distance;
        float speedInDirectZ = togatherSpeed * 20 * z / distance;

        enemy.speed.x = (speedInDirectX);
        enemy.speed.z = (speedInDirectZ);
        enemy.speed.y = (0);
        //new speed set
        return true;
    }

    /// <summary>
    /// Mode 1 first goes to the target x at the boss's current z. Mode 2 first goes to a midpoint
    /// computed with int casts, shifted +0.3 when the boss is at x &lt; 0 and −0.3 otherwise. Modes
    /// 1 and 2 queue nothing when enemy is null.
    /// </summary>
    public void moveTo(float x, float z, int type)
    {
        switch (type)
        {
            case MOVE_DIRECTLY:
                PointInfo info = new PointInfo(x, 0, z, true);
                destPoints.Add(info);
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
                    bool isLeft = enemy.leftBottomPoint.x < 0;
                    float shift = 0;
                    if (isLeft)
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
    /// Dot product of the live and recorded offsets in the XZ plane only; the base version also
    /// includes y.
    /// </summary>
    public bool isPositive()
    {
        return (tempVector.x * destPositionToBoss.x +
              tempVector.z * destPositionToBoss.z) > 0;
    }

}

/// <summary>
/// Queued movement target: isNormalPoint marks a final destination, and false marks an intermediate
/// waypoint. The two shorter constructors leave it false.
/// </summary>
public class PointInfo
{
    public bool isNormalPoint;
    public Vector3 point;

    public PointInfo()
    {
    }

    public PointInfo(Vector3 point)
    {
        this.point = point;
    }

    public PointInfo(float x, float y, float z, bool isNormalPoint)
    {
        point = new Vector3(x, y, z);
        this.isNormalPoint = isNormalPoint;
    }
}

/// <summary>
/// Node of the doubly linked ring. Its id comes from a static counter shared by every instance, so
/// ids keep rising across bosses rather than matching the row index.
/// </summary>
public class LinkedPoint
{
    //currenlty we do not use it. but just in case someday we need it 
    public static int count = 0;
    public int id;
    public float x;
    public float z;
    public LinkedPoint next;
    public LinkedPoint pre;
    public LinkedPoint()
    {
        this.id = count;
        count++;
    }

    /// <summary>
    /// Links both ways; a null argument leaves both links unchanged.
    /// </summary>
    public void SetNext(LinkedPoint p)
    {
        if (p != null)
        {
            next = p;
            p.pre = this;
        }
    }
}
