/*
 * Keeps one shared set of object pools for enemy behaviour updaters (and one for Wave objects) and
 * maps integer behaviour codes to the pool that serves them. The INSTANCE getter builds the object
 * lazily and runs Init, which creates every pool; after that, callers ask GetBehaviour for an
 * updater by code and hand it back through FreeBehaviour, whose switch reads the updater's own
 * type field to choose the pool. FreeAllUpdater calls FreeAll on every pool at once. The two
 * switches must list the same codes against the same pools, or an updater ends up in a pool other
 * than the one it came from, or in none.
 */
using System;
using Lantevan.Base;

/// <summary>
/// <see cref="GameInstance"/>
/// singleton.
/// </summary>
public class GameInstance
{
    /// <summary>
    /// Wave objects have no behaviour code, so only Init and FreeAllUpdater touch this pool among
    /// the methods here.
    /// </summary>
    public Pool<Wave> wavePool;
    public Pool<WalkEnemyUpdater> walkPool;
    public Pool<LeftRightWalkEnemyUpdater> leftRightWalkPool;
    public Pool<ThrowUpdater> throwPool;
    public Pool<FlyEnemyUpdater> flyEnemyUpdaterPool;
    public Pool<LeftRightFlyEnemyUpdater> leftRightFlyEnemyUpdaterPool;
    public Pool<BlewEnemyUpdater> blewEnemyUpdaterPool;
    public Pool<HurtAngryEnemyUpdater> hurtAngryEnemyUpdaterPool;
    public Pool<HurtAngryLeftRightWalkUpdater> hurtAngryLeftRightWalkUpdaterPool;
    public Pool<BigCallBossUpdater> bigCallBossUpdaterPool;
    public Pool<MeredithBossUpdater> meredithBossUpdaterPool;
	public Pool<GhostEnemyUpdater> ghostEnemyUpdaterPool;
	public Pool<TransferUpdater> transferUpdaterPool;
    /// <summary>
    /// Stays null until the INSTANCE getter first runs, or after the setter assigns null.
    /// </summary>
    static GameInstance _INSTANCE;

    /// <summary>
    /// Gets or sets the INSTANCE.
    /// </summary>
    /// <value>
    /// The INSTANCE.
    /// </value>
    public static GameInstance INSTANCE
    {
        // Lazy creation: the first read builds the instance and runs Init before returning it, so
        // pools reached through INSTANCE are never null.
        get
        {
            // A new GameInstance made with plain new skips this path; its pool fields stay null
            // until Init is called, and FreeAllUpdater would then throw NullReferenceException.
            if (_INSTANCE == null)
            {
                _INSTANCE = new GameInstance();
                _INSTANCE.Init();
            }

            return _INSTANCE;
        }

        // Setting null makes the next read build a fresh instance with brand-new pools; updaters
        // already handed out stay tied to the old pools.
        set
        {
            _INSTANCE = value;
        }
    }

    /// <summary>
    /// Init this instance.
    /// </summary>
    public void Init()
    {
        // Each InitXxx call only assigns its own pool field and reads no other, so the order of
        // these calls does not change the result.
        InitWalkPool();

        InitWavePool();

        InitLeftRightWalkPool();

        InitThrowPool();
        
        InitGhostPool();
        
        InitFlyUpdaterPool();

        InitLeftRightFlyUpdaterPool();

        InitLBlewUpdaterPool();

        InitHurtAngryUpdaterPool();

        InitHurtAngryLeftRightWalkUpdaterPool();

        InitBigCallBossUpdaterPool();

        InitMeredithBossUpdaterPool();
		
        InitTransferPool();
    }

