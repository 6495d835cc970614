/*
 * Wraps posting of custom analytics events: each overload builds an event with the given key and a
 * count of one, optionally attaches a segmentation map and a numeric sum, and posts it through the
 * shared Countly instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class CountlyController {
	public static void recordEvent(string eventName){
		CountlyEvent evt=new CountlyEvent();
		evt.Key=eventName;
		evt.Count=1;
		Countly.Instance.PostEvent(evt);
	}
	
	public static void recordEvent(string eventName,double sum){
		CountlyEvent evt=new CountlyEvent();
		evt.Key=eventName;
		evt.Count=1;
		evt.Sum=sum;
		Countly.Instance.PostEvent(evt);
	}
	
	public static void recordEvent(string eventName,Dictionary<string,string> seg){
		CountlyEvent evt=new CountlyEvent();
		evt.Key=eventName;
		evt.Count=1;
		evt.Segmentation=seg;
		Countly.Instance.PostEvent(evt);
	}
	
	public static void recordEvent(string eventName,Dictionary<string,string> seg,double sum){
		CountlyEvent evt=new CountlyEvent();
		evt.Key=eventName;
		evt.Count=1;
		evt.Segmentation=seg;
		evt.Sum=sum;
		Countly.Instance.PostEvent(evt);
	}
	
}
