using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	/// <summary>
	/// When a change-event is received for more than one item - this class is the carrier
	/// </summary>
	public sealed class DomainObjectEventGroup : EventArgs, IEnumerable<EventArgs>
	{
		private readonly IList<EventArgs> m_Events;

		/// <summary>
		/// Initializes a new instance of the <see cref="DomainObjectEventGroup"/> class.
		/// </summary>
		/// <param name="events">The events.</param>
		public DomainObjectEventGroup(
			IEnumerable<EventArgs> events)
		{
			// The events are copied into a new list, so later changes to the source sequence do
			// not show in the group.
			m_Events = new List<EventArgs>(events);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DomainObjectEventGroup"/> class.
		/// </summary>
		/// <param name="events">The events.</param>
		internal DomainObjectEventGroup(
			IEnumerable<IndexedEventArgs> events)
		{
			m_Events = new List<EventArgs>();
			foreach (var ev in events)
			{
				// Only the inner EventArgs of each indexed event is kept, so the index is lost.
				m_Events.Add(ev.EventArgs);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DomainObjectEventGroup"/> class.
		/// </summary>
		public DomainObjectEventGroup()
		{
			m_Events = new List<EventArgs>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DomainObjectEventGroup"/> class.
		/// </summary>
		/// <param name="eventArgs">The event args.</param>
		public DomainObjectEventGroup(
			DomainObjectEventArgs eventArgs)
		{
			m_Events = new List<EventArgs>();
			// No null check is made, so a null argument becomes a null entry in the group.
			m_Events.Add(eventArgs);
		}

		/// <summary>
		/// Adds the specified event.
		/// </summary>
		/// <param name="e">The event.</param>
		public void Add(DomainObjectEventArgs e)
		{
			m_Events.Add(e);
		}

		/// <summary>
		/// Gets the count of the events.
		/// </summary>
		public int Count
		{
			get
			{
				return m_Events.Count;
			}
		}

		/// <summary>
		/// Gets the event with the specified index.
		/// </summary>
		public object this[int index]
		{
			// The indexer returns object, even though every entry is stored as EventArgs.
			get { return m_Events[index]; }
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (var e in m_Events)
			{
				// The events' texts are joined with no separator. A null entry throws here.
				sb.Append(e.ToString());
			}
			return sb.ToString();
		}

		#region IEnumerable Members

		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An <see cref="T:System.Collections.IEnumerator"/> that can be used to iterate through the collection.</returns>
		public IEnumerator<EventArgs> GetEnumerator()
		{
			return m_Events.GetEnumerator();
		}

		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An <see cref="T:System.Collections.IEnumerator"/> that can be used to iterate through the collection.</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion IEnumerable Members
	}
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	using Velroren.Production.Engineering.Model.Infrastructure.Internals;

	/// <summary>
	/// Hooks the module into the Domain Object model backbone
	/// </summary>
	internal sealed class DomainObjectHostingModule : ILegacyModule, IDisposable
	{
		#region Private variables

		/// <summary>
		/// The host
		/// </summary>
		private static DomainObjectHost s_Host;

		#endregion Private variables

		#region Implementation of ILegacyModule

		internal static DomainObjectHost Host
		{
			get { return s_Host; }
		}

		/// <summary>
		/// Initializes this Module
		/// </summary>
		void ILegacyModule.Initialize()
		{
			// The host is static and shared, so a second Initialize reuses it and registers the
			// same instance again.
			if (s_Host == null)
			{
				s_Host = new DomainObjectHost();
			}
			// Registration runs on every Initialize, even when the host already exists.
			CoreFacade.RegisterDomainObjectHost(s_Host);
		}

		/// <summary>
		/// Integrates this Module
		/// </summary>
		void ILegacyModule.Integrate()
		{
			// Ignore
		}

		void ILegacyModule.IntegratePresentation()
		{
			// Ignore
		}

		public void Dispose()
		{
			// Dispose uninitializes the shared host and clears it, so a later Initialize creates a
			// fresh one.
			if (s_Host != null)
			{
				s_Host.Uninitialize();
			}
			s_Host = null;
		}

		/// <summary>
		/// Disintegrates this Module
		/// </summary>
		void ILegacyModule.Disintegrate()
		{
			// Ignore
		}

		#endregion Implementation of ILegacyModule
	}
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	using Velroren.Production.Engineering.Model.Infrastructure.System;

	/// <summary>
	/// Base for all FacadeAccessor classes
	/// </summary>
	public abstract class FacadeAccessorBase : IEventConsumer, INuTransactionLockable, IEventProducer
	{
		/// <summary>
		/// Occurs when [changed].
		/// </summary>
		protected event EventHandler<DomainObjectEventGroup> Changed
		{
			add
			{
				m_Changed += value;
			}
			remove
			{
				m_Changed -= value;
			}
		}

		/// <summary>
		/// Occurs when [created].
		/// </summary>
		protected event EventHandler<DomainObjectEventGroup> Created
		{
			add
			{
				m_Created += value;
			}
			remove
			{
				m_Created -= value;
			}
		}

		/// <summary>
		/// Occurs when [deleted].
		/// </summary>
		protected event EventHandler<DomainObjectEventGroup> Deleted
		{
			add
			{
				m_Deleted += value;
			}
			remove
			{
				m_Deleted -= value;
			}
		}

		/// <summary>
		/// Used to deliver events
		/// </summary>
		private event EventHandler<DomainObjectEventGroup> m_Created;

		/// <summary>
		/// Used to deliver events
		/// </summary>
		private event EventHandler<DomainObjectEventGroup> m_Deleted;

		/// <summary>
		/// Used to deliver events
		/// </summary>
		private event EventHandler<DomainObjectEventGroup> m_Changed;

		/// <summary>
		/// Initializes a new instance of the <see cref="FacadeAccessorBase"/> class.
		/// </summary>
		protected FacadeAccessorBase(IDomainObjectHost host)
		{
			m_Host = host;
		}

		private IDomainObjectHost m_Host;

		/// <summary>
		/// Gets the Host object
		/// </summary>
		public IDomainObjectHost Host
		{
			get
			{
				return m_Host;
			}
			set
			{
				ArgumentValidation.CheckForNullReference(value, "value");
				// A host without an Admin is rejected, because NullObject, ToFacade and
				// RealAccessor all go through Host.Admin. The constructor does not make this
				// check.
				if (value.Admin == null)
				{
					throw new ArgumentException("Invalid host", "value");
				}
				m_Host = value;
			}
		}

		private DomainObjectHost HostImpl
		{
			get { return m_Host as DomainObjectHost; }
		}

		/// <summary>
		/// Commit a domain object event to event bridge
		/// </summary>
		/// <param name="del"></param>
		/// <param name="events"></param>
		protected void SendEvent(Delegate del, EventArgs events)
		{
			// Anything that is not a DomainObjectEventGroup becomes null here. A single
			// DomainObjectEventArgs is not wrapped on this path, unlike in ToGroup.
			DomainObjectEventGroup group = events as DomainObjectEventGroup;
			CommitEvent(del, group);
		}

		/// <summary>
		/// Commit a domain object event to event bridge
		/// </summary>
		void IEventConsumer.SendEvent(Delegate del, EventArgs eventArg)
		{
			SendEvent(del, eventArg);
		}

		/// <summary>
		/// Commit a domain object event to event bridge
		/// </summary>
		/// <param name="del">The delegate</param>
		/// <param name="events">UI event group</param>
		protected void CommitEvent(Delegate del, DomainObjectEventGroup events)
		{
			Host.EventService.Raise(this, del, events);
		}

		/// <summary>
		/// Cancel a domain object event
		/// </summary>
		/// <param name="del"></param>
		/// <param name="eventArg"></param>
		void IEventConsumer.CancelEvent(Delegate del, EventArgs eventArg)
		{
			CancelEvent(del, eventArg);
		}

		/// <summary>
		/// Cancel a domain object event
		/// </summary>
		/// <param name="del"></param>
		/// <param name="events"></param>
		protected void CancelEvent(Delegate del, EventArgs events)
		{
			// As in SendEvent, a non-group argument becomes null, and the foreach in AbandonEvent
			// then throws on it.
			DomainObjectEventGroup group = events as DomainObjectEventGroup;
			AbandonEvent(del, group);
		}

		/// <summary>
		/// Abandons the event.
		/// </summary>
		/// <param name="del">The del.</param>
		/// <param name="events">The events.</param>
		protected void AbandonEvent(Delegate del, DomainObjectEventGroup events)
		{
			var newEvents = new DomainObjectEventGroup();
			// This cast throws if the group holds an item that is not DomainObjectEventArgs. The
			// group built from plain EventArgs can hold such items.
			foreach (DomainObjectEventArgs doe in events)
			{
				IAbandonable ab = doe.AffectedObject.Implementation as IAbandonable;
				// Only events whose affected object implements IAbandonable and reports
				// NotAbandonable still go out on cancel. Every other event in the group is
				// dropped.
				if (ab != null && ab.NotAbandonable)
				{
					newEvents.Add(doe);
				}
			}
			// When every event is dropped, nothing is raised, so listeners never get an empty
			// group.
			if (newEvents.Count > 0)
			{
				Host.EventService.Raise(this, del, newEvents);
			}
		}

		/// <summary>
		/// Converts from eventargs to group.
		/// </summary>
		/// <param name="eventArgs">The eventargs.</param>
		/// <returns></returns>
		private static DomainObjectEventGroup ToGroup(EventArgs eventArgs)
		{
			// A single DomainObjectEventArgs is wrapped into a one-item group, and a group passes
			// through unchanged. Any other EventArgs gives null, which is then what gets raised.
			DomainObjectEventGroup group;
			DomainObjectEventArgs domainObjectEventArgs = eventArgs as DomainObjectEventArgs;
			if (null != domainObjectEventArgs)
			{
				group = new DomainObjectEventGroup(domainObjectEventArgs);
			}
			else
			{
				group = eventArgs as DomainObjectEventGroup;
			}
			return group;
		}

		#region IEventProducer Members

		/// <summary>
		/// Notify all concerned parties about a delete
		/// </summary>
		/// <param name="eventArgs">a DomainObjectEventGroup or DomainObjectEventArgs</param>
		/// <param name="transaction">Transaction</param>
		/// <param name="queueEvent"><code>true</code> to enqueue until interested custodians are notified</param>
		void IEventProducer.ProduceDeleteEvent(EventArgs eventArgs, INuTransaction transaction, bool queueEvent)
		{
			if (queueEvent)
			{
				// Queued events go out through the host's internal event service with the
				// transaction, so they are sent later, not raised here. HostImpl is null if Host
				// is not a DomainObjectHost, and this line then throws.
				HostImpl.EventServiceInternal.QueueEvent(this, m_Deleted, eventArgs, transaction);
			}
			else
			{
				// Raising straight away converts the argument to a group first, unlike the queued
				// path, which hands over eventArgs as given.
				HostImpl.EventService.Raise(this, m_Deleted, ToGroup(eventArgs));
			}
		}

		/// <summary>
		/// Notify all concerned parties about a change
		/// </summary>
		/// <param name="eventArgs">a DomainObjectEventGroup or DomainObjectEventArgs</param>
		/// <param name="transaction">Transaction</param>
		/// <param name="queueEvent"><code>true</code> to enqueue until interested custodians are notified</param>
		void IEventProducer.ProduceChangeEvent(EventArgs eventArgs, INuTransaction transaction, bool queueEvent)
		{
			if (queueEvent)
			{
				HostImpl.EventServiceInternal.QueueEvent(this, m_Changed, eventArgs, transaction);
			}
			else
			{
				HostImpl.EventService.Raise(this, m_Changed, ToGroup(eventArgs));
			}
		}

		/// <summary>
		/// Notify all concerned parties about a creation
		/// </summary>
		/// <param name="eventArgs">a DomainObjectEventGroup or DomainObjectEventArgs</param>
		/// <param name="transaction">Transaction</param>
		/// <param name="queueEvent"><code>true</code> to enqueue until interested custodians are notified</param>
		void IEventProducer.ProduceCreateEvent(EventArgs eventArgs, INuTransaction transaction, bool queueEvent)
		{
			if (queueEvent)
			{
				HostImpl.EventServiceInternal.QueueEvent(this, m_Created, eventArgs, transaction);
			}
			else
			{
				HostImpl.EventService.Raise(this, m_Created, ToGroup(eventArgs));
			}
		}

		#endregion IEventProducer Members

		#region INuTransactionLockable Members

		/// <summary>
		/// Abandon
		/// </summary>
		/// <param name="transaction">Transaction</param>
		void INuTransactionLockable.Abandon(INuTransaction transaction)
		{
			Abandon(transaction);
		}

		/// <summary>
		/// Abandon
		/// </summary>
		/// <param name="transaction">Transaction</param>
		protected void Abandon(INuTransaction transaction)
		{
		}

		/// <summary>
		/// Commit
		/// </summary>
		/// <param name="transaction">Transaction</param>
		void INuTransactionLockable.Commit(INuTransaction transaction)
		{
			Commit(transaction);
		}

		/// <summary>
		/// Commit
		/// </summary>
		/// <param name="transaction">Transaction</param>
		protected void Commit(INuTransaction transaction)
		{
		}

		bool INuTransactionLockable.Lock(INuTransaction transaction)
		{
			return Lock(transaction);
		}

		/// <summary>
		/// Acquires a lock
		/// </summary>
		/// <param name="transaction">Transaction</param>
		/// <returns></returns>
		protected bool Lock(INuTransaction transaction)
		{
			return true;
		}

		#endregion INuTransactionLockable Members

		/// <summary>
		/// Obtain the null-object for the corresponding domain object type
		/// </summary>
		public IDomainObject NullObject
		{
			get
			{
				// This works only on subclasses that implement IFacadeFactory. Otherwise ff is
				// null and reading DomainObjectType throws.
				IFacadeFactory ff = this as IFacadeFactory;
				return Host.Admin.GetNullInstance(ff.DomainObjectType);
			}
		}

		/// <summary>
		/// Materializes the associated facade
		/// </summary>
		/// <remarks>
		/// For internal use of the infrastructure.
		/// </remarks>
		/// <param name="impl"></param>
		/// <returns></returns>
		public IDomainObject ToFacade(IDomainObjectImpl impl)
		{
			return Host.Admin.ToFacade(impl);
		}
	}
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	/// <summary>
	/// Clients don't need to know about Concrete FacadeAccessors. 
	/// </summary>
	public class FacadeAccessorStub : FacadeAccessorBase, IFacadeAccessor, IFacadeFactory
	{
		private readonly Type m_FacadeAccessorType;

		private IFacadeAccessor m_RealAccessor;

		private readonly Type m_DomainObjectType;

		private readonly Type m_InterfaceType;

		public FacadeAccessorStub(
			IDomainObjectHost host, Type facadeAccessorType,
			Type domainObjectType, Type interfaceType) : base(host)
		{
			m_FacadeAccessorType = facadeAccessorType;
			m_DomainObjectType = domainObjectType;
			m_InterfaceType = interfaceType;
			// The accessor starts out pointing at itself, which is the marker RealAccessor uses to
			// know the concrete accessor has not been built yet.
			m_RealAccessor = this;
		}
		#region Implementation of IFacadeFactory

		protected IDomainObject Materialize(IDomainObjectImpl domainObjectImpl)
		{
			// Reading RealAccessor here is what builds the concrete accessor on first use.
			return RealAccessor.Materialize(domainObjectImpl);
		}

		/// <summary>
		/// Create a facade on another accessor
		/// </summary>
		/// <param name="domainObjectImpl"></param>
		/// <returns></returns>
		IDomainObject IFacadeFactory.Materialize(IDomainObjectImpl domainObjectImpl)
		{
			return Materialize(domainObjectImpl);
		}

		public Type InterfaceType
		{
			get { return m_InterfaceType; }
		}


		protected Type DomainObjectType
		{
			get { return m_DomainObjectType; }
		}

		Type IFacadeFactory.DomainObjectType
		{
			get { return DomainObjectType; }
		}
		#endregion

		internal IFacadeAccessor MakeRealAccessor()
		{
			return Activator.CreateInstance(m_FacadeAccessorType, Host) as IFacadeAccessor;
		}

		public IFacadeAccessor RealAccessor
		{
			get
			{
				// Comparing with the exact stub type instead of "is" keeps a subclass of the stub
				// from counting as unresolved. The constructor points m_RealAccessor at this, so
				// only the first read creates the concrete accessor.
				if (m_RealAccessor.GetType() == typeof(FacadeAccessorStub))
				{
					// The concrete accessor is built from m_FacadeAccessorType with Host as the
					// only constructor argument. "as" turns a type that does not implement
					// IFacadeAccessor into null, and the registration after it would then get
					// null.
					m_RealAccessor = MakeRealAccessor();
					// The stub is unregistered before the real accessor is registered, so the
					// admin never holds both entries at once. If MakeRealAccessor throws, neither
					// call runs and the stub stays registered.
					Host.Admin.UnregisterFacadeAccessor(this);
					Host.Admin.RegisterFacadeAccessor(m_RealAccessor);
					return m_RealAccessor;
				}
				return m_RealAccessor;
			}
		}
	}
}
