/*
 * in-game constants: the action indexes (AbsGameObject.setAction) and the defaults of a generated stage
 */
public class Constant
{
	public const int IAWalk = 0;
	public const int IAStop = 2;
	public const int IAThrow = 3;
	public const int IAAttack = 7;
	public const int IAHurt = 8;
	public const int IACall = 9;
	public const int IARun = 16;
	public const int IAAttack1 = 17;

	public static int platform = 0;

	//the frame sequence (and border) name of an action; 5, 6 and 15 are the die, die back and break actions
	public static string ActionName(int action){
		switch (action) {
		case IAWalk:
			return "w";
		case IAStop:
			return "s";
		case IAThrow:
			return "throw";
		case 5:
			return "d";
		case 6:
			return "dieback";
		case IAAttack:
			return "a";
		case IAHurt:
			return "beat";
		case IACall:
			return "c";
		case 15:
			return "b";
		case IARun:
			return "r";
		case IAAttack1:
			return "a1";
		}
		return string.Empty;
	}

	public static string getEnemyUniKey(EnemyType type){
		return ZombieNameTypeCollection.INSTANCE.FindString(type);
	}

	//the updater ids come in three rows (GameInstance.GetBehaviour): 1-7 normal, 8-12 fast, 13-17 slow
	//returns AbsEnemy.setDatas' type: 0 fast, 1 normal, 2 slow
	public static int getSpeedType(int behaviourType){
		if (behaviourType >= 8 && behaviourType <= 12) {
			return 0;
		}
		if (behaviourType >= 13 && behaviourType <= 17) {
			return 2;
		}
		return 1;
	}

	//frames
	public static int GetEnemyInterval(){
		return 30;
	}

	public static int GetWaveInterval(int enemyNumber){
		return 60 + 30 * enemyNumber;
	}

	//a generated stage (StageData.setBaseData) before its word item is set
	public static int GetWaveMaxEnemyNumber(){
		return 8;
	}

	public static EnemyType GetBossType(){
		return EnemyType.HuskPrime;
	}

	public static MapType GetMapType(){
		return MapType.BG_Omega;
	}

	public static int GetStageCashReward(){
		return 1000;
	}

	public static int GetStageXpReward(){
		return 180;
	}

	public static int GetStageKillNumber(){
		return 30;
	}

	public static int GetStageSurviveTime(){
		return 60;
	}

	public static MistType GetMistLevel(){
		return MistType.MIST_NOT;
	}
}
