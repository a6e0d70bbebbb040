using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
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

        /// <summary>Whether no notification is queued or running.</summary>
        bool IsIdle { get; }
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

    /// <summary>
    /// Shows a message in the shell's status bar: the message of the state service's synchronous
    /// progress, where the desktop's own commands put theirs.
    /// </summary>
    public static class StateMessageDisplayHelper
    {
        public static void DisplayStateMessage(string format, params object[] args)
        {
            var progress = Model.Infrastructure.Basics.ServiceDirectory.GetService<Model.StandardDomain.IStateService>()?.SynchronousProgress;
            if (progress != null)
                progress.Message = args == null || args.Length == 0 ? format : string.Format(format, args);
        }

        public static void SetToReadyMessage() => DisplayStateMessage(Model.StandardDomain.Properties.CoreStrings.Ready);

        public static void SetToWorkspaceReadyMessage() => DisplayStateMessage(Model.StandardDomain.Properties.CoreStrings.Message_WorkspaceReady);
    }
}
