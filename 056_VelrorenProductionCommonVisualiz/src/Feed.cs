namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using System;
    using System.Collections.Generic;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;
    using Velroren.Production.Common.Visualization.Primitives;

    /// <summary>
    /// Base class for feeds.
    /// </summary>
    /// <typeparam name="T">The type of feed events that are published by this feed.</typeparam>
    public abstract class Feed<T> : IFeed<T>
    {
        /// <summary>
        /// The outlet subject for publishing events.
        /// </summary>
        private readonly Subject<T> _outletSubject;

        /// <summary>
        /// One subject per feed; every subscriber to Outlet shares it and sees only events
        /// published after subscribing.
        /// </summary>
        protected Feed()
        {
            _outletSubject = new Subject<T>();
        }

        /// <inheritdoc />
        public IObservable<T> Outlet => _outletSubject.AsObservable();

        /// <inheritdoc />
        public abstract void Update(Id changeLog, IReadOnlyModel queryable);

        /// <summary>
        /// Publishes a single event to the outlet.
        /// </summary>
        protected void PublishEvent(T ev)
        {
            // Null means there is nothing to publish, so helpers may return null instead of an
            // event.
            if (ev == null)
            {
                return;
            }

            _outletSubject.OnNext(ev);
        }

        /// <summary>
        /// A null sequence is ignored; null items inside it are skipped one by one by PublishEvent.
        /// </summary>
        protected void PublishEvents(IEnumerable<T> eventCollection)
        {
            if (eventCollection == null)
            {
                return;
            }

            eventCollection.ForEach(PublishEvent);
        }
    }
}
