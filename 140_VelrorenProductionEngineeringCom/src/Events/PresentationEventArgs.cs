using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Common.Events
{
    /// <summary>One presentation that an event is about.</summary>
    public class PresentationItemEventInfo
    {
        public PresentationItemEventInfo(IPresentation presentation)
        {
            Presentation = presentation;
        }

        public IPresentation Presentation { get; }
    }

    /// <summary>
    /// The presentations added, changed and removed in one notification of the presentation event
    /// service, with the transactions that completed meanwhile.
    /// </summary>
    public class PresentationEventArgs : EventArgs
    {
        public PresentationEventArgs(IEnumerable<PresentationItemEventInfo> newItems)
            : this(newItems, null, null, null)
        {
        }

        public PresentationEventArgs(IEnumerable<PresentationItemEventInfo> newItems, IEnumerable<PresentationItemEventInfo> changedItems,
            IEnumerable<PresentationItemEventInfo> oldItems, IEnumerable<INuTransaction> associatedTransactions)
        {
            NewItems = Listed(newItems);
            ChangedItems = Listed(changedItems);
            OldItems = Listed(oldItems);
            AssociatedTransactions = associatedTransactions?.ToList() ?? new List<INuTransaction>();
        }

        public IReadOnlyList<PresentationItemEventInfo> NewItems { get; }

        public IReadOnlyList<PresentationItemEventInfo> ChangedItems { get; }

        public IReadOnlyList<PresentationItemEventInfo> OldItems { get; }

        public IReadOnlyList<INuTransaction> AssociatedTransactions { get; }

        private static IReadOnlyList<PresentationItemEventInfo> Listed(IEnumerable<PresentationItemEventInfo> items)
        {
            return items?.ToList() ?? new List<PresentationItemEventInfo>();
        }

        /// <summary>The same event with only the presentations that pass the filter; null when nothing is left.</summary>
        public PresentationEventArgs Where(Func<IPresentation, bool> filter)
        {
            IEnumerable<PresentationItemEventInfo> Pick(IEnumerable<PresentationItemEventInfo> items) => items.Where(i => filter(i.Presentation));
            var args = new PresentationEventArgs(Pick(NewItems), Pick(ChangedItems), Pick(OldItems), AssociatedTransactions);
            return args.NewItems.Count == 0 && args.ChangedItems.Count == 0 && args.OldItems.Count == 0 && args.AssociatedTransactions.Count == 0 ? null : args;
        }
    }
}
