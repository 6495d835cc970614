/*
 * Holds one border object per enemy kind plus the thrown rock, behind a lazily built singleton.
 * The first read of INSTANCE runs Init, which resets FileReader's static tables, loads the named
 * trim and border data, then constructs every border field. Callers then look a border up by
 * category and numeric type through getBorder, which forwards to the enemy or thrown-object
 * switch.
 */
using UnityEngine;

public class BorderManager {

	public Husk1Border husk1Border;
	public HuskPrimeBorder huskPrimeBorder;
	public Husk2Border husk2Border;
	public WraithBorder wraithBorder;
	public BursterBorder bursterBorder;
	public LocustBorder locustBorder;
	public ThumperBorder thumperBorder;
	public HellionBorder hellionBorder;
	public GoliathBorder goliathBorder;
	public Husk3Border husk3Border;
	public AcolyteBorder acolyteBorder;
	public MeredithBorder meredithBorder;

	public RockBorder rockBorder;
	public void Check() {

	}
	private static BorderManager _INSTANCE;
	public static BorderManager INSTANCE {
		get {
			if (_INSTANCE == null) {
				_INSTANCE = new BorderManager();
				// Init runs inside the getter, so the first access pays for all file reads; later
				// reads return the same object.
				_INSTANCE.Init();
			}
			return _INSTANCE;
		}
	}

	public void Init() {
		// Both static tables are cleared before the reads, so a repeated Init starts from empty
		// tables rather than on top of an earlier load.
		FileReader.stringImageAreaData.Clear();
		FileReader.stringTrimPicData.Clear();
		FileReader.readTrimPicDatas(new string[] { "goliath_0","goliath_1","hellion_0","hellion_1","husk1_0","husk2_0","husk2_1","husk3_0","huskprime_0",
			"huskprime_1","locust_0","locust_1","thumper_0","thumper_1","wraith_0","wraith_1","burster_0","burster_1","meredith_0","meredith_1","acolyte_0","acolyte_1","rock_0"});
		FileReader.readBorderInfos(new string[] { "goliath_border","hellion_border","husk1_border","husk2_border","husk3_border"
			,"huskprime_border","locust_border","thumper_border","wraith_border","burster_border","meredith_border","acolyte_border","rock_border"});
		husk1Border = new Husk1Border();
		huskPrimeBorder = new HuskPrimeBorder();
		husk2Border = new Husk2Border();
		wraithBorder = new WraithBorder();
		bursterBorder = new BursterBorder();
		hellionBorder = new HellionBorder();
		goliathBorder = new GoliathBorder();
		locustBorder = new LocustBorder();
		thumperBorder = new ThumperBorder();
		husk3Border = new Husk3Border();
		meredithBorder = new MeredithBorder();
		acolyteBorder = new AcolyteBorder();
		rockBorder = new RockBorder();


	}

	/// <summary>
	/// The int type is cast to the enum of the chosen category; for example ENEMY with
	/// (int)EnemyType.Wraith yields wraithBorder. Any other category returns null without logging.
	/// </summary>
	public AbsObjectBorder getBorder(int category,int type) {
		switch(category) {
		case GeneralCategory.THROW_THING:
			return getThrowThingBorder((FlyObjectType)type);
		case GeneralCategory.ENEMY:
			return getEnemyBorder((EnemyType)type);
		
		}
		return null;
	}

	public AbsObjectBorder getEnemyBorder(EnemyType type) {
		switch(type) {
		case EnemyType.Husk1:
			return husk1Border;
		case EnemyType.HuskPrime:
			return huskPrimeBorder;
		case EnemyType.Husk2:
			return husk2Border;
		case EnemyType.Wraith:
			return wraithBorder;
		case EnemyType.Burster:
			return bursterBorder;
		case EnemyType.Thumper:
			return thumperBorder;
		case EnemyType.Hellion:
			return hellionBorder;
		case EnemyType.Goliath:
			return goliathBorder;
		case EnemyType.Locust:
			return locustBorder;
		case EnemyType.Husk3:
			return husk3Border;
		case EnemyType.Meredith:
			return meredithBorder;
		case EnemyType.Acolyte:
			return acolyteBorder;
	
	
		}
		// Reached for any enemy type without a case; the error is logged and null is returned, so
		// callers get no border.
		Debug.LogError("failed " + type);
		return null;
	}

	public AbsObjectBorder getThrowThingBorder(FlyObjectType type) {
		switch(type) {
		case FlyObjectType.ROCK:
			return rockBorder;
		}
		Debug.LogError("failed " + type);
		return null;
	}
}