    /// <summary>
    /// Frees all updater.
    /// </summary>
    public void FreeAllUpdater()
    {
        // Goes through all thirteen pools, the Wave pool included, unlike FreeBehaviour, which
        // frees one updater into one pool.
        wavePool.FreeAll();
        walkPool.FreeAll();
        leftRightWalkPool.FreeAll();
        throwPool.FreeAll();
        flyEnemyUpdaterPool.FreeAll();
        leftRightFlyEnemyUpdaterPool.FreeAll();
        blewEnemyUpdaterPool.FreeAll();
        hurtAngryEnemyUpdaterPool.FreeAll();
        hurtAngryLeftRightWalkUpdaterPool.FreeAll();
        bigCallBossUpdaterPool.FreeAll();
        meredithBossUpdaterPool.FreeAll();
		ghostEnemyUpdaterPool.FreeAll();
		transferUpdaterPool.FreeAll();
    }
    /// <summary>
    /// Frees the behaviour.
    /// </summary>
    /// <param name='updater'>
    /// Updater.
    /// </param>
    public void FreeBehaviour(EnemyUpdater updater)
    {
        // The code is read from the updater object, not passed in, so it must match the code that
        // fetched it. The cast throws InvalidCastException when the object's runtime class is not
        // that pool's type. There is no default case: an updater whose type is outside 0 to 21
        // releases nothing, even though GetBehaviour served it from the walk pool. Example: type
        // 13 goes to walkPool, the same pool GetBehaviour(13) draws from.
        switch (updater.type)
        {
            case 0:
                throwPool.FreeElement((ThrowUpdater)updater);
                break;
            case 1:
            // Codes 1, 8 and 13 all share the walk pool; the other three-code groups below follow
            // the same pattern with their own pools.
            case 8:
            case 13:
                walkPool.FreeElement((WalkEnemyUpdater)updater);
                break;
            case 5:
                blewEnemyUpdaterPool.FreeElement((BlewEnemyUpdater)updater);
                break;
            case 3:
            case 10:
            case 15:
                hurtAngryEnemyUpdaterPool.FreeElement((HurtAngryEnemyUpdater)updater);
                break;
            case 6:
                hurtAngryLeftRightWalkUpdaterPool.FreeElement((HurtAngryLeftRightWalkUpdater)updater);
                break;
            case 4:
            case 11:
            case 16:
                flyEnemyUpdaterPool.FreeElement((FlyEnemyUpdater)updater);
                break;
            case 7:
            case 12:
            case 17:
                leftRightFlyEnemyUpdaterPool.FreeElement((LeftRightFlyEnemyUpdater)updater);
                break;
            case 2:
            case 9:
            case 14:
                leftRightWalkPool.FreeElement((LeftRightWalkEnemyUpdater)updater);
                break;
            case 19:
                bigCallBossUpdaterPool.FreeElement((BigCallBossUpdater)updater);
                break;
            case 20:
                meredithBossUpdaterPool.FreeElement((MeredithBossUpdater)updater);
                break;
            // Code 18 sits after the bosses here but near the top in GetBehaviour; case order has
            // no effect, only the code-to-pool pairing matters.
            case 18:

                ghostEnemyUpdaterPool.FreeElement((GhostEnemyUpdater)updater);
                break;
			case 21:
				transferUpdaterPool.FreeElement((TransferUpdater)updater);
				break;
        }
    }

