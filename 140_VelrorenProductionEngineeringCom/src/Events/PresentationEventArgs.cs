using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Common.Events
{
    /// <summary>One presentation reported by a presentation event.</summary>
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
            : this(newItems, Enumerable.Empty<PresentationItemEventInfo>(), Enumerable.Empty<PresentationItemEventInfo>(), Enumerable.Empty<INuTransaction>())
        {
        }

        public PresentationEventArgs(IEnumerable<PresentationItemEventInfo> newItems, IEnumerable<PresentationItemEventInfo> changedItems,
            IEnumerable<PresentationItemEventInfo> oldItems, IEnumerable<INuTransaction> associatedTransactions)
        {
            NewItems = newItems.ToList();
            ChangedItems = changedItems.ToList();
            OldItems = oldItems.ToList();
            AssociatedTransactions = associatedTransactions.ToList();
        }

        public IReadOnlyList<PresentationItemEventInfo> NewItems { get; }

        public IReadOnlyList<PresentationItemEventInfo> ChangedItems { get; }

        public IReadOnlyList<PresentationItemEventInfo> OldItems { get; }

        public IReadOnlyList<INuTransaction> AssociatedTransactions { get; }
    }
}
