using System;
using System.Reflection;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Data;




namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>
    /// An AbstractOdtFacadeAccessor contains a collection of instances of an ODT.  It provides
    /// methods and events to interact with that collection.
    /// </summary>
    /// <remarks>
    /// There is only one AbstractOdtFacadeAccessor per process per schema version per database.  Any
    /// ODT making use of an inheritance scheme such as the Facade Pattern will have a derived AbstractOdtFacadeAccessor
    /// allowing the derived ODT to override event behavior of the base ODT.
    /// </remarks>
    [SuppressMessage("Microsoft.Naming", "CA1724")]
    public abstract class AbstractOdtFacadeAccessor : FacadeAccessorBase
    {
        InheritedEventHandler<DomainObjectChangeEventArgs> m_Changing;
        InheritedEventHandler<DomainObjectChangeEventArgs> m_Changed;
        Dictionary<INuTransaction, DomainObjectEventGroup> m_DeletedEventGroups;

        /// <summary>
        /// Used to pick the implementation accessor when materializing stored data.
        /// </summary>
        public abstract Type InterfaceType { get; }
        #region Properties Exposed to Coordinator Dev

        internal InheritedEventHandler<DomainObjectChangeEventArgs> ChangingEvent
        {
            get
            {
                return m_Changing;
            }
        }

        internal InheritedEventHandler<DomainObjectChangeEventArgs> ChangedEvent
        {
            get
            {
                return m_Changed;
            }
        }


        /// <summary>
        /// Coordinator developers use this event to provide coordinated behavior of the ODT.  This event
        /// occurs during the call to the property setter.
        /// </summary>
        public event EventHandler<DomainObjectChangeEventArgs> InstanceChanging
        {
            add
            {
                m_Changing.Event += value;
            }
            remove
            {
                m_Changing.Event -= value;
            }
        }

        /// <summary>
        /// Coordinator developers use this event to provide coordinated behavior of the ODT.  This event
        /// occurs after the instance of the ODT has been modified or the modification was rolled back.  
        /// </summary>
        public event EventHandler<DomainObjectChangeEventArgs> InstanceChanged
        {
            add
            {
                m_Changed.Event += value;
            }
            remove
            {
                m_Changed.Event -= value;
            }
        }

        /// <summary>
        /// Use this event to respond to instance creation for this ODT or any derived ODTs.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add
            {
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }

        /// <summary>
        /// Use this event to respond to instance deletion for this ODT any derived ODTs.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += value;
            }
            remove
            {
                base.Deleted -= value;
            }
        }

        #endregion

        protected AbstractOdtFacadeAccessor(IDomainObjectHost host)
            : base(host)
        {}

        /// <summary>
        /// Must run before any InstanceChanging or InstanceChanged subscription or raise; until
        /// then both handler fields are null.
        /// </summary>
        protected void SetupEventHandlers(
            InheritedEventHandler<DomainObjectChangeEventArgs>.ImmediateInheritedEventHandlerCallback immediatelyInheritedChanging,
            InheritedEventHandler<DomainObjectChangeEventArgs>.ImmediateInheritedEventHandlerCallback immediatelyInheritedChanged)
        {
            m_Changing = new InheritedEventHandler<DomainObjectChangeEventArgs>(immediatelyInheritedChanging);
            m_Changed = new InheritedEventHandler<DomainObjectChangeEventArgs>(immediatelyInheritedChanged);
        }

        internal IDomainObject MaterializeInternal(IDictionaryObjectEx dataObject)
        {

            if (dataObject == null)
            {
                throw new ArgumentNullException("dataObject");
            }

            // The data source comes from the stored object's durable id, so objects from different
            // sources get the implementation accessor for their own source.
            INuDataSource source = NuDataManager.DataSourceManager.GetSource(dataObject.DurableId.Source);

            // If the host returns an accessor that is not an AbstractImplAccessor, the cast yields
            // null and the next line throws NullReferenceException.
            AbstractImplAccessor impAccessor = Host.Admin.GetImplAccessor(source, InterfaceType) as AbstractImplAccessor;

            IDomainObjectImpl impl = impAccessor.MakeNewImplInternal(dataObject);

            // The caller receives the facade wrapping the implementation, not the implementation
            // itself.
            return Host.Admin.ToFacade(impl);
        }

        /// <summary>
        /// For coordinator developer use only.  Fires the changing event with caller and args
        /// </summary>
        internal void RaiseChangingEvent(IDomainObject caller, DomainObjectChangeEventArgs args)
        {
            m_Changing.RaiseEvent(caller, args);
        }

        internal EventHandler<DomainObjectChangeEventArgs> GetChangedEventHandler()
        {
            return m_Changed.GetEventHandler();
        }

        public IDictionary<string, OdtDictionaryBase.Getter> Getters { get; internal set; }

        public IDictionary<string, OdtDictionaryBase.Setter> Setters { get; internal set; }

        internal void QueueDeleteEvent(INuTransaction transaction, DomainObjectDeletedEventArgs args)
        {
            Debug.Assert(
                transaction != null, "Deleted event requires a valid transaction.  Make sure the transaction is enlisted.");

            // The dictionary is created lazily with capacity 1, since usually only one transaction
            // deletes at a time.
            if (m_DeletedEventGroups == null)
            {
                m_DeletedEventGroups = new Dictionary<INuTransaction, DomainObjectEventGroup>(1);
            }

            DomainObjectEventGroup events = null;

            if (!m_DeletedEventGroups.TryGetValue(transaction, out events))
            {
                events = new DomainObjectEventGroup();
                m_DeletedEventGroups.Add(transaction, events);
                // Only the first deletion in a transaction queues a fire call, so the event
                // service raises Deleted once per transaction with every deletion gathered since.
                // The args queued here are the first deletion, which the fire method uses to find
                // the transaction again.
                Host.EventService.QueueEvent(this, new EventHandler<DomainObjectEventGroup>(FireDeleteEvent), args);
            }

            // Added after queueing so later deletions in the same transaction join the group
            // already queued.
            events.Add(args);
        }

        private void FireDeleteEvent(object sender, DomainObjectEventGroup args)
        {
            if (args.Count > 0)
            {
                // The queued args must implement ISupportsTransaction and carry the same
                // transaction used as the key, or the lookup below throws KeyNotFoundException.
                INuTransaction transaction = (args[0] as ISupportsTransaction).Transaction;
                DomainObjectEventGroup events = m_DeletedEventGroups[transaction];
                // The base accessor's private m_Deleted field is read by reflection so the group
                // is raised through the event service rather than invoked directly; renaming that
                // field makes GetField return null and this call throw.
                FieldInfo eventInfo =
                    typeof(FacadeAccessorBase).GetField("m_Deleted", BindingFlags.NonPublic | BindingFlags.Instance);
                Host.EventService.Raise(this, eventInfo.GetValue(this) as Delegate, events);
                // Removing the entry after raising lets a later deletion under the same
                // transaction queue a new group and fire again.
                m_DeletedEventGroups.Remove(transaction);
            }
        }
    }
}
