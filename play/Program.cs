// The example host: registers the game's scenes, loads _menu as the first scene and runs frames, printing the game's log.
// Usage: dotnet run --project play [frames]   (PlayerPrefs are kept in the file UNITY_PLAYERPREFS names, else ./playerprefs.json)
using System;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 300;
		Application.platform = RuntimePlatform.Android;
		Scenes.Register();
		Scenes.Load("_menu");
		Engine.Frames(frames);
		PlayerPrefs.Save();
		Console.WriteLine("Scene " + Application.loadedLevelName + " after " + Time.frameCount + " frames; " + Engine.errors.Count + " script errors.");
	}
}
