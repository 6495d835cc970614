/*
 * Keeps a static list of distinct tags; Log adds a tag only if it is not already listed.
 */
using System.Collections.Generic;

public class CAndroidDebuger
{
	public static List<string> loggedTags = new List<string>();

	public static void Log(string tag)
	{
		int count = CAndroidDebuger.loggedTags.Count;
		bool found = false;
		for (int i = 0; i < count; i++)
		{
			if (CAndroidDebuger.loggedTags[i] == tag)
			{
				found = true;
			}
		}
		if (!found)
		{
			CAndroidDebuger.loggedTags.Add(tag);
		}
	}

	public static void ToDebug()
	{
	}
}
