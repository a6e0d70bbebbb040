using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Threading;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// A timer that ticks on the dispatcher of the thread that made it.
    /// </summary>
    public sealed class DispatcherTimerWrapper : ITimerWrapper
    {
        private readonly DispatcherTimer _timer = new DispatcherTimer();

        public IObservable<EventPattern<EventArgs>> Tick => Observable.FromEventPattern<EventHandler, EventArgs>(h => _timer.Tick += h, h => _timer.Tick -= h);

        public void Start()
        {
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }
    }
}
