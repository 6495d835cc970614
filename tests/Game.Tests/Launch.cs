using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>Starts the game as a new run of the program would: the engine and every static of the game start over
/// (from the values they had when the test run began), PlayerPrefs are read again from their file (kept unless wiped),
/// and the host's scenes are registered.</summary>
static class Launch
{
	static readonly List<KeyValuePair<FieldInfo, object>> statics = new List<KeyValuePair<FieldInfo, object>>();

	/// <summary>Keeps each static of the game as the program starts with it; called once, before any test.</summary>
	public static void Snapshot()
	{
		foreach (Type t in typeof(Menu).Assembly.GetTypes())
		{
			// An open generic type has no statics to read.
			if (t.IsGenericTypeDefinition) continue;
			// The static constructors run first, so the snapshot holds the values they set and not
			// defaults.
			RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) statics.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
		}
	}

	/// <summary>
	/// A shallow copy: arrays are cloned, and lists and dictionaries are rebuilt through a
	/// constructor taking the old one. A test's changes to the collection then never reach the
	/// snapshot, but the elements are shared.
	/// </summary>
	static object Copy(object v)
	{
		if (v is Array) return ((Array)v).Clone();
		if (v is IList || v is IDictionary) return Activator.CreateInstance(v.GetType(), v);
		return v;
	}

	public static void Restart(bool wipeProfile)
	{
		Engine.Reset();
		if (wipeProfile) PlayerPrefs.DeleteAll();
		PlayerPrefs.Reload();
		// Copied again on each restart, so the snapshot stays as it was for the next one.
		foreach (KeyValuePair<FieldInfo, object> s in statics) s.Key.SetValue(null, Copy(s.Value));
		Scenes.Register();
	}

	/// <summary>A new program run that loads the first scene.</summary>
	public static void Menu(bool wipeProfile)
	{
		Restart(wipeProfile);
		Scenes.Load("_menu");
	}
}
