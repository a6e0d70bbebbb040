/*
 * Runs an action once, after a delay that each Restart call pushes back, using a DispatcherTimer
 * at ApplicationIdle priority on the current thread's dispatcher. Nothing runs until the first
 * Restart, which creates the timer through Start; later calls toggle IsEnabled to reset the
 * countdown. A tick discards the timer before running the action, so another Restart is needed to
 * run it again.
 */
using System;
using System.Windows.Threading;

namespace Velroren.Production.Engineering.UI.Utility
{
	public class SlidingIntervalTimer : IDisposable
	{
		private readonly int _intervalMilliseconds;
		private readonly Action _intervalAction;

		private DispatcherTimer _timer;

		public SlidingIntervalTimer(int intervalMilliseconds, Action intervalAction)
		{
			if (intervalAction == null)
			{
				throw new ArgumentNullException("intervalAction");
			}

			_intervalMilliseconds = intervalMilliseconds;
			_intervalAction = intervalAction;
		}

		public void Dispose()
		{
			Stop();
		}

		public void Restart()
		{
			if (_timer == null)
			{
				Start();
			}
			else
			{
				_timer.IsEnabled = false;
				_timer.IsEnabled = true;
			}
		}

		protected virtual void Start()
		{
			_timer = new DispatcherTimer(DispatcherPriority.ApplicationIdle)
			{
				Interval = TimeSpan.FromMilliseconds(_intervalMilliseconds),
				IsEnabled = true
			};
			_timer.Tick += OnTick;
		}

		protected virtual void Stop()
		{
			if (_timer != null)
			{
				_timer.IsEnabled = false;
				_timer.Tick -= OnTick;
				_timer = null;
			}
		}

		private void OnTick(object sender, EventArgs e)
		{
			// Stopping first means an action that calls Restart gets a fresh timer instead of
			// toggling the discarded one.
			Stop();
			_intervalAction();
		}
	}
}
