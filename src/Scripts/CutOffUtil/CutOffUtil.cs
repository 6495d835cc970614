/*
 * Parses a semicolon-separated payload from the ad settings into a date window and eight scaling
 * factors, and sets a static state by comparing today's date with that window.
 */
using UnityEngine;
using Lantevan.BannerAd;

public class CutOffUtil {
	public const int BEFORE=0;
	public const int DURING=1;
	public const int LASTDAY=2;
	public const int PASSED=3;
	public const int ERROR=4;

	public static float[] cutoffs={1.0f,1.0f,1.0f,1.0f,1.0f,1.0f,1.0f,1.0f};
	public static bool isCutoff{
		get{
			return (state==DURING || state==LASTDAY);
		}
	}
	public static int state=ERROR;

	public static System.DateTime startDate;
	public static System.DateTime endDate;

	public static void init(){
		System.DateTime today=System.DateTime.Today;
		string payload=FTAdGlobalSetting.customPayload;
		string[] arr=payload.Split(new char[]{';'},System.StringSplitOptions.RemoveEmptyEntries);
		// Needs at least eleven entries: index 1 is the start date, index 2 the end date, and
		// indices 3 to 10 the eight cutoff values.
		if(arr.Length<11){
			state=ERROR;
			return;
		}
		for(int i=0,_len=arr.Length;i<_len;i++){
			if(arr[i]==null || arr[i].Equals(string.Empty)){
				state=ERROR;
				return;
			}
		}
		
		bool startSuccess=System.DateTime.TryParse(arr[1],out startDate);
		bool endSuccess=System.DateTime.TryParse(arr[2],out endDate);
		if(!startSuccess || !endSuccess || (endDate.CompareTo(startDate)<0)){
			state=ERROR;
			return ;
		}
		// Bounds are inclusive: for a window from the 1st to the 10th, the 10th gives LASTDAY and
		// the 5th gives DURING; only those two states load the factors, so otherwise cutoffs keep
		// their current values.
		bool before=today.CompareTo(startDate)<0;
		if(before){
			state=BEFORE;
		}else{
			bool passed=today.CompareTo(endDate)>0;
			if(passed){
				state=PASSED;
			}else{
				bool lastday=today.CompareTo(endDate)==0;
				if(lastday){
					state=LASTDAY;
					for(int i=0;i<8;i++){
						cutoffs[i]=float.Parse(arr[i+3]);
					}
				}else{
					state=DURING;
					for(int i=0;i<8;i++){
						cutoffs[i]=float.Parse(arr[i+3]);
					}
				}
			}
		}
	}
}
