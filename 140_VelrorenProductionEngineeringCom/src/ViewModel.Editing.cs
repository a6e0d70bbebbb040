using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// What the editors' view models do with their subscriptions, errors and background work:
    /// end one subscription early, suspend those to one publisher while they change it
    /// themselves, keep their own property errors, and start work off the UI thread.
    /// </summary>
    public abstract partial class ViewModel
    {
        /// <summary>The view model's own errors by property name, reported by its property errors.</summary>
        protected readonly Dictionary<string, string> propertyErrors = new Dictionary<string, string>();

        /// <summary>Cancels the view model's background work (for example a calculation that a newer input replaces).</summary>
        protected CancellationTokenSource CancellationTokenSource { get; set; } = new CancellationTokenSource();

        /// <summary>Ends a subscription made through RegisterSubscription before this view model is disposed.</summary>
        protected void UnregisterSubscription(ISubscription subscription)
        {
            if (subscription == null)
                return;
            _subscriptions.Remove(subscription);
            subscription.Dispose();
        }

        /// <summary>Suspends the kept subscriptions to a publisher until the returned token is disposed.</summary>
        protected IDisposable SuspendSubscriptions(object publisher)
        {
            var suspended = _subscriptions.Where(item => Equals(item.Publisher, publisher)).Select(item => item.Suspend()).ToList();
            return new Resumer(suspended);
        }

        /// <summary>Starts work on a background thread and keeps it while it runs.</summary>
        protected Task RegisterNewTask(Action work)
        {
            return RegisterTask(Task.Run(work));
        }

        private sealed class Resumer : IDisposable
        {
            private readonly List<IDisposable> _suspended;

            public Resumer(List<IDisposable> suspended)
            {
                _suspended = suspended;
            }

            public void Dispose()
            {
                foreach (var token in _suspended)
                    token.Dispose();
                _suspended.Clear();
            }
        }
    }
}
