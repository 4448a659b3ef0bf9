/*
 * Starts a two-second timer whose handler marshals an action onto the WPF UI thread, then stops
 * the timer.
 */
using System;

namespace NovelPPMManualControlBox
{
	public class DelayTrigger
	{
		public static void BtnDelayTrigger()
		{
			System.Timers.Timer delay = new System.Timers.Timer();
			delay.Interval = 2000;
			delay.Elapsed += (e, i) =>
		   {
			   System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
			   {

			   }));
			   // Stopping here keeps the timer from repeating every 2000 ms, since AutoReset is
			   // left at its default.
			   delay.Stop();
		   };
			delay.Start();
		}
	}
}
