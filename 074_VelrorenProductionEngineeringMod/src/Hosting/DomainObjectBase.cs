using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Data;



namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
     /// <summary>
     /// Base class for Managed Automation object.
     /// </summary>
     public abstract class DomainObjectBase : 
         INuTransactionLockable,
         IEventConsumer,
         IEventProducer
     {
        /// <summary>
        /// Derived classes reach the host through this accessor; it can be replaced after
        /// construction by SetFacadeAcessor.
        /// </summary>
        public IFacadeAccessor FacadeAccessor { get { return m_Accessor; } }
        public virtual INuDataSource DataSource { get { return Implementation.DataSource; } }

        /// <summary>
        /// Handles a reconnect of domain object by setting the facade accesor .
        /// Note: IT can be used later with DataSource attribute to intialise the facaces/sources <c>FacadeAccsessor</c>.
        /// </summary>
        /// <param name="accessor"></param>
        internal void SetFacadeAcessor(IFacadeAccessor accessor) { m_Accessor = accessor; }

        /// <summary>
        /// Implementation is core object on which we operates.
        /// </summary>
        protected IDomainObjectImpl Implementation { get { return m_Impl; } set { m_Impl = value; } }

        /// <summary>
        /// Checks if this automation object is good or if it has expired.
        /// </summary>
        public virtual Boolean IsGood { get { return FacadeAccessor.Host.Admin.IsGood(this as IDomainObject); } }

        /// <summary>
        /// Neither argument is checked; a null accessor fails later when events are raised or
        /// IsGood is read.
        /// </summary>
        protected DomainObjectBase(IFacadeAccessor accessor, IDomainObjectImpl  domainObjectImpl) { m_Accessor = accessor; m_Impl = domainObjectImpl; }



         //some common handling used by derived class to implement.
        void IEventProducer.ProduceCreateEvent(EventArgs eventArgs, INuTransaction transaction, Boolean queueEvent)
        {
            // The explicit interface members forward to the protected methods, so derived classes
            // and outside callers reach the same code.
            this.ProduceCreateEvent(eventArgs, transaction, queueEvent);
        }

        protected void ProduceCreateEvent(EventArgs eventArgs, INuTransaction transaction, Boolean queueEvent)
        {
        }

        void IEventProducer.ProduceChangeEvent(EventArgs eventArgs, INuTransaction transaction, Boolean queueEvent)
        {
            this.ProduceChangeEvent(eventArgs, transaction, queueEvent);
        }

        protected void ProduceChangeEvent(EventArgs eventArgs, INuTransaction transaction, Boolean queueEvent)
        {
        }

        void IEventProducer.ProduceDeleteEvent(EventArgs eventArgs, INuTransaction transaction, Boolean queueEvent)
        {
            this.ProduceDeleteEvent(eventArgs, transaction, queueEvent);
        }

        protected void ProduceDeleteEvent(EventArgs eventArgs, INuTransaction transaction, Boolean queueEvent)
        {
            // A queued event goes through the host's internal event service when the host is a
            // DomainObjectHost, so the transaction is passed along; other hosts queue without the
            // transaction.
            if (queueEvent)
            {
                if (this.FacadeAccessor.Host is DomainObjectHost)
                    (this.FacadeAccessor.Host as DomainObjectHost).EventServiceInternal.QueueEvent(this, m_Deleted, eventArgs, transaction);
                else
                    this.FacadeAccessor.Host.EventService.QueueEvent(this, m_Deleted, eventArgs);
            }
            else
                this.FacadeAccessor.Host.EventService.Raise(this, m_Deleted, eventArgs);
        }

        void IEventConsumer.SendEvent(Delegate del, EventArgs eventArg)
        {
            this.SendEvent(del, eventArg);
        }

        protected void SendEvent(Delegate del, EventArgs eventArgs)
        {
                this.m_Accessor.Host.EventService.Raise(this, del, eventArgs); 
        }

        protected void CancelEvent(Delegate del, EventArgs eventArg) { this.AbandonEvent(del, eventArg); }

        void IEventConsumer.CancelEvent(Delegate del, EventArgs eventArg)
        {
            this.CancelEvent(del, eventArg);
        }

        protected void AbandonEvent(Delegate del, EventArgs eventArgs)
        {
            // An event is raised again here only when the implementation reports NotAbandonable;
            // otherwise cancelling does nothing.
            if (this.m_Impl is IAbandonable && (this.m_Impl as IAbandonable).NotAbandonable)
            {
                this.m_Accessor.Host.EventService.Raise(this, del,  eventArgs);
            }
        }
        
         /// <summary>
        /// Commit Member functions (as they are internal keep order)
        /// </summary>
        /// <param name="transaction"></param>
        void INuTransactionLockable.Commit(INuTransaction transaction)
        {
            this.Commit(transaction);
        }

        protected void Commit(INuTransaction transaction)
        {
            // Transaction calls pass through only when the implementation takes part in locking;
            // otherwise Commit and Abandon do nothing.
            if (m_Impl is INuTransactionLockable)
            {
                INuTransactionLockable l = this.m_Impl as INuTransactionLockable;
                l.Commit(transaction);
            }
        }

        /// <summary>
        /// Commit Member functions (as they are internal keep order)
        /// </summary>
        /// <param name="transaction"></param>
        void INuTransactionLockable.Abandon(INuTransaction transaction)
        {
            this.Abandon(transaction);
        }

        protected void Abandon(INuTransaction transaction)
        {
            if (m_Impl is INuTransactionLockable)
            {
                INuTransactionLockable l = this.m_Impl as INuTransactionLockable;
                l.Abandon(transaction);
            }
        }

        /// <summary>
        /// Commit Member functions (as they are internal keep order)
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        bool INuTransactionLockable.Lock(INuTransaction transaction)
        {
           return this.Lock(transaction);
        }

        protected bool Lock(INuTransaction transaction)
        {
            if (m_Impl is INuTransactionLockable)
            {
                INuTransactionLockable l = this.m_Impl as INuTransactionLockable;
                return l.Lock(transaction);
            }
            else
            {
                // An implementation that does not take part in locking always counts as locked, so
                // it never blocks a transaction.
                return true;
            }
        }

        ///<summary>
        ///Deletion event should be allowed to define as protected event to be able
        ///really use the event raising mechanism defined CreateManagedObjectHosting contracts.
        ///</summary>
        protected event EventHandler<DomainObjectDeletedEventArgs> Deleted
        {
            // The backing delegate, not this event, is what ProduceDeleteEvent hands to the event
            // service, so the handlers added here are the ones raised.
            add { this.m_Deleted += value;}
            remove { this.m_Deleted -= value; }
        }

        private IDomainObjectImpl m_Impl;
        private IFacadeAccessor m_Accessor;
		event EventHandler<DomainObjectDeletedEventArgs> m_Deleted;

    }
}
