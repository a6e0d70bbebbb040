/*
 * Feeds an IPresentationQueue with add, remove and change notices for domain objects of type T.
 * The constructor looks up the facade accessor for T through the service directory and subscribes
 * to its created, deleted and changed events. It then queues the starting items as added. An
 * optional filter limits every one of these paths to matching objects. Until Dispose releases the
 * three subscriptions, the handlers keep pushing into the same sink.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    /// <summary>
    /// The base event source for when we're tracking objects of a particular type from the library.
    /// </summary>
    internal class GenericEventSource<T> : IDisposable where T : ModelItem
    {
        protected readonly IPresentationQueue EventSink;
        /// <summary>
        /// Predicate applied to the initial items and to every event; when it is null, every object
        /// of type T passes.
        /// </summary>
        protected readonly Func<T, bool> Filter;

        /// <summary>
        /// Holds the accessor subscriptions so Dispose can release them; the list is cleared
        /// afterwards, so a second Dispose call has nothing left to release.
        /// </summary>
        protected readonly ICollection<IDisposable> Subscriptions;
        //
        // Constructor(s).
        //

        public GenericEventSource(IPresentationQueue eventSink, IEnumerable<T> items, Func<T, bool> filter = null)
        {
            EventSink = eventSink;
            Filter = filter;
            Subscriptions = new List<IDisposable>();

            var host = ServiceDirectory.GetService<IDomainObjectHost>();
            // The accessor returned for typeof(T) must be an AbstractOdtFacadeAccessor, or this
            // cast throws an InvalidCastException.
            var accessor = (AbstractOdtFacadeAccessor) host.GetFacadeAccessor(typeof (T));

            // The three subscriptions are registered before the initial items are queued by
            // Initialize.
            Subscriptions.Add(new AccessorCreatedSubscription(accessor, OnCreated, false));
            Subscriptions.Add(new AccessorDeletedSubscription(accessor, OnDeleted, false));
            Subscriptions.Add(new AccessorChangedSubscription(accessor, OnChanged, false));

            Initialize(items);
        }
        //
        // Public methods - IDisposable.
        //

        public void Dispose()
        {
            Dispose(true);
        }
        //
        // Protected methods.
        //

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Subscriptions.DisposeAll();
                Subscriptions.Clear();
            }
        }

        /// <summary>
        /// Queue up the initial objects to the event sink.
        /// </summary>
        protected virtual void Initialize(IEnumerable<T> items)
        {
            if (items != null)
            {
                // The result is turned into an array so the filter runs only once and the Any
                // check and the queue call see the same items; an empty result queues nothing.
                var itemsArray = (Filter != null ? items.Where(Filter) : items).ToArray();
                if (itemsArray.Any())
                {
                    EventSink.QueueAdded(itemsArray);
                }
            }
        }

        protected virtual void OnCreated(object sender, DomainObjectEventGroup e)
        {
            // An event group can carry several event args; only DomainObjectEventArgs whose
            // affected object is a T are kept, so other types in the same group are ignored.
            IEnumerable<T> newObjects = e.OfType<DomainObjectEventArgs>()
                                         .Select(x => x.AffectedObject)
                                         .OfType<T>();

            var itemsArray = (Filter != null ? newObjects.Where(Filter) : newObjects).ToArray();
            if (itemsArray.Any())
            {
                EventSink.QueueAdded(itemsArray);
            }
        }

        protected virtual void OnDeleted(object sender, DomainObjectEventGroup e)
        {
            IEnumerable<T> newObjects = e.OfType<DomainObjectEventArgs>()
                                         .Select(x => x.AffectedObject)
                                         .OfType<T>();

            var itemsArray = (Filter != null ? newObjects.Where(Filter) : newObjects).ToArray();
            if (itemsArray.Any())
            {
                // Removals are queued by DurableId, not by the object itself.
                EventSink.QueueRemoved(itemsArray.Select(i => i.DurableId).ToArray());
            }
        }

        /// <summary>
        /// Queues at most one refresh per event, and only when at least one changed property is Id,
        /// Type, HasError, Network or IsOff. For example, a change naming an unlisted property and
        /// then Network queues a single ModelItemRefresh when Network is reached; a change naming
        /// only unlisted properties queues nothing.
        /// </summary>
        protected virtual void OnChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // Make sure this is the right object type.
            if ((e.AffectedObject as T) == null)
            {
                return;
            }

            // See if it fails the filter.
            if ((Filter != null) && !Filter((T) e.AffectedObject))
            {
                return;
            }

            // Determine which properties were affected.
            foreach (string propertyName in e.PropertyNames)
            {
                // We are filtering out property changes that don't alter the location.
                switch (propertyName)
                {
                    case Equipment.IdPropertyName:
                    case Equipment.TypePropertyName:
                    case Equipment.HasErrorPropertyName:
                    case Equipment.NetworkPropertyName:
                    case Equipment.IsOffPropertyName:
                        break;

                    default:
                        // Moves on to the next property name, skipping the queue call below.
                        continue; // out of switch
                }

                // Otherwise, we catch the change, let the parent event source queue it, and we're done.
                var item = (ModelItem) e.AffectedObject;
                EventSink.QueueChanged(item.DurableId, new ModelItemRefresh(item));
                // Returning here keeps it to one refresh, even when several listed properties
                // changed.
                return;

            }
        }
    }
}
