/*
 * Tracks the calendar day in PlayerPrefs. When Refresh finds that the stored day differs from
 * today, it resets the daily counters in Profile and either advances or restarts a consecutive-day
 * count. Dates are written in the invariant "s" format, and older values stored in the device's
 * format are still parsed.
 */
using UnityEngine;

public class DateUtil {

	public DateUtil () {
	}
	
	public static void Refresh()
	{
		bool refreshed = false;
		System.DateTime now = System.DateTime.Now;
		bool stored = PlayerPrefs.GetInt("isDateStored", 0) >= 1;
		// A missing or zero flag means first run: only the date is stored, and Profile is left
		// untouched.
		if(!stored){
			PlayerPrefs.SetInt("isDateStored", 1);
			refreshed = true;
			Constants.isNewDay = true;
			
			PlayerPrefs.SetString("lastDate", now.ToString("s", System.Globalization.CultureInfo.InvariantCulture));
		}else{
			System.DateTime yesterday = now.AddDays(-1);
			System.DateTime last;
			if(!System.DateTime.TryParseExact( PlayerPrefs.GetString("lastDate"), "s", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out last ))
				last = System.DateTime.Parse( PlayerPrefs.GetString("lastDate") ); // a date stored before in the device's own format
			if(!isSameDay(last,now)){
				PlayerPrefs.SetString("lastDate", now.ToString("s", System.Globalization.CultureInfo.InvariantCulture));
				refreshed = true;
				Constants.isNewDay = true;
				
				Profile.todayFreeSpin1 = 1;
				Profile.todayFreeSpin2 = 1;
				Profile.UpdateSlot();
				
				Profile.todayEnemyKill = 0;
				Profile.todayMissionFinished = 0;
				Profile.todayEnemyDailyTaskIndex = 0;
				Profile.todayMissionDailyTaskIndex = 0;
				Profile.todayVideoDailyTaskWatched = false;
				Profile.todayOfferwallDailyTaskFinished = false;
				Profile.UpdateDailyTask();

				// If the last date is exactly yesterday (last 3rd, now 4th), the streak grows; a
				// longer gap or a clock moved back restarts it at 1.
				if(isSameDay(yesterday, last)){
					Profile.currentDay ++;
					Profile.UpdateExp();
				}else{
					Profile.currentDay = 1;
					Profile.UpdateExp();
				}
			}
		}
	}
	
	public static bool isSameDay(System.DateTime day1, System.DateTime day2)
	{
		// Compares only year, month and day, so 23:59 and 00:01 of the next day count as different
		// days.
		return day1.Year == day2.Year && day1.Month == day2.Month && day1.Day == day2.Day;
	}
}
