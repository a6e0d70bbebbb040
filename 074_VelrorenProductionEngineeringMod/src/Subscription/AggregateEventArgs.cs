/*
 * Bundles several EventArgs objects into one, so a single event can carry them all.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;

    public class AggregateEventArgs : EventArgs
    {
        public EventArgs[] EventArgs { get; private set; }

        public AggregateEventArgs(IEnumerable<EventArgs> args)
        {
            // ToArray snapshots the sequence, and a null argument throws.
            EventArgs = args.ToArray();
        }
    }
}
