/*
 * Tracks which model items currently have validation issues and queues refresh notices when an
 * item enters or leaves that set. The constructor subscribes to validation completion; each
 * completion rebuilds the set of bad ids, swaps it in, and queues the difference against the
 * previous set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
   internal class ElementModifiedSubscription : IDisposable
   {
      protected readonly IPresentationQueue EventSink;
      protected readonly ICollection<IDisposable> Subscriptions;

      public ElementModifiedSubscription(IPresentationQueue eventSink)
         : this(eventSink, ServiceDirectory.GetService<IValidationService>()) {}

      /// <summary>
      /// Ids flagged by the last completed validation; replaced whole on each completion, never
      /// edited in place.
      /// </summary>
      private HashSet<DurableId> _badItems = new HashSet<DurableId>();


      public ElementModifiedSubscription(IPresentationQueue eventSink, IValidationService validationService)
      {
         EventSink = eventSink;
         Subscriptions = new List<IDisposable>();
         
#pragma warning disable 612,618
         Subscriptions.Add(new ValidationCompletedSubscription(validationService, ValidationCompleteEvent, false));
#pragma warning restore 612,618
      }


      ~ElementModifiedSubscription()
      {
         Dispose(false);
      }

      public void Dispose()
      {
         Dispose(true);
      }

      private void Dispose(bool disposing)
      {
         // The finalizer path releases nothing; only an explicit Dispose call disposes the
         // subscriptions.
         if (!disposing)
            return;

         Subscriptions.DisposeAll();
         Subscriptions.Clear();
      }

      private void ValidationCompleteEvent(object sender, ValidateArgs eventArgs)
      {
         IEnumerable<ValidationIssue> badIssues = eventArgs.Issues.Where(i => i.Level != ValidationIssueLevel.None);
         // Both the root item and the property owner of each issue count, but only ModelItem
         // instances whose IsGood is true.
         var newBadItems = new HashSet<DurableId>(badIssues.Select(x => x.RootItem).Concat(badIssues.Select(x => x.PropertyOwner))
             .OfType<ModelItem>().Where(x => x.IsGood)
             .Distinct()
             .Select(x => x.DurableId));

         // Atomic swap returns the prior set, so each completion diffs against exactly the set it
         // replaced.
         var originalItems = Interlocked.Exchange(ref _badItems, newBadItems);

         // Example: old {A,B}, new {B,C} gives C ValidityRefresh(false), A ValidityRefresh(true),
         // and nothing for B.
         var itemStates = newBadItems.Except(originalItems)
             .Select(x => new Tuple<DurableId, IRefreshStrategy>(x, new ValidityRefresh(false)))
             .Concat(originalItems.Except(newBadItems).Select(x => new Tuple<DurableId, IRefreshStrategy>(x, new ValidityRefresh(true))))
             .ToArray();

         // Nothing is queued when the set did not change.
         if (itemStates.Any())
            EventSink.QueueChanged(itemStates);
      }
   }
}
