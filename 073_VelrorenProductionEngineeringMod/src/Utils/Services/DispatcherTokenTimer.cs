/*
 * Runs a callback once, on the dispatcher thread, after a given number of minutes. The public
 * parameterless instance acts as a factory: CreateInstance returns a new timer bound to its
 * callback. StartTimer stops any pending countdown and rearms the same DispatcherTimer with the
 * new interval. The first tick stops the timer and then invokes the callback.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
    public class DispatcherTokenTimer : ITokenTimer
    {
        private DispatcherTimer timer;

        public DispatcherTokenTimer()
        {

        }

        private DispatcherTokenTimer(Action action)
        {
            Action = action;
        }

        public ITokenTimer CreateInstance(Action action)
        {
            return new DispatcherTokenTimer(action);
        }

        private Action Action { get; }
        private bool TimerStarted { get; set; }

        public void StartTimer(double minutes)
        {
            DateTime elapseDateTime = DateTime.Now.AddMinutes(minutes);
            InitializeTimer(TimeSpan.FromMinutes(minutes));
            NuLogger.Debug($"Timer event will be triggered at {elapseDateTime} ...");
        }

        public void StopTimer()
        {
            if (timer != null)
            {
                timer.Stop();
                NuLogger.Debug("Finished monitoring token");
            }
            TimerStarted = false;
        }

        private void InitializeTimer(TimeSpan timeSpan)
        {
            StopTimer();

            if (timer == null)
            {
                timer = new DispatcherTimer();
                // The Tick handler is attached only when the timer is first created, so later
                // restarts reuse it without adding duplicate handlers.
                timer.Tick += OnTimerElapsed;
            }

            timer.Interval = timeSpan;
            timer.Start();

            TimerStarted = true;
        }

        private void OnTimerElapsed(object sender, EventArgs e)
        {
            // Stopping before invoking makes the timer one-shot; without it the callback would
            // repeat every interval.
            StopTimer();
            Action.Invoke();
        }
    }
}
