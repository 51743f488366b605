/*
 * Shows a TimeSpan as hours, minutes and seconds; hours come from TotalHours, so 26h 5m 9s shows
 * as 26:05:09.
 */
using UnityEngine;
using UnityEngine.UI;
using CalsaLio.Strange;

namespace CalsaLio.Utils.UI{
	[RequireComponent(typeof(Text))]
	public class TimerField : HText{
	
		public void SetTime(System.TimeSpan time){
			var s = string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
			SetText(s);
		}
	
	}
}
