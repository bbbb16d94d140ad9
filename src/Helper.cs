using UnityEngine;

public static class Helper {
	/// <summary>
	/// Splits seconds into minutes, seconds and hundredths, e.g. 75.5 gives "1:15.50".
	/// </summary>
	public static string SecondsToTime (float seconds){
				
		//Get the seconds
		int sec = ((int)seconds) % 60;
		
		//Get the minutes
		int min = ((int)seconds) / 60;
		
		//Get second by after-coma digit
		float sec_float = seconds - ((int)seconds);
		
		//Return a string
		return string.Format("{0:0}:{1:00}{2:.00}", min, sec, sec_float);
	}
}