    /// <summary>
    /// Gets the behaviour.
    /// </summary>
    /// <returns>
    /// The behaviour.
    /// </returns>
    public EnemyUpdater GetBehaviour(int behaviourType)
    {
        // Several codes share one updater class, so the code picks only the pool. Example:
        // GetBehaviour(11) and GetBehaviour(16) both come from flyEnemyUpdaterPool.
        switch (behaviourType)
        {
            case 0:
                return throwPool.GetFreeElement();
            // Ghost updaters use code 18 alone, with no sibling codes.
            case 18:
                return ghostEnemyUpdaterPool.GetFreeElement();
            case 1:
            case 8:
            case 13:
                return walkPool.GetFreeElement();
            case 5:
                return blewEnemyUpdaterPool.GetFreeElement();
            case 3:
            case 10:
            case 15:
                return hurtAngryEnemyUpdaterPool.GetFreeElement();
            case 6:
                return hurtAngryLeftRightWalkUpdaterPool.GetFreeElement();
            case 4:
            case 11:
            case 16:
                return flyEnemyUpdaterPool.GetFreeElement();
            case 7:
            case 12:
            case 17:
                return leftRightFlyEnemyUpdaterPool.GetFreeElement();
            case 2:
            case 9:
            case 14:
                return leftRightWalkPool.GetFreeElement();
            case 19:
                return bigCallBossUpdaterPool.GetFreeElement();
            case 20:
                return meredithBossUpdaterPool.GetFreeElement();
			case 21:
				return transferUpdaterPool.GetFreeElement ();
            // Any code not listed, such as 22 or -1, falls back to a walk updater. FreeBehaviour
            // has no matching default, so such an updater is not returned to walkPool through that
            // path.
            default:
                return walkPool.GetFreeElement();
        }
    }

    /// <summary>
    /// Inits the wave pool.
    /// </summary>
    void InitWavePool()
    {
        // Handed to the pool constructor as its creation delegate; each call yields a new Wave
        // built with its parameterless constructor.
        Func<Wave> CreationHandler = delegate ()
        {
            Wave s = new Wave();
            return s;
        };

        // WhenBusy and WhenFree get empty lambdas, so the handlers themselves change nothing on a
        // Wave when it is fetched or freed.
        Action<Wave> ResetHandler = (Wave v) => { };

        Action<Wave> ResetHandlerb = (Wave v) => { };

        // Object initializer: the constructor takes the creation delegate, then the two handler
        // properties are assigned on the new pool before the field is set.
        wavePool = new Pool<Wave>(CreationHandler)
        {
            WhenBusy = ResetHandler,
            WhenFree = ResetHandlerb
        };
    }

    /// <summary>
    /// Inits the walk pool.
    /// </summary>
    void InitWalkPool()
    {
        // Same pattern as the Wave pool: a parameterless constructor for creation and no-op
        // handlers, so any per-use state on a walk updater is left as it was.
        Func<WalkEnemyUpdater> CreationHandler = delegate ()
        {
            WalkEnemyUpdater s = new WalkEnemyUpdater();
            return s;
        };

        Action<WalkEnemyUpdater> ResetHandler = (WalkEnemyUpdater v) => { };

        Action<WalkEnemyUpdater> ResetHandlerb = (WalkEnemyUpdater v) => { };

        // This single pool backs codes 1, 8 and 13 and the default code in GetBehaviour.
        walkPool = new Pool<WalkEnemyUpdater>(CreationHandler)
        {
            WhenBusy = ResetHandler,
            WhenFree = ResetHandlerb
        };
    }

    /// <summary>
    /// Inits the left right walk pool.
    /// </summary>
    void InitLeftRightWalkPool()
    {
        Func<LeftRightWalkEnemyUpdater> CreationHandler = delegate ()
        {
            LeftRightWalkEnemyUpdater s = new LeftRightWalkEnemyUpdater();
            return s;
        };

        Action<LeftRightWalkEnemyUpdater> ResetHandler = (LeftRightWalkEnemyUpdater v) => { };

        Action<LeftRightWalkEnemyUpdater> ResetHandlerb = (LeftRightWalkEnemyUpdater v) => { };

        // Serves codes 2, 9 and 14 in both switches.
        leftRightWalkPool = new Pool<LeftRightWalkEnemyUpdater>(CreationHandler)
        {
            WhenBusy = ResetHandler,
            WhenFree = ResetHandlerb
        };
    }

