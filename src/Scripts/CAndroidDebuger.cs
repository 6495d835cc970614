using System.Collections.Generic;

public class CAndroidDebuger
{
	public static List<string> pake = new List<string>();

	public static void Log(string tag)
	{
		int count = CAndroidDebuger.pake.Count;
		bool flag = false;
		for (int i = 0; i < count; i++)
		{
			if (CAndroidDebuger.pake[i] == tag)
			{
				flag = true;
			}
		}
		if (!flag)
		{
			CAndroidDebuger.pake.Add(tag);
		}
	}

	public static void ToDebug()
	{
	}
}
