/*
 * Restarts the sliding interval on every mouse or keyboard input that WPF pre-processes, so the
 * action runs only after the given milliseconds pass with no such input. The input hook is added
 * in Start and removed in Stop, and the base calls Stop on each tick.
 */
using System;
using System.Windows.Input;

namespace Velroren.Production.Engineering.UI.Utility
{
	public class SlidingIdleTimer : SlidingIntervalTimer
	{
		public SlidingIdleTimer(int idleMilliseconds, Action idleAction)
			: base(idleMilliseconds, idleAction)
		{
		}

		protected override void Start()
		{
			InputManager.Current.PreProcessInput += OnPreProcessInput;
			base.Start();
		}

		protected override void Stop()
		{
			InputManager.Current.PreProcessInput -= OnPreProcessInput;
			base.Stop();
		}

		private void OnPreProcessInput(object sender, PreProcessInputEventArgs e)
		{
			var inputEventArgs = e.StagingItem.Input;

			if (inputEventArgs is MouseEventArgs || inputEventArgs is KeyboardEventArgs)
			{
				Restart();
			}
		}
	}
}