    /// <summary>
    /// Inits the fly updater pool.
    /// </summary>
    void InitFlyUpdaterPool()
    {
        Func<FlyEnemyUpdater> CreationHandler = delegate ()
        {
            FlyEnemyUpdater s = new FlyEnemyUpdater();
            return s;
        };

        Action<FlyEnemyUpdater> ResetHandler = (FlyEnemyUpdater v) => { };

        Action<FlyEnemyUpdater> ResetHandlerb = (FlyEnemyUpdater v) => { };

        // Serves codes 4, 11 and 16 in both switches.
        flyEnemyUpdaterPool = new Pool<FlyEnemyUpdater>(CreationHandler)
        {
            WhenBusy = ResetHandler,
            WhenFree = ResetHandlerb
        };
    }

    /// <summary>
    /// Inits the left right fly updater pool.
    /// </summary>
    void InitLeftRightFlyUpdaterPool()
    {
        Func<LeftRightFlyEnemyUpdater> CreationHandler = delegate ()
        {
            LeftRightFlyEnemyUpdater s = new LeftRightFlyEnemyUpdater();
            return s;
        };

        Action<LeftRightFlyEnemyUpdater> ResetHandler = (LeftRightFlyEnemyUpdater v) => { };

        Action<LeftRightFlyEnemyUpdater> ResetHandlerb = (LeftRightFlyEnemyUpdater v) => { };

        // Serves codes 7, 12 and 17 in both switches.
        leftRightFlyEnemyUpdaterPool = new Pool<LeftRightFlyEnemyUpdater>(CreationHandler)
        {
            WhenBusy = ResetHandler,
            WhenFree = ResetHandlerb
        };
    }

    /// <summary>
    /// Inits the L blew updater pool.
    /// </summary>
    void InitLBlewUpdaterPool()
    {
        Func<BlewEnemyUpdater> CreationHandler = delegate ()
        {
            BlewEnemyUpdater s = new BlewEnemyUpdater();
            return s;
        };

        Action<BlewEnemyUpdater> ResetHandler = (BlewEnemyUpdater v) => { };

        Action<BlewEnemyUpdater> ResetHandlerb = (BlewEnemyUpdater v) => { };

        // Serves code 5 alone.
        blewEnemyUpdaterPool = new Pool<BlewEnemyUpdater>(CreationHandler)
        {
            WhenBusy = ResetHandler,
            WhenFree = ResetHandlerb
        };
    }

    /// <summary>
    /// Inits the hurt angry updater pool.
    /// </summary>
    void InitHurtAngryUpdaterPool()
    {
        Func<HurtAngryEnemyUpdater> CreationHandler = delegate ()
        {
            HurtAngryEnemyUpdater s = new HurtAngryEnemyUpdater();
            return s;
        };

        Action<HurtAngryEnemyUpdater> ResetHandler = (HurtAngryEnemyUpdater v) => { };

        Action<HurtAngryEnemyUpdater> ResetHandlerb = (HurtAngryEnemyUpdater v) => { };

        // Serves codes 3, 10 and 15 in both switches.
        hurtAngryEnemyUpdaterPool = new Pool<HurtAngryEnemyUpdater>(CreationHandler)
        {
            WhenBusy = ResetHandler,
            WhenFree = ResetHandlerb
        };
    }

    /// <summary>
    /// Inits the hurt angry left right walk updater pool.
    /// </summary>
    void InitHurtAngryLeftRightWalkUpdaterPool()
    {
        Func<HurtAngryLeftRightWalkUpdater> CreationHandler = delegate ()
        {
            HurtAngryLeftRightWalkUpdater s = new HurtAngryLeftRightWalkUpdater();
            return s;
        };

        Action<HurtAngryLeftRightWalkUpdater> ResetHandler = (HurtAngryLeftRightWalkUpdater v) => { };

        Action<HurtAngryLeftRightWalkUpdater> ResetHandlerb = (HurtAngryLeftRightWalkUpdater v) => { };

        // Serves code 6 alone.
        hurtAngryLeftRightWalkUpdaterPool = new Pool<HurtAngryLeftRightWalkUpdater>(CreationHandler)
        {
            WhenBusy = ResetHandler,
            WhenFree = ResetHandlerb
        };
    }

