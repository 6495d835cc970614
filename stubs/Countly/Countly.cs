// Stand-in for the Countly Unity SDK (Countly, CountlyEvent): events posted are kept in memory and sent nowhere.
using System.Collections.Generic;

public class Countly
{
	public static readonly Countly Instance = new Countly();
	/// <summary>Every event posted, in order.</summary>
	public readonly List<CountlyEvent> events = new List<CountlyEvent>();
	public void PostEvent(CountlyEvent evt) { events.Add(evt); }
}

public class CountlyEvent
{
	public string Key;
	public int Count;
	public double Sum;
	public Dictionary<string, string> Segmentation;
}
