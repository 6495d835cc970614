/// <summary>
/// Holds one speed record for each listed enemy type in a singleton that is created on first use.
/// GetSpeed maps an EnemyType to its record and returns null for any type without one, so callers
/// must check the result. Each record stores a signed forward speed and a left-right speed. Fast
/// and slow values are derived from the forward speed alone.
/// </summary>
public class EnemySpeed
{
	private static EnemySpeed _INSTANCE;


	private EnemySpeedWraper husk1Wraper;
	private EnemySpeedWraper huskPrimeWraper;
	private EnemySpeedWraper husk2Wraper;

	private EnemySpeedWraper bursterWraper;
	private EnemySpeedWraper wraithWraper;
	private EnemySpeedWraper thumperWraper;
	private EnemySpeedWraper hellionWraper;
	private EnemySpeedWraper goliathWraper;
	private EnemySpeedWraper husk3Wraper;
	private EnemySpeedWraper locustWraper;
	private EnemySpeedWraper meredithWraper;
	private EnemySpeedWraper acolyteWraper;

	public EnemySpeed ()
	{
		// The first argument is the forward speed and is negative for every type. The second is
		// the left-right speed.
		husk1Wraper = new EnemySpeedWraper (-1.8f, 0.375f);
		huskPrimeWraper = new EnemySpeedWraper (-3.6f, 0.6f);
		husk2Wraper = new EnemySpeedWraper (-3.6f, 0.45f);
		//生物的行走速度随等级增加而增加：从慢到快 Hellion < Goliath < Butchers/Revenants/Crawlers = Locusts = Cremators = Brutes = Husk < Wraiths = Thumpers < Burster < Abominations/Hellions = Terrors + Headless Horrors"字面意思
		//这里随便预设几个
		bursterWraper = new EnemySpeedWraper (-5.4f, 0.6f);

		wraithWraper = new EnemySpeedWraper (-4.0f, 0.32f);
		thumperWraper = new EnemySpeedWraper (-1.8f, 0.48f);
		hellionWraper = new EnemySpeedWraper (-3.6f, 1.35f);
		goliathWraper = new EnemySpeedWraper (-1.8f, 0.45f);
		husk3Wraper = new EnemySpeedWraper (-1.8f, 0.45f);
		locustWraper = new EnemySpeedWraper (-1.8f, 0.5f);
		meredithWraper = new EnemySpeedWraper (-1.8f, 0.45f);
		acolyteWraper = new EnemySpeedWraper (-2.7f, 0.45f);

	}

	/// <summary>
	/// Built on the first read, and every later read returns the same instance.
	/// </summary>
	public static EnemySpeed INSTANCE {
		get {

			if (_INSTANCE == null) {
				_INSTANCE = new EnemySpeed ();
			}
			return _INSTANCE;

		}
	}

	public EnemySpeedWraper GetSpeed (EnemyType type)
	{
		switch (type) {
		case EnemyType.Husk1:
			return husk1Wraper;
		case EnemyType.HuskPrime:
			return huskPrimeWraper;
		case EnemyType.Husk2:
			return husk2Wraper;
		case EnemyType.Wraith:
			return wraithWraper;
		case EnemyType.Thumper:
			return thumperWraper;
		case EnemyType.Burster:
			return bursterWraper;
		case EnemyType.Hellion:
			return hellionWraper;
		case EnemyType.Locust:
			return locustWraper;
		case EnemyType.Goliath:
			return goliathWraper;
		case EnemyType.Husk3:
			return husk3Wraper;
		case EnemyType.Meredith:
			return meredithWraper;
		case EnemyType.Acolyte:
			return acolyteWraper;
		// Any type not matched above gets null, not a default record.
		default:
			return null;

		}
	}
}

public class EnemySpeedWraper
{
	//这个敌人 的 已知速度
	private  float forwardSpeed;

	/// <summary>
	/// 左右移动速度 左右一样 游戏逻辑要求
	/// </summary>
	public float leftRightSpeed;


	/// <summary>
	/// leftRightSpeed is stored exactly as given and has no fast or slow variant.
	/// </summary>
	public EnemySpeedWraper (float forward, float leftRightSpeed)
	{
		this.forwardSpeed = forward;
		this.leftRightSpeed = leftRightSpeed;
	}

	public float fastSpeed {
		get {
			// Doubling keeps the sign, so husk1's -1.8 gives -3.6 here.
			return forwardSpeed * 2;
		}
	}

	public float normalSpeed {
		get {
			return forwardSpeed;
		}
	}

	public float slowSpeed {
		get {
			// Halving keeps the sign too, so husk1's -1.8 gives -0.9.
			return forwardSpeed * 0.5f;
		}
	}
}
