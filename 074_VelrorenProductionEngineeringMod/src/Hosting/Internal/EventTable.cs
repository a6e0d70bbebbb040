/*
 * Queues events per consumer and per delegate, tagging each with a growing sequence number so that
 * delivery can restore the order in which they were added. A created or deleted event for a domain
 * object first drops everything queued earlier for that object and its implementation. GetEvents
 * flattens the table into ConsumerEvents sorted by sequence number. Ordinary consumers get each
 * delegate's list merged by DomainObjectEventArgsUtil.Merge, while facade-accessor consumers get
 * the whole list wrapped as one DomainObjectEventGroup.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal
{
    using global::System;
    using global::System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

    internal class EventTable
    {
        #region Constructors

        internal EventTable()
        {
            m_Events = new Dictionary<IEventConsumer, IDictionary<Delegate, IEnumerable<IndexedEventArgs>>>();
        }

        /// <summary>
        /// The copy refers to the same dictionary as the source, so events added through either
        /// table appear in both; only the counter is copied by value.
        /// </summary>
        internal EventTable(EventTable eventTable)
        {
            m_Events = eventTable.m_Events;
            m_cnt = eventTable.m_cnt;
        }

        #endregion

        #region Internal methods

        private static bool consumerIsAccessor(IEventConsumer consumer)
        {
            if (!(consumer is IFacadeAccessor))
                return false;
            return true;
        }

        /// <summary>
        /// A SortedDictionary keyed by sequence number puts events from all consumers back into the
        /// order they were added.
        /// </summary>
        internal IEnumerable<ConsumerEvent> GetEvents()
        {
            SortedDictionary<int, ConsumerEvent> events = new SortedDictionary<int, ConsumerEvent>();

            foreach (IEventConsumer candidate in GetConsumers())
            {
                if (consumerIsAccessor(candidate) == false)
                {
                    IEnumerable<Delegate> dels = GetDelegates(candidate);
                    foreach (Delegate del in dels)
                    {
                        IEnumerable<IndexedEventArgs> events1 = GetEvents(candidate, del);
                        IEnumerable<IndexedEventArgs> merged1 = DomainObjectEventArgsUtil.Merge(events1);

                        foreach (IndexedEventArgs indexedEventArgs1 in merged1)
                        {
                            // SortedDictionary.Add throws ArgumentException if two merged entries
                            // carry the same Index.
                            events.Add(indexedEventArgs1.Index, new ConsumerEvent(candidate, del, indexedEventArgs1.EventArgs));
                        }
                    }
                }
                else
                {
                    IEnumerable<Delegate> dels = GetDelegates(candidate);
                    foreach (Delegate del in dels)
                    {
                        IEnumerable<IndexedEventArgs> events1 = GetEvents(candidate, del);
                        IEnumerator<IndexedEventArgs> e = events1.GetEnumerator();
                        // Lists are never empty, because AddEvent creates a list only just before
                        // adding to it and CleanUp removes whole consumers, so the first element
                        // always exists. Its Index places the whole group at the position of its
                        // earliest event.
                        e.MoveNext();
                        Int32 seq = e.Current.Index;
                        // All events for this accessor and delegate are delivered as one grouped
                        // event.
                        DomainObjectEventGroup merged1 = new DomainObjectEventGroup(events1);
                        events.Add(seq, new ConsumerEvent(candidate, del, merged1));
                    }
                }
            }
            // Values come out in ascending key order, which is the order of sequence numbers.
            return events.Values;
        }

        internal bool HasEvents
        {
            get { return m_Events.Count > 0; }
        }

        internal void AddEvent(IEventConsumer consumer, Delegate del, EventArgs eventArgs)
        {
            // A null delegate is ignored and uses up no sequence number.
            if (del == null)
            {
                return;
            }

            CleanUp(consumer, eventArgs);
            // Post-increment: the first event gets Index 0 and the next 1. A created or deleted
            // event is numbered after CleanUp has dropped the earlier ones.
            IndexedEventArgs indexEvent = new IndexedEventArgs(eventArgs, m_cnt++);
            AddEvent(consumer, del, indexEvent);
        }

        /// <summary>
        /// True if an equal event is already queued for this consumer and delegate, or if that list
        /// holds a created or deleted event whose affected object is the consumer itself.
        /// </summary>
        internal bool HasEvent(IEventConsumer consumer, Delegate del, EventArgs eventArgs)
        {
            if (!m_Events.ContainsKey(consumer))
                return false;
            IDictionary<Delegate, IEnumerable<IndexedEventArgs>> delDict = m_Events[consumer];
            if (!delDict.ContainsKey(del))
                return false;
            IEnumerable<IndexedEventArgs> eventArg = delDict[del];
            foreach (IndexedEventArgs candidate in eventArg)
            {
                if (candidate.EventArgs.Equals(eventArgs))
                {
                    return true;
                }
            }
            // A consumer being created or deleted counts as already having the event.
            Boolean consumerIsDeleted = false;
            foreach (IndexedEventArgs candidate in eventArg)
            {
                if (candidate.EventArgs is DomainObjectCreatedEventArgs ||
                    candidate.EventArgs is DomainObjectDeletedEventArgs)
                {
                    DomainObjectEventArgs deleteEvent = candidate.EventArgs as Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventArgs;
                    if (deleteEvent.AffectedObject == consumer)
                    {
                        consumerIsDeleted = true;
                        break;
                    }
                }
            }
            return consumerIsDeleted;
        }

        /// <summary>
        /// Only created or deleted events for a consumer that is an IDomainObject or
        /// IDomainObjectImpl trigger removal; any other event leaves the table unchanged.
        /// </summary>
        void CleanUp(IEventConsumer consumer, EventArgs eventArgs)
        {
            if (!(eventArgs is DomainObjectDeletedEventArgs) &&
                !(eventArgs is DomainObjectCreatedEventArgs))
            {
                return;
            }

            IDomainObject domainObject = consumer as IDomainObject;
            if (domainObject == null && consumer is IDomainObjectImpl == false)
            {
                return;
            }

            // Make sure that no events are going to be called on this consumer
            // in this transaction, even if the event was issued within this transaction.
            if (m_Events.ContainsKey(consumer))
            {
                // Drops every delegate and event queued for this consumer, even events issued
                // within the same transaction.
                m_Events.Remove(consumer);
            }

            // For a facade, events queued on its implementation are dropped as well, when that
            // implementation is an event consumer.
            if (domainObject != null)
            {
                IEventConsumer implConsumer = domainObject.Implementation as IEventConsumer;
                if (implConsumer != null)
                {
                    if (m_Events.ContainsKey(implConsumer))
                    {
                        m_Events.Remove(implConsumer);
                    }
                }
            }
        }

        void AddEvent(IEventConsumer consumer, Delegate del, IndexedEventArgs eventArgs)
        {
            if (m_Events.ContainsKey(consumer) == false)
            {
                m_Events[consumer] = new Dictionary<Delegate, IEnumerable<IndexedEventArgs>>();
            }
            IDictionary<Delegate, IEnumerable<IndexedEventArgs>> delDict = m_Events[consumer];
            if (delDict.ContainsKey(del) == false)
            {
                delDict[del] = new List<IndexedEventArgs>();
            }
            // The cast always succeeds, because this method is the only place lists are created
            // and they are List instances.
            IList<IndexedEventArgs> events = delDict[del] as IList<IndexedEventArgs>;
            events.Add(eventArgs);
        }

        #endregion

        #region Private methods

        internal IEnumerable<IEventConsumer> GetConsumers()
        {
            return m_Events.Keys;
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for a consumer not in the table, so
        /// callers pass keys from GetConsumers.
        /// </summary>
        internal IEnumerable<Delegate> GetDelegates(IEventConsumer consumer)
        {
            IDictionary<Delegate, IEnumerable<IndexedEventArgs>> dels = m_Events[consumer];
            if (dels != null)
            {
                return dels.Keys;
            }
            return null;
        }

        internal IEnumerable<IndexedEventArgs> GetEvents(IEventConsumer consumer, Delegate del)
        {
            // Same rule as GetDelegates: the consumer must already be a key, and dels[del]
            // likewise throws for an unknown delegate.
            IDictionary<Delegate, IEnumerable<IndexedEventArgs>> dels = m_Events[consumer];
            if (dels != null)
            {
                return dels[del];
            }

            return null;
        }

        #endregion

        #region Private data

        /// <summary>
        /// Consumer, then delegate, then that delegate's events in the order they were added.
        /// </summary>
        IDictionary<IEventConsumer, IDictionary<Delegate, IEnumerable<IndexedEventArgs>>> m_Events;
        /// <summary>
        /// Next sequence number; it only grows, even when CleanUp removes events.
        /// </summary>
        Int32 m_cnt;

        #endregion
    }

    /// <summary>
    /// Pairs an event with its sequence number in the EventTable that created it.
    /// </summary>
    internal class IndexedEventArgs
    {
        internal EventArgs EventArgs;
        internal int Index;

        internal IndexedEventArgs(EventArgs e, int index)
        {
            EventArgs = e;
            Index = index;
        }
    }
}
