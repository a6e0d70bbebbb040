/*
 * Tracks two- or three-phase separators with no filter. On top of the base change handling, an
 * IsOn change queues a refresh for the separator and for the link or flowline on each of its
 * outlet ports. The constructor throws for any other T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    /// <summary>
    /// Used to track when separators are added or removed from the given network.
    /// </summary>
    internal class SeparatorEventSource<T> : GenericEventSource<T> where T : ModelItem
    {
        //
        // Constructor(s).
        //

        public SeparatorEventSource(IPresentationQueue eventSink, IEnumerable<T> items) : base(eventSink, items)
        {
            Type t = typeof(T);
            // The test compares exact types, so any other T, including a subclass of either
            // separator, throws.
            if ((t != typeof(TwoPhaseSeparator)) && (t != typeof(ThreePhaseSeparator)))
            {
                throw new InvalidOperationException(
                    "Argument must be a TwoPhaseSeparator or a ThreePhaseSeparator.");
            }
        }

        protected override void OnChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // The base handler may already have queued a refresh for this separator; an IsOn
            // change then queues a second one, together with the outlet connections.
            base.OnChanged(sender, e);
            if (e.PropertyNames.Contains("IsOn"))
            {
                T item = (T)e.AffectedObject;
                EventSink.QueueChanged(item.DurableId, new ModelItemRefresh(item));
                // A two-phase separator has top and bottom outlets; a three-phase separator adds a
                // middle one.
                if (item is TwoPhaseSeparator twoPhaseSeparator)
                {
                    TryQueueConnectedLinkAsChanged(twoPhaseSeparator, twoPhaseSeparator.TopOutletPort);
                    TryQueueConnectedLinkAsChanged(twoPhaseSeparator, twoPhaseSeparator.BottomOutletPort);
                    return;
                }
                if (item is ThreePhaseSeparator threePhaseSeparator)
                {
                    TryQueueConnectedLinkAsChanged(threePhaseSeparator, threePhaseSeparator.TopOutletPort);
                    TryQueueConnectedLinkAsChanged(threePhaseSeparator, threePhaseSeparator.MiddleOutletPort);
                    TryQueueConnectedLinkAsChanged(threePhaseSeparator, threePhaseSeparator.BottomOutletPort);
                    return;
                }
            }
        }

        /// <summary>
        /// Looks only at the first connection on the port. A link is queued directly; otherwise the
        /// first connected equipment is queued if it is a Flowline. Any other equipment, or none at
        /// all, queues nothing.
        /// </summary>
        private void TryQueueConnectedLinkAsChanged(Equipment separator, int port)
        {
            Connection connection = separator.GetConnections(port).FirstOrDefault();
            if (connection != null && connection.IsLink)
            {
                EventSink.QueueChanged(connection.DurableId, new ModelItemRefresh(connection));
                return;
            }

            Tuple<Equipment, int> connectedEquipment = separator.GetConnectedEquipment(port).FirstOrDefault();
            if (connectedEquipment != null)
            {
                if (connectedEquipment.Item1 is Flowline line)
                {
                    EventSink.QueueChanged(line.DurableId, new ModelItemRefresh(line));
                }
            }
        }
    }
}
