using System;
using System.Threading;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
	/// <summary>
	/// Subscription to one publisher. Dispose(bool) here only sets IsDisposed, and DisposeAction is
	/// stored for derived classes together with the publisher and delegate.
	/// </summary>
	public abstract class EventSubscription<PublisherType, DelegateType>
		: ISubscription
	{
		public readonly PublisherType EventPublisher;
		public readonly DelegateType SubscriberDelegate;
		public Boolean IsDisposed { get; private set; }

		protected readonly Action<PublisherType, DelegateType> DisposeAction;

		/// <summary>
		/// Abstract constructor.
		/// </summary>
		protected EventSubscription(PublisherType eventPublisher, DelegateType del, Action<PublisherType, DelegateType> disposeAction)
		{
			this.EventPublisher = eventPublisher;
			this.SubscriberDelegate = del;
			this.DisposeAction = disposeAction;
			return;
		}

		#region SubscriptionState
		private void Resume()
		{
			Interlocked.Decrement(ref suspendCounter);
		}

		public Boolean IsActive
		{
			get { return suspendCounter == 0; }
		}

		/// <summary>
		/// The object which publishes the events to which a subscriber is subscribed.
		/// </summary>
		public Object Publisher
		{
			get { return this.EventPublisher; }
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
			// IsActive is true only while this count is zero. Each Suspend must be matched by one
			// disposal.
			Interlocked.Increment(ref suspendCounter);
			return new DisposeAction(Resume);
		}
		#endregion

		#region IDisposable
		/// <summary>
		/// Destructor.
		/// Calls Dispose(false);
		/// </summary>
		~EventSubscription()
		{
			// An exception escaping a finalizer ends the process. These two are caught because
			// referenced objects may already be gone when this runs.
			try
			{
				Dispose(false);
			}
			catch (NullReferenceException)
			{
				return;
			}
			catch (Hosting.HostingException)
			{
				return;
			}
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
		protected virtual void Dispose(bool disposing)
		{
			IsDisposed = true;
		}
		#endregion

		#region ToString
		public override String ToString()
		{
			// DelegateType is unconstrained, so if it is not a delegate, only the type name is
			// returned. Otherwise the result reads like
			// "AccessorChangedSubscription(AggregateSubscription.ChangedHandler)".
			var del = SubscriberDelegate as Delegate;
			if (del == null)
			{
				return GetType().Name;
			}
			return String.Format("{0}({1}.{2})",
				GetType().Name, 
				del.Target != null ? del.Target.GetType().Name : del.Method.DeclaringType.Name,
				del.Method.Name);
		}
		#endregion

		protected Int32 suspendCounter;
	}
}
