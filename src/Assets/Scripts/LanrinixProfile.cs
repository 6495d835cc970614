/*
 * Static properties that read and write persistent progress directly through PlayerPrefs, with no
 * caching. The stored values are the current stage, the boss count, boss unlocks, mission
 * completion and a movie flag. Booleans are stored as 1 or 0. BossAvaiType picks a random boss
 * from the unlock flags.
 */
using System.Collections.Generic;

using UnityEngine;

public class LanrinixProfile
{
	public LanrinixProfile()
	{
	}

	public static int currentMainStageIndex
	{
		get
		{
			return PlayerPrefs.GetInt("currentMainStageIndex", 0);
		}
		set
		{
			PlayerPrefs.SetInt("currentMainStageIndex", value);
		}
	}

	public static int GetGunType(int type)
	{
		// A negative type gives -1, 0 to 6 gives 0, and anything above 6 gives 1. For example, 7
		// gives 1.
		if (type < 0)
		{
			return -1;
		}
		if (type <= 6)
		{
			return 0;
		}
		return 1;
	}

	public static bool isPreEvoGun
	{
		get
		{
			// The default is 1, so this reads true until it is explicitly cleared, unlike the
			// other flags.
			return PlayerPrefs.GetInt("isPreEvoGun", 1) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("isPreEvoGun", value ? 1 : 0);
		}
	}

	public static int bossLevelEmpty
	{
		get
		{
			return PlayerPrefs.GetInt("bossLevelEmpty", 0);
		}
		set
		{
			PlayerPrefs.SetInt("bossLevelEmpty", value);
		}
	}

	public static int BossNumber
	{
		get
		{
			// BossNumber defaults to 1 when the key is absent.
			return PlayerPrefs.GetInt("BossNumber", 1);
		}
		set
		{
			PlayerPrefs.SetInt("BossNumber", value);
		}
	}

	public static EnemyType BossAvaiType
	{
		get
		{
			// Each unlocked boss is equally likely, because the int Random.Range excludes its
			// upper bound. For example, with two unlocked the call is Range(0, 2). With none
			// unlocked, the result falls back to HuskPrime.
			List<int> list = new List<int>();
			if (LanrinixProfile.IsMeredithUnlock)
			{
				list.Add((int)EnemyType.Meredith);
			}
			if (LanrinixProfile.IsAcolyteUnlock)
			{
				list.Add((int)EnemyType.Acolyte);
			}
			if (LanrinixProfile.IsHuskPrimeUnlock)
			{
				list.Add((int)EnemyType.HuskPrime);
			}
			if (list.Count <= 0)
			{
				return EnemyType.HuskPrime;
			}
			return (EnemyType)list[Random.Range(0, list.Count)];
		}
	}

	public static bool IsMeredithUnlock
	{
		get
		{
			// Only a stored value of exactly 1 reads as true.
			return PlayerPrefs.GetInt("IsMeredithUnlock", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("IsMeredithUnlock", value ? 1 : 0);
		}
	}

	public static bool IsAcolyteUnlock
	{
		get
		{
			return PlayerPrefs.GetInt("IsAcolyteUnlock", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("IsAcolyteUnlock", value ? 1 : 0);
		}
	}

	public static bool IsHuskPrimeUnlock
	{
		get
		{
			return PlayerPrefs.GetInt("IsHuskPrimeUnlock", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("IsHuskPrimeUnlock", value ? 1 : 0);
		}
	}

	public static bool IsMission4Finshed
	{
		get
		{
			return PlayerPrefs.GetInt("IsMission4Finshed", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("IsMission4Finshed", value ? 1 : 0);
		}
	}

	public static bool IsMission5Finshed
	{
		get
		{
			return PlayerPrefs.GetInt("IsMission5Finshed", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("IsMission5Finshed", value ? 1 : 0);
		}
	}

	public static bool IsMission8Finished
	{
		get
		{
			return PlayerPrefs.GetInt("IsMission8Finished", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("IsMission8Finished", value ? 1 : 0);
		}
	}

	public static bool isFirstMovieShow
	{
		get
		{
			// The key differs from the property name, so renaming it would lose stored values.
			return PlayerPrefs.GetInt("isFirstMovieSet", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("isFirstMovieSet", value ? 1 : 0);
		}
	}
}