    /// <summary>
    /// Inits the big call boss updater pool.
    /// </summary>
    void InitBigCallBossUpdaterPool()
    {
        Func<BigCallBossUpdater> CreationHandler = delegate ()
        {
            BigCallBossUpdater s = new BigCallBossUpdater();
            return s;
        };

        Action<BigCallBossUpdater> ResetHandler = (BigCallBossUpdater v) => { };

        Action<BigCallBossUpdater> ResetHandlerb = (BigCallBossUpdater v) => { };

        // Serves code 19 alone.
        bigCallBossUpdaterPool = new Pool<BigCallBossUpdater>(CreationHandler)
        {
            WhenBusy = ResetHandler,
            WhenFree = ResetHandlerb
        };
    }

    /// <summary>
    /// Inits the meredith boss updater pool.
    /// </summary>
    void InitMeredithBossUpdaterPool()
    {
        Func<MeredithBossUpdater> CreationHandler = delegate ()
        {
            MeredithBossUpdater s = new MeredithBossUpdater();
            return s;
        };

        Action<MeredithBossUpdater> ResetHandler = (MeredithBossUpdater v) => { };

        Action<MeredithBossUpdater> ResetHandlerb = (MeredithBossUpdater v) => { };

        // Serves code 20 alone.
        meredithBossUpdaterPool = new Pool<MeredithBossUpdater>(CreationHandler)
        {
            WhenBusy = ResetHandler,
            WhenFree = ResetHandlerb
        };
    }

    /// <summary>
    /// Inits the throw pool.
    /// </summary>
    void InitThrowPool()
    {
        Func<ThrowUpdater> CreationHandler = delegate ()
        {
            ThrowUpdater s = new ThrowUpdater();
            return s;
        };

        Action<ThrowUpdater> ResetHandler = (ThrowUpdater v) => { };

        Action<ThrowUpdater> ResetHandlerb = (ThrowUpdater v) => { };

        // Serves code 0, the first case in both switches.
        throwPool = new Pool<ThrowUpdater>(CreationHandler)
        {
            WhenBusy = ResetHandler,
            WhenFree = ResetHandlerb
        };
    }

    /// <summary>
    /// Builds the pool for code 18 with the same no-op handlers as the others; Init runs it between
    /// the throw pool and the fly pool.
    /// </summary>
    void InitGhostPool()
    {
        Func<GhostEnemyUpdater> CreationHandler = delegate()
        {
            GhostEnemyUpdater s = new GhostEnemyUpdater();
            return s;
        };

        Action<GhostEnemyUpdater> ResetHandler = (GhostEnemyUpdater v) => { };

        Action<GhostEnemyUpdater> ResetHandlerb = (GhostEnemyUpdater v) => { };

        ghostEnemyUpdaterPool = new Pool<GhostEnemyUpdater>(CreationHandler)
        {
            WhenBusy = ResetHandler,
            WhenFree = ResetHandlerb
        };
    }
	/// <summary>
	/// Builds the pool for code 21, the highest code either switch handles; Init creates it last.
	/// </summary>
	void InitTransferPool(){
		
		Func<TransferUpdater> CreationHandler = delegate()
		{
			TransferUpdater s = new TransferUpdater();
			return s;
		};
		
		Action<TransferUpdater> ResetHandler = (TransferUpdater v) => { };
		
		Action<TransferUpdater> ResetHandlerb = (TransferUpdater v) => { };
		
		// A new pool class added here needs a field, a call in Init, a FreeAll line in
		// FreeAllUpdater and matching cases in both switches.
		transferUpdaterPool = new Pool<TransferUpdater>(CreationHandler)
		{
			WhenBusy = ResetHandler,
			WhenFree = ResetHandlerb
		};
	}
}
