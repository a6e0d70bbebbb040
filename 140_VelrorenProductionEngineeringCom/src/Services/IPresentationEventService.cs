using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// Tells the diagrams which model items' presentations were added, changed or removed. A new
    /// handler is first told of every presentation there is, as added.
    /// </summary>
    public interface IPresentationEventService
    {
        event EventHandler<PresentationEventArgs> PresentationChanged;
    }

    /// <summary>One presentation that an event is about.</summary>
    public class PresentationItemEventInfo
    {
        public PresentationItemEventInfo(IPresentation presentation)
        {
            Presentation = presentation;
        }

        public IPresentation Presentation { get; }
    }

    /// <summary>The presentations added, changed and removed together, and the transactions that completed.</summary>
    public class PresentationEventArgs : EventArgs
    {
        public PresentationEventArgs(IEnumerable<PresentationItemEventInfo> newItems)
            : this(newItems, null, null, null)
        {
        }

        public PresentationEventArgs(
            IEnumerable<PresentationItemEventInfo> newItems,
            IEnumerable<PresentationItemEventInfo> changedItems,
            IEnumerable<PresentationItemEventInfo> oldItems,
            IEnumerable<INuTransaction> completedTransactions)
        {
            NewItems = Listed(newItems);
            ChangedItems = Listed(changedItems);
            OldItems = Listed(oldItems);
            CompletedTransactions = completedTransactions?.ToList() ?? new List<INuTransaction>();
        }

        /// <summary>The added presentations, or null when none was added (likewise the other two lists).</summary>
        public IList<PresentationItemEventInfo> NewItems { get; }

        public IList<PresentationItemEventInfo> ChangedItems { get; }

        public IList<PresentationItemEventInfo> OldItems { get; }

        public IList<INuTransaction> CompletedTransactions { get; }

        private static IList<PresentationItemEventInfo> Listed(IEnumerable<PresentationItemEventInfo> items)
        {
            var list = items?.ToList();
            return list != null && list.Count > 0 ? list : null;
        }

        /// <summary>The same event with only the presentations that pass the filter; null when none does.</summary>
        public PresentationEventArgs Where(Func<IPresentation, bool> filter)
        {
            IEnumerable<PresentationItemEventInfo> Pick(IEnumerable<PresentationItemEventInfo> items) => items?.Where(i => filter(i.Presentation));
            var args = new PresentationEventArgs(Pick(NewItems), Pick(ChangedItems), Pick(OldItems), CompletedTransactions);
            return args.NewItems == null && args.ChangedItems == null && args.OldItems == null && args.CompletedTransactions.Count == 0 ? null : args;
        }
    }

    /// <summary>
    /// Subscribes a handler to the presentation events of the given model item types only (of all
    /// types when none is given).
    /// </summary>
    public class PresentationEventSubscription : StandardEventSubscription<IPresentationEventService, PresentationEventArgs>
    {
        public PresentationEventSubscription(IPresentationEventService eventPublisher, EventHandler<PresentationEventArgs> del, params ModelItemType[] types)
            : base(eventPublisher, Filtered(del, types), (x, y) => x.PresentationChanged += y, (x, y) => x.PresentationChanged -= y)
        {
        }

        private static EventHandler<PresentationEventArgs> Filtered(EventHandler<PresentationEventArgs> del, ModelItemType[] types)
        {
            if (types == null || types.Length == 0)
                return del;
            var wanted = new HashSet<ModelItemType>(types);
            return (sender, e) =>
            {
                var args = e.Where(p => wanted.Contains(p.Type));
                if (args != null)
                    del(sender, args);
            };
        }
    }

    /// <summary>
    /// Subscribes a handler to the presentation events of one well's branch: the well head and the
    /// items joined to it through connections, followed from the well head in each event.
    /// </summary>
    public class WellHeadBranchPresentationEventSubscription : StandardEventSubscription<IPresentationEventService, PresentationEventArgs>
    {
        public WellHeadBranchPresentationEventSubscription(IPresentationEventService eventPublisher, EventHandler<PresentationEventArgs> del, WellHead wellHead)
            : base(eventPublisher, Filtered(del, wellHead.DurableId), (x, y) => x.PresentationChanged += y, (x, y) => x.PresentationChanged -= y)
        {
        }

        private static EventHandler<PresentationEventArgs> Filtered(EventHandler<PresentationEventArgs> del, DurableId wellHeadId)
        {
            var branch = new HashSet<DurableId> { wellHeadId };
            return (sender, e) =>
            {
                var all = new[] { e.NewItems, e.ChangedItems, e.OldItems }.Where(l => l != null).SelectMany(l => l).Select(i => i.Presentation).ToList();
                bool grown;
                do
                {
                    grown = false;
                    foreach (var p in all.Where(p => !branch.Contains(p.DurableId)))
                    {
                        var joined = p.GetConnections()?.Any(c => (c.StartItemDroid != null && branch.Contains(c.StartItemDroid)) || (c.EndItemDroid != null && branch.Contains(c.EndItemDroid))) ?? false;
                        if (joined)
                        {
                            branch.Add(p.DurableId);
                            grown = true;
                        }
                    }
                }
                while (grown);

                var args = e.Where(p => branch.Contains(p.DurableId));
                if (args != null)
                    del(sender, args);
            };
        }
    }
}
