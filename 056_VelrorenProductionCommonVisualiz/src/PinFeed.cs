/*
 * Turns pin ids into added-pin events: Update resolves the id in a read-only model, has the
 * factory build an IPinAdded and pushes it to Outlet subscribers.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Velroren.Production.Common.Visualization.Primitives;

using static System.Diagnostics.Debug;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    /// <summary>
    /// Convenience class that combines multiple classes to easily 
    /// emit events for pins
    /// </summary>
    public sealed class PinFeed : IPinFeed
    {
        IPinChangeFactory _factory;
        Subject<IPinAdded> _outlet;
        bool _isDisposed;

        public PinFeed()
            : this(new PinChangeFactory())
        {
        }

        internal PinFeed(IPinChangeFactory factory)
        {
            _factory = factory;
            _outlet = new Subject<IPinAdded>();
        }

        ~PinFeed()
        {
            Dispose(false);
        }

        /// <summary>
        /// AsObservable hides the subject, so subscribers cannot push values into it themselves.
        /// </summary>
        public IObservable<IPinAdded> Outlet => _outlet.AsObservable();

        public void Update(Id id, IReadOnlyModel queryable)
        {
            // An id the model cannot resolve is ignored and nothing is emitted.
            if (!queryable.TryResolve(id, out IReadOnlyPin pin))
            {
                return;
            }

            // Deleted pins throw instead of being skipped, because only additions can be emitted.
            if (pin.IsDeleted)
            {
                throw new NotSupportedException("The PinFeed does not support deletion of pins");
            }

            IPinAdded added = _factory.CreateAddedPin(pin);
            _outlet.OnNext(added);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose releases the subject. The finalizer path just marks the
        /// instance disposed, and a repeated call skips the release.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            if (!_isDisposed & isDisposing)
            {
                _outlet.Dispose();
                _outlet = null;
            }

            _isDisposed = true;
        }
    }
}
