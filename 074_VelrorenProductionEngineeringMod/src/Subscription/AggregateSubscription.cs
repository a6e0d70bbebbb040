/*
 * Collects notifications from domain objects, accessors and collections into one list per
 * transaction context, keyed by the transaction manager's DefaultTransactionContext. When the
 * transaction manager raises TransactionCompleted, that context's list is removed and handed to
 * the single handler as AggregateEventArgs. Each Add method wraps one of three internal handlers,
 * optionally filtered, in a child subscription kept in a bag, and each Remove method disposes the
 * matching children. Suspend raises a counter; while it is above zero, completed transactions
 * still remove their lists but the handler is not called, so those notifications are dropped.
 * Dispose tears down the children, the transaction hook, pending lists and the handler.
 */
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
	/// <summary>
	/// Transaction subscription that accumulates and merges publisher notifications, invoking a delegate when the transaction completes.
	/// </summary>
	public class AggregateSubscription : ISubscription
	{
		/// <summary>
		/// CTOR.
		/// </summary>
		public AggregateSubscription(EventHandler<AggregateEventArgs> eventHandler)
		{
			// Hooks TransactionCompleted on the shared transaction manager, passing the add and
			// remove actions for that event, so that every completed transaction triggers a flush.
			txnCompletedSubscription = new StandardEventSubscription<Infrastructure.Transaction.INuTransactionManager, Infrastructure.Transaction.NuTransactionEventArgs>(
				Infrastructure.Data.NuDataManager.TransactionManager,
				TransactionManager_TransactionCompleted,
				(publisher, del) => { publisher.TransactionCompleted += del; },
				(publisher, del) => { publisher.TransactionCompleted -= del; },
				false
				);
			this.eventHandler = eventHandler;
		}

		#region AddSubscription
		public ISubscription<Hosting.DomainObjectChangeEventArgs> AddDomainObjectChanged<T>(T publisher)
			where T : Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase
		{
			return AddDomainObjectChanged(publisher, null);
		}

		public ISubscription<Hosting.DomainObjectChangeEventArgs> AddDomainObjectChanged<T>(T publisher, Func<Hosting.DomainObjectChangeEventArgs, Boolean> filter)
			where T : Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase
		{
			// With no filter, events go straight into the pending list; otherwise a filtered
			// delegate built from the filter and ChangedHandler is subscribed instead.
			var handler = 
				filter == null ?
				new EventHandler<Hosting.DomainObjectChangeEventArgs>(ChangedHandler) :
				new FilteredSubscriptionDelegate<Hosting.DomainObjectChangeEventArgs>(filter, ChangedHandler).Handler;
			var subscription = new DomainObjectChangedSubscription(publisher, handler, false);
			// Kept in the bag so that Dispose can tear down every child subscription.
			subscriptionList.Add (subscription);
			return subscription;
		}

		public ISubscription<Hosting.DomainObjectChangeEventArgs> AddAccessorChanged<T>(T publisher)
			where T : Model.Infrastructure.Toolkit.Common.AbstractOdtFacadeAccessor
		{
			return AddAccessorChanged(publisher, null);
		}

		public ISubscription<Hosting.DomainObjectChangeEventArgs> AddAccessorChanged<T>(T publisher, Func<Hosting.DomainObjectChangeEventArgs, Boolean> filter)
			where T : Model.Infrastructure.Toolkit.Common.AbstractOdtFacadeAccessor
		{
			var handler =
				filter == null ?
				new EventHandler<Hosting.DomainObjectChangeEventArgs>(ChangedHandler) :
				new FilteredSubscriptionDelegate<Hosting.DomainObjectChangeEventArgs>(filter, ChangedHandler).Handler;
			var subscription = new AccessorChangedSubscription(publisher, handler, false);
			subscriptionList.Add (subscription);
			return subscription;
		}

		public ISubscription<Hosting.DomainObjectEventGroup> AddAccessorDeleted<T>(T publisher)
			where T : Model.Infrastructure.Toolkit.Common.AbstractOdtFacadeAccessor
		{
			return AddAccessorDeleted(publisher, null);
		}

		public ISubscription<Hosting.DomainObjectEventGroup> AddAccessorDeleted<T>(T publisher, Func<Hosting.DomainObjectEventGroup, Boolean> filter)
			where T : Model.Infrastructure.Toolkit.Common.AbstractOdtFacadeAccessor
		{
			var handler =
				filter == null ?
				new EventHandler<Hosting.DomainObjectEventGroup>(DeletedHandler) :
				new FilteredSubscriptionDelegate<Hosting.DomainObjectEventGroup>(filter, DeletedHandler).Handler;
			var subscription = new AccessorDeletedSubscription(publisher, handler, false);
			subscriptionList.Add (subscription);
			return subscription;
		}

		public ISubscription<NotifyCollectionChangedEventArgs> AddCollectionChanged(INotifyCollectionChanged publisher)
		{
			return AddCollectionChanged(publisher, null);
		}

		public ISubscription<NotifyCollectionChangedEventArgs> AddCollectionChanged(INotifyCollectionChanged publisher, Func<NotifyCollectionChangedEventArgs, Boolean> filter)
		{
			var handler =
				filter == null ?
				new NotifyCollectionChangedEventHandler(CollectionChangedHandler) :
				new FilteredSubscriptionDelegate<NotifyCollectionChangedEventArgs>(filter, CollectionChangedHandler).Handler;
			var subscription = new CollectionChangedSubscription(publisher, handler, false);
			subscriptionList.Add(subscription);
			return subscription;
		}
		#endregion

		#region RemoveSubscription
		public void RemoveDomainObjectChanged<T>(T publisher)
			where T: Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase
		{
			// Compares with Equals on EventPublisher, so every child for this publisher is
			// disposed, including duplicates added by repeated calls.
			foreach (var sub in subscriptionList.OfType<DomainObjectChangedSubscription>().Where(x => x.EventPublisher.Equals(publisher)))
			{
				sub.Dispose();
			}
		}

		public void RemoveAccessorChanged<T>(T publisher)
			where T: Model.Infrastructure.Toolkit.Common.AbstractOdtFacadeAccessor
		{
			foreach (var sub in subscriptionList.OfType<AccessorChangedSubscription>().Where(x => x.EventPublisher.Equals(publisher)))
			{
				sub.Dispose();
			}
		}
		
		public void RemoveAccessorDeleted<T>(T publisher)
			where T: Model.Infrastructure.Toolkit.Common.AbstractOdtFacadeAccessor
		{
			foreach (var sub in subscriptionList.OfType<AccessorDeletedSubscription>().Where(x => x.EventPublisher.Equals(publisher)))
			{
				sub.Dispose();
			}
		}

		public void RemoveCollectionChanged(INotifyCollectionChanged publisher)
		{
			foreach (var sub in subscriptionList.OfType<CollectionChangedSubscription>().Where(x => x.EventPublisher.Equals(publisher)))
			{
				sub.Dispose();
			}
		}
		#endregion

		#region EventArgsCollection
		/// <summary>
		/// Handlers append to the list of the transaction context that is current when the event is
		/// raised, creating it on first use.
		/// </summary>
		private List<EventArgs> GetEventArgsCollection()
		{
			var defaultTransactionContext = Infrastructure.Data.NuDataManager.TransactionManager.DefaultTransactionContext;
			return eventArgsDictionary.GetOrAdd(defaultTransactionContext, x => new List<EventArgs>());
		}

		/// <summary>
		/// Returns null when no event arrived for the current context, which the completion handler
		/// treats as nothing to report.
		/// </summary>
		private List<EventArgs> RemoveEventArgsCollection()
		{
			var defaultTransactionContext = Infrastructure.Data.NuDataManager.TransactionManager.DefaultTransactionContext;
			List<EventArgs> eventArgsCollection;
			if (!eventArgsDictionary.TryRemove(defaultTransactionContext, out eventArgsCollection))
			{
				eventArgsCollection = null;
			}
			return eventArgsCollection;
		}
		#endregion

		/// <summary>
		/// The context's list is removed before the checks, so events collected while suspended or
		/// with no handler are discarded rather than carried into the next transaction.
		/// </summary>
		private void TransactionManager_TransactionCompleted(Object sender, Infrastructure.Transaction.NuTransactionEventArgs e)
		{
			// Copied to a local so that a Dispose on another thread cannot null the handler
			// between the check and the call.
			var myHandler = eventHandler;
			var eventArgsCollection = RemoveEventArgsCollection();
			if ((myHandler != null) && (eventArgsCollection != null) && IsActive)
			{
				var aggregatedEventArgs = new AggregateEventArgs(eventArgsCollection);
				myHandler(this, aggregatedEventArgs);
			}
		}

		#region SubscriptionHandler
		private void ChangedHandler(Object sender, Hosting.DomainObjectChangeEventArgs e)
		{
			GetEventArgsCollection().Add(e);
			return;
		}

		private void CollectionChangedHandler(Object sender, NotifyCollectionChangedEventArgs e)
		{
			GetEventArgsCollection().Add(e);
			return;
		}

		private void DeletedHandler(Object sender, Hosting.DomainObjectEventGroup e)
		{
			GetEventArgsCollection().Add(e);
			return;
		}
		#endregion

		#region IDisposable
		/// <summary>
		/// Destructor.
		/// Calls Dispose(false);
		/// </summary>
		~AggregateSubscription()
		{
			// Passes false, which skips all cleanup in Dispose(bool).
			Dispose(false);
		}

		/// <summary>
		/// Clean up resources
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Clean up resources.
		/// </summary>
		protected void Dispose(bool disposing)
		{
			// All teardown runs only on an explicit Dispose; the finalizer path does nothing.
			if(disposing)
			{
				IDisposable d;
				// Drains the bag, disposing each child subscription once, even those already
				// disposed by a Remove method.
				while (subscriptionList.TryTake(out d))
				{
					d.Dispose();
				}
				if (txnCompletedSubscription != null)
				{
					txnCompletedSubscription.Dispose();
					txnCompletedSubscription = null;
				}
				// Drops lists of transactions that have not completed yet, so their events are
				// never delivered.
				eventArgsDictionary.Clear();
				eventHandler = null;
			}
		}
		#endregion

		#region SubscriptionState
		private void Resume()
		{
			Interlocked.Decrement(ref suspendCounter);
		}

		public Boolean IsActive
		{
			// Active only at zero; two overlapping Suspend calls need both returned objects
			// disposed before delivery resumes.
			get { return suspendCounter == 0; }
		}

		/// <summary>
		/// The object which publishes the events to which a subscriber is subscribed.
		/// Null for AggregateSubscription.
		/// </summary>
		public Object Publisher
		{
			// There is no single publisher, since events come from many child subscriptions.
			get { return null; }
		}
		#endregion

		#region SubscriptionControls
		/// <summary>
		/// Tell the subscription not to execute its event handler upon any subsequent event publication until the returned IDisposable is itself disposed.
		/// You are responsible for making sure to dispose of the IDisposable returned from this function.
		/// Last suspension must be released to reactivate.
		/// </summary>
		public IDisposable Suspend()
		{
			Interlocked.Increment(ref suspendCounter);
			// Disposing the result, or its finalizer if it is never disposed, calls Resume to
			// decrement the counter.
			return new DisposeAction(Resume);
		}
		#endregion

		private IDisposable txnCompletedSubscription;
		private EventHandler<AggregateEventArgs> eventHandler;
		/// <summary>
		/// Holds child subscriptions as IDisposable; Remove methods filter them by concrete type.
		/// </summary>
		private ConcurrentBag<IDisposable> subscriptionList = new ConcurrentBag<IDisposable>();
		/// <summary>
		/// Keyed by transaction context object; each list gathers the event args raised during that
		/// context.
		/// </summary>
		private ConcurrentDictionary<Object, List<EventArgs>> eventArgsDictionary = new ConcurrentDictionary<Object, List<EventArgs>>();

		/// <summary>
		/// Number of Suspend calls not yet released; changed only through Interlocked.
		/// </summary>
		private Int32 suspendCounter;
	}
}
