using UnityEngine;

// Changes scene ("_game" from the ready menu, "_menu" at the end of a mission).
public static class LoadingScene
{
	public static void ShowLoadLevel(string levelName)
	{
		Application.LoadLevel(levelName);
	}
}
