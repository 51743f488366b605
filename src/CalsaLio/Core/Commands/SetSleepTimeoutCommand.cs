/*
 * Keeps the device screen from dimming or sleeping while the app runs.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Core.Commands
{
	public class SetSleepTimeoutCommand : HCommand
	{
		public override void Execute() => Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
