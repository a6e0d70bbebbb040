/*
 * Collects domain-object events and hands them to their consumers, either when the owning
 * transaction ends or when DeliverEvents is called. When a transaction starts, EventService stores
 * a TransactionalEventBag for it, keyed by that transaction, and removes the entry when the
 * transaction completes. Events queued with a transaction go into that bag, whose own handlers
 * commit or abandon them. Events queued without a transaction go into one shared external bag,
 * which DeliverEvents drains. Impl-level events are first turned into facade events and sent to
 * the facade and to each facade factory up its type chain. Stop and Start switch off or on the
 * queuing and raising entry points, and Check rejects any event whose origin does not match the
 * presence of a transaction.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.System;

    internal class EventService : IEventService
    {
        // Keep log of two types of events: internal and external. External ones are
        // those set outside a transaction, such as non-transacted object creation or
        // collection CRUD.

        readonly IDictionary<INuTransaction, TransactionalEventBag> m_TransactionalEventBags = new Dictionary<INuTransaction, TransactionalEventBag>();
        /// <summary>
        /// Shared bag for events queued with no transaction; every add and grab of it happens under
        /// a lock on the bag itself.
        /// </summary>
        readonly EventBag m_ExternalEvents = new EventBag();
        readonly TypeAdmin m_TypeAdmin;
        readonly Factory m_Factory;
        readonly FacadeFactoryManager m_FacadeFactoryManager;

        /// <summary>
        /// Read and written only under m_ProcessEventsLocker; while false, Raise, QueueImplEvent
        /// and the public QueueEvent return at once and the event is lost, not deferred.
        /// </summary>
        private bool m_ProcessEvents;
        private readonly Object m_ProcessEventsLocker = new Object();

        internal EventService(Admin.Internal.FacadeFactoryManager facadeFactoryManager, TypeAdmin typeAdmin, Factory factory)
        {
            m_FacadeFactoryManager = facadeFactoryManager;
            m_ProcessEvents = true;
            m_TypeAdmin = typeAdmin;
            m_Factory = factory;
            // From here on, each transaction announced by the transaction manager gets its own bag
            // in m_TransactionalEventBags.
            CoreFacade.TransactionManager.TransactionStarted += TransactionManager_TransactionStarted;
            CoreFacade.TransactionManager.TransactionCompleted += TransactionManager_TransactionCompleted;
        }

        private void TransactionManager_TransactionStarted(object sender, NuTransactionEventArgs args)
        {
            lock (m_TransactionalEventBags)
            {
                // Dictionary.Add throws ArgumentException if the same transaction is reported as
                // started twice before it completes.
                m_TransactionalEventBags.Add(args.Transaction, new TransactionalEventBag(args.Transaction));
            }
        }

        private void TransactionManager_TransactionCompleted(object sender, NuTransactionEventArgs args)
        {
            lock (m_TransactionalEventBags)
            {
                // Only drops the map entry; committing or abandoning the queued events is done by
                // the bag's own subscriptions to the transaction. Removing an unknown transaction
                // is a no-op.
                m_TransactionalEventBags.Remove(args.Transaction);
            }
        }

        /// <summary>
        /// Lookup under the same lock as start and completion, so a bag is never read while another
        /// thread is adding or removing an entry.
        /// </summary>
        private TransactionalEventBag GetTransactionalEventBag(INuTransaction transaction)
        {
            lock (m_TransactionalEventBags)
            {
                if (m_TransactionalEventBags.ContainsKey(transaction))
                    return m_TransactionalEventBags[transaction];
                return null;
            }
        }

        /// <summary>
        /// A null transaction yields null. A transaction with no bag, because it was never
        /// announced or has already completed, is treated as an illegal internal state and throws.
        /// </summary>
        private EventBag GetEventBagForTransaction(INuTransaction transaction)
        {
            if (transaction == null)
            {
                return null;
            }

            TransactionalEventBag eventBag = GetTransactionalEventBag(transaction);

            if (eventBag == null)
            {
                throw new HostingException(ResourceStrings.DohIllegalInternalState);
            }

            return eventBag.EventBag;
        }

        /// <summary>
        /// Bags made here belong to the caller, who sends them later with DeliverEvents(IEventBag).
        /// </summary>
        IEventBag IEventService.NewEventBag()
        {
            return new EventBag();
        }

        void IEventService.Stop()
        {
            lock (m_ProcessEventsLocker)
            {
                m_ProcessEvents = false;
            }
        }

        void IEventService.Start()
        {
            lock (m_ProcessEventsLocker)
            {
                m_ProcessEvents = true;
            }
        }

        private Boolean ProcessEvents
        {
            get
            {
                lock (m_ProcessEventsLocker)
                {
                    return m_ProcessEvents;
                }
            }
        }

        void IEventService.Raise(object obj, Delegate del, EventArgs eventArgs)
        {
            if (ProcessEvents == false)
                return;

            // The validation call is reached only when obj is null, so its only effect is to throw
            // for the "obj" parameter.
            if (obj == null)
            {
                ArgumentValidation.CheckForNullReference(obj, "obj");
            }

            // The arguments are passed as a sender/event-args pair: the raising object first, then
            // eventArgs.
            EventsDispatcher.Fire(true, del, new Object[] { obj, eventArgs });
        }

        void IEventService.QueueImplEvent(ImplEventArgs implEventArgs)
        {
            if (ProcessEvents == false)
                return;

            if (implEventArgs == null)
            {
                ArgumentValidation.CheckForNullReference(implEventArgs, "implEventArgs");
            }

            if (implEventArgs != null)
            {
                INuTransaction transaction = implEventArgs.Transaction;
                // The origin is checked before any facade lookup, so a mismatched event throws
                // even if its facade has already been disposed of.
                Check(implEventArgs.EventSource.EventOrigin, transaction);

                IDomainObject facade = m_Factory.FacadeFromImplEvent(implEventArgs);
                if (facade == null) // Facade observers are disposed of
                    return;

                DomainObjectEventArgs facadeEvent = ToFacadeEvent(facade, implEventArgs);

                // The facade itself receives change and delete events; created events reach
                // consumers only through the factory accessors below.
                IEventProducer dantesPeak = facade as IEventProducer;

                if (implEventArgs is ImplChangeEventArgs)
                {
                    if (dantesPeak != null)
                        dantesPeak.ProduceChangeEvent(facadeEvent, transaction, true);
                }
                else if (implEventArgs is ImplDeletedEventArgs)
                {
                    // The delete event for the facade takes its DurableId from the facade (Empty
                    // when the facade is not INuIdentifiable), unlike facadeEvent, which
                    // ToFacadeEvent builds from the impl.
                    if (dantesPeak != null)
                    {
                        INuIdentifiable identifiableFacade = facade as INuIdentifiable;
                        DurableId durableId = (identifiableFacade != null) ? identifiableFacade.DurableId : DurableId.Empty;
                        DomainObjectEventArgs deleteEvent = new DomainObjectDeletedEventArgs(implEventArgs.EventSource, durableId, facade);
                        dantesPeak.ProduceDeleteEvent(deleteEvent, transaction, true);
                    }
                }
                // Every translated event, including a change or delete already sent to the facade,
                // is also passed to the factories for the facade's type chain. If ToFacadeEvent
                // returned null, none of the type tests there match, so nothing is produced.
                MakeAccessorEvents(m_FacadeFactoryManager, facadeEvent, facade.GetType(), transaction, true);
            }
        }

        void IEventService.ProduceAccessorEvents(DomainObjectEventArgs eventArgs, Type domainObjectType, Boolean queueEvent)
        {
            MakeAccessorEvents(m_FacadeFactoryManager, eventArgs, domainObjectType, eventArgs.Transaction, queueEvent);
        }

        /// <summary>
        /// Walks from domainObjectType up its BaseType chain, stopping before object. For Pump :
        /// Equipment : object it asks for the factory of Pump and then of Equipment, and each
        /// factory that is an IEventProducer gets the event.
        /// </summary>
        internal static void MakeAccessorEvents(FacadeFactoryManager facadeFactoryMgr, DomainObjectEventArgs facadeEventArgs, Type domainObjectType,
                                                INuTransaction transaction, Boolean queueEvent)
        {
            // The object's base types might have multiple accessors that deal with
            // the same sub-object. So we have to produce an accessor event
            // for each of these factories.

            for (Type type = domainObjectType; type != typeof(object); type = type.BaseType)
            {
                IFacadeFactory fac = facadeFactoryMgr.GetFactoryFordomainObjectType(type);
                if (fac != null)
                {
                    IEventProducer dante = fac as IEventProducer;

                    if (dante != null)
                    {
                        // Deleted is tested first, then created, then change, so each event goes
                        // to exactly one Produce method per factory; any other event type is
                        // ignored.
                        if (facadeEventArgs is DomainObjectDeletedEventArgs)
                        {
                            dante.ProduceDeleteEvent(facadeEventArgs, transaction, queueEvent);
                        }
                        else if (facadeEventArgs is DomainObjectCreatedEventArgs)
                        {
                            dante.ProduceCreateEvent(facadeEventArgs, transaction, queueEvent);
                        }
                        else if (facadeEventArgs is DomainObjectChangeEventArgs)
                        {
                            dante.ProduceChangeEvent(facadeEventArgs, transaction, queueEvent);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point: it picks the transaction and then uses the internal overload, which
        /// does not check ProcessEvents again.
        /// </summary>
        public void QueueEvent(IEventConsumer consumer, Delegate del, EventArgs eventArgs)
        {
            if(ProcessEvents == false)
                return;

            if (consumer == null)
            {
                ArgumentValidation.CheckForNullReference(consumer, "consumer");
            }

            if (eventArgs == null)
            {
                ArgumentValidation.CheckForNullReference(eventArgs, "eventArgs");
            }

            ISupportsTransaction supportTrans = eventArgs as ISupportsTransaction;

            // Event args that carry their own transaction decide where the event is stored;
            // otherwise the transaction of the event currently being handled is used, and null
            // means the external bag.
            QueueEvent(consumer, del, eventArgs, supportTrans != null ? supportTrans.Transaction : CoreFacade.InsideEventTransaction);
        }

        /// <summary>
        /// Routes the event to the bag of its transaction, which throws if that transaction has no
        /// bag. With no transaction it goes to the shared external bag, under its lock.
        /// </summary>
        private void storeEvent(IEventConsumer consumer, Delegate del, EventArgs eventArgs, INuTransaction transaction)
        {
            if (transaction != null)
            {
                EventBag eventBag = GetEventBagForTransaction(transaction);
                if (eventBag != null)
                    eventBag.AddEvent(consumer, del, eventArgs);
            }
            else
            {
                lock (m_ExternalEvents)
                    m_ExternalEvents.AddEvent(consumer, del, eventArgs);
            }
        }

        /// <summary>
        /// Only ImplEventArgs and DomainObjectEventArgs are checked for origin; any other EventArgs
        /// is stored unchecked.
        /// </summary>
        internal void QueueEvent(IEventConsumer consumer, Delegate del, EventArgs eventArgs, INuTransaction transaction)
        {
            ImplEventArgs implEventArgs = eventArgs as ImplEventArgs;
            if (implEventArgs != null)
            {
                Check(implEventArgs.EventSource.EventOrigin, transaction);
            }
            else
            {
                DomainObjectEventArgs facadeEventArgs = eventArgs as DomainObjectEventArgs;
                if (facadeEventArgs != null)
                {
                    Check(facadeEventArgs.EventSource.EventOrigin, transaction);
                }
            }
            storeEvent(consumer, del, eventArgs, transaction);
        }

        /// <summary>
        /// Each pass takes a snapshot and clears the bag under the lock, then sends outside the
        /// lock. Consumers can therefore queue new external events while handling one; those are
        /// sent on the next pass, and the loop ends once the bag is empty.
        /// </summary>
        public void DeliverEvents()
        {
            while (m_ExternalEvents.HasEvents)
            {
                IEnumerable<ConsumerEvent> events;

                lock (m_ExternalEvents)
                {
                    events = m_ExternalEvents.GrabEvents();
                    m_ExternalEvents.Clear();
                }

                CommitEvents(events);
            }
        }

        /// <summary>
        /// Sends the events of a bag the caller filled itself, for example one from NewEventBag,
        /// without touching the transactional or external bags.
        /// </summary>
        public void DeliverEvents(IEventBag eventBag)
        {
            if (eventBag == null)
            {
                ArgumentValidation.CheckForNullReference(eventBag,"eventBag");
            }
            CommitEvents(eventBag);
        }

        /// <summary>
        /// Keeps grabbing and cancelling while the bag reports events, so events added during
        /// cancellation are cancelled too.
        /// </summary>
        internal static void AbandonEvents(IEventBag eventBag)
        {
            while (eventBag.HasEvents)
                AbandonEvents(eventBag.GrabEvents());
        }

        /// <summary>
        /// Keeps grabbing and sending while the bag reports events, so events queued by consumers
        /// during delivery are also sent.
        /// </summary>
        internal static void CommitEvents(IEventBag eventBag)
        {
            while (eventBag.HasEvents)
                CommitEvents(eventBag.GrabEvents());
        }

        /// <summary>
        /// A null sequence sends nothing. Otherwise each event goes to its own consumer's SendEvent
        /// with its delegate and args, in the order the sequence gives.
        /// </summary>
        internal static void CommitEvents(IEnumerable<ConsumerEvent> events)
        {
            if (events == null)
                return;

            foreach (ConsumerEvent consumerEvent in events)
            {
                consumerEvent.EventConsumer.SendEvent(consumerEvent.Delegate, consumerEvent.EventArgs);
            }
        }

        /// <summary>
        /// Mirror of CommitEvents: each consumer gets CancelEvent instead of SendEvent.
        /// </summary>
        internal static void AbandonEvents(IEnumerable<ConsumerEvent> events)
        {
            if (events == null)
                return;

            foreach (ConsumerEvent consumerEvent in events)
            {
                consumerEvent.EventConsumer.CancelEvent(consumerEvent.Delegate, consumerEvent.EventArgs);
            }
        }

        /// <summary>
        /// Throw an exception if the event's origin does not match whether a transaction is present.
        /// </summary>
        /// <param name="transaction">The relevant transaction.</param>
        /// <param name="eventOrigin">Whether the event originated inside or outside a transaction.</param>
        static void Check(EventOrigin eventOrigin, INuTransaction transaction)
        {
            // With a transaction only Internal is accepted, and without one only External. For
            // example, an External event queued inside a transaction throws
            // ExternalEventsCannotBeSent.
            if (transaction != null)
            {
                if (eventOrigin != EventOrigin.Internal)
                    throw new HostingException(ResourceStrings.ExternalEventsCannotBeSent);
            }
            else if (eventOrigin != EventOrigin.External)
            {
                throw new HostingException(ResourceStrings.InternalEventsCanOnlyBeSent);
            }
        }

        /// <summary>
        /// Returns null when no facade can be found for the impl in the event.
        /// </summary>
        DomainObjectEventArgs IEventService.ToFacadeEvent(ImplEventArgs implEventArgs)
        {
            IDomainObject facade = m_Factory.FacadeFromImplEvent(implEventArgs);
            if (facade == null)
            {
                //The correesponding Domain Object was deleted at some stage
                return null;
            }

            return ToFacadeEvent(facade, implEventArgs);
        }

        HostingEventArgs IEventService.ToFacadeEvent<TFacade, TInterface>(DomainObjectCollectionChangeEventArgs<TInterface> implEventArgs)
        {
            return AdoptImpl<TFacade, TInterface>(implEventArgs);
        }

        /// <summary>
        /// The facade event type follows the impl event type. A change maps impl attribute names to
        /// facade property names, and an event that is neither change, created nor deleted yields
        /// null.
        /// </summary>
        private DomainObjectEventArgs ToFacadeEvent(IDomainObject facade, ImplEventArgs implEventArgs)
        {
            ImplChangeEventArgs change = implEventArgs as ImplChangeEventArgs;
            if (change != null)
            {
                // TypeAdmin translates the impl attribute names into the facade's property names,
                // so subscribers see names from the facade.
                string[] facadePropertyNames = m_TypeAdmin.GetFacadePropertyNames(facade, change.GetAttributeNames());
                return new DomainObjectChangeEventArgs(change.EventSource, facade, facadePropertyNames);
            }

            ImplCreatedEventArgs creation = implEventArgs as ImplCreatedEventArgs;
            if (creation != null)
            {
                return new DomainObjectCreatedEventArgs(creation.EventSource, facade);
            }

            ImplDeletedEventArgs deleted = implEventArgs as ImplDeletedEventArgs;
            if (deleted != null)
            {
                INuIdentifiable identifiable = deleted.Impl as INuIdentifiable;
                DurableId durableId = DurableId.Empty;
                if (identifiable != null)
                {
                    durableId = identifiable.DurableId;
                }

                // The DurableId is kept only if the impl is INuIdentifiable and the domain object
                // type guessed from the impl's interface also implements INuIdentifiable;
                // otherwise the event carries DurableId.Empty.
                Type facadeInterfaceType = deleted.Impl.InterfaceType;
                Type domainObjectType = m_TypeAdmin.GuessdomainObjectType(facadeInterfaceType);

                DurableId durableId2 = DurableId.Empty;
                if (TypeUtilities.Implements(domainObjectType, typeof(INuIdentifiable)))
                    durableId2 = durableId;

                return new DomainObjectDeletedEventArgs(deleted.EventSource, durableId2, facade);
            }

            return null;
        }

        /// <summary>
        /// Builds a new collection-change event whose added and removed lists hold facades of type
        /// T in place of the impl objects.
        /// </summary>
        private static DomainObjectCollectionChangeEventArgs<T> AdoptImpl<T, TInterface>(DomainObjectCollectionChangeEventArgs<TInterface> implArgs)
            where T : class, IDomainObject
            where TInterface : class, IDomainObjectImpl
        {
            return new DomainObjectCollectionChangeEventArgs<T>(toFacades<T>(implArgs.AddedObjects), toFacades<T>(implArgs.RemovedObjects));
        }

        /// <summary>
        /// Builds a new list in the order of the input; an element that is not an IDomainObjectImpl
        /// makes the foreach cast throw InvalidCastException.
        /// </summary>
        private static IList<T> toFacades<T>(global::System.Collections.IEnumerable objects)
            where T : class, IDomainObject
        {
            IList<T> list = new List<T>();
            foreach (IDomainObjectImpl impl in objects)
            {
                // Each impl is converted through the admin of its own accessor's host, not through
                // this service's factory.
                list.Add(impl.Accessor.Host.Admin.ToFacade<T>(impl));
            }
            return list;
        }
    }
}
