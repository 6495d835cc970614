using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
	/// <summary>Each test run keeps its PlayerPrefs and the editor tools' Assets folder in a folder of its own, and the game's log stays off the console.</summary>
	[ModuleInitializer]
	internal static void Init()
	{
		// A new folder for each run keeps one run's PlayerPrefs from reaching the next.
		string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"), "playerprefs.json");
		Environment.SetEnvironmentVariable(UnityEngine.PlayerPrefs.PathVariable, prefs);
		UnityEngine.Application.dataPath = Path.Combine(Path.GetDirectoryName(prefs), "Assets"); // what the editor's tools write
		UnityEngine.Debug.echo = false;
		// This is taken after the paths are set, so the snapshot uses this run's folder.
		Launch.Snapshot();
	}
}
