/*
 * Runs the transaction chain as an active object: each public method schedules a *Scheduled body
 * via ScheduleAction or ScheduleFunction and returns its Task. Committed data lives in one tail;
 * interaction links stack on _head, while transaction links sit on the tail and never become
 * _head. Modified ids from Set, Commit and Cancel are batched, and one scheduled update sends each
 * batch to the visual host with a snapshot taken from _head.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.Visualization.Primitives;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal sealed class TransactionSystemActor
        : ActiveObject<IVisualHostInternal>
        , ITransactionSystemActor
        , IActiveObject
    {
        /// <summary>
        /// Committed base shared by every link the actor creates; also the initial _head.
        /// </summary>
        private readonly ITransactionSystemLink _transactionTail;
        private IVisualHostInternal _visualHost;
        /// <summary>
        /// Newest interaction link, or the tail; host snapshots are read from here.
        /// </summary>
        private ITransactionSystemLink _head;
        /// <summary>
        /// Ids waiting for the next host update; enqueuing into an empty set schedules that update.
        /// </summary>
        private System.Collections.Immutable.ImmutableHashSet<Id> _updateQueue =
            System.Collections.Immutable.ImmutableHashSet<Id>.Empty;

        public TransactionSystemActor()
        {
            _transactionTail = new TransactionSystemTail();
            _head = _transactionTail;
        }

        protected override void OnStartScheduled(IVisualHostInternal parameter)
        {
            // UpdateVisualHostScheduled dereferences this field, so the host must be stored before
            // any update runs.
            _visualHost = parameter;
            base.OnStartScheduled(parameter);
        }

        public Task CancelAsync(ITransactionSystemToken token)
        {
            // The cast runs on the caller's thread, so a token that is not ITransactionData throws
            // before anything is scheduled.
            var accessor = (ITransactionData)token;
            return ScheduleAction(
                () => CancelScheduled(accessor));
        }
        private void CancelScheduled(ITransactionData accessor)
        {
            var modifiedEntityIds = accessor.Clear();
            // clearing a token means that the upcoming set of commands will "negate" the changes that were done prior.
            // but those changes have already been committed. This is just to say that we now need to commit the new changes
            // to the committed base. Ideally this wouldn't be expressed like this.
            CommitScheduled(accessor);
            // Clear's ids are queued after the commit's own ids; the set union merges both into
            // one pending update.
            EnqueueVisualHostUpdateScheduled(modifiedEntityIds);
        }

        public Task CommitAsync(ITransactionSystemToken token)
        {
            var accessor = (ITransactionData)token;
            return ScheduleAction(() => CommitScheduled(accessor));
        }
        private void CommitScheduled(ITransactionData accessor)
        {
            var modifiedEntityIds = accessor.Commit();
            var collapsedToken = accessor.TryCollapse();
            // Only a committed _head is replaced by its collapsed form; committing a deeper
            // interaction or a transaction link leaves _head unchanged.
            if (accessor == _head)
            {
                _head = collapsedToken;
            }
            EnqueueVisualHostUpdateScheduled(modifiedEntityIds);
        }

        public Task<ITransactionSystemToken> CreateInteractionToken()
        {
            return ScheduleFunction(() => CreateInteractionTokenScheduled());
        }
        private ITransactionSystemToken CreateInteractionTokenScheduled()
        {
            // The new link wraps the current head and becomes the head, so nested interactions
            // stack and snapshots include the newest one.
            var link = new InteractionContextLink(_head);
            _head = link;
            return link;
        }

        public Task<ITransactionSystemToken> CreateTransactionToken()
        {
            return ScheduleFunction(() => CreateTransactionTokenScheduled());
        }
        private ITransactionSystemToken CreateTransactionTokenScheduled()
        {
            // Built on the tail rather than _head and never stored in _head, so host snapshots do
            // not read from it directly.
            var link = new TransactionContextLink(_transactionTail);
            return link;
        }

        public Task<T> GetAsync<T>(ITransactionSystemToken token, Id id, Property<T> property)
        {
            var accessor = (ITransactionData)token;
            return ScheduleFunction(() => GetScheduled(accessor, id, property));
        }
        private T GetScheduled<T>(ITransactionData token, Id id, Property<T> property)
        {
            var link = (ITransactionSystemLink)token;
            return link.Get(id, property);
        }

        private void EnqueueVisualHostUpdateScheduled(IEnumerable<Id> ids)
        {
            // Example: an empty queue receives {a,b} and schedules one update; {b,c} arriving
            // before that update runs adds only c, and the update sends {a,b,c} once. Empty ids
            // arriving while the queue is empty still schedule an update.
            if (_updateQueue.Count == 0)
            {
                // trigger an upcoming update of the host
                ScheduleAction(UpdateVisualHostScheduled);
            }
            // Set semantics
            _updateQueue = ids.Aggregate(_updateQueue, (set, id) => set.Add(id));
        }

        public Task SetAsync<T>(ITransactionSystemToken token, Id id, Property<T> property, T value)
        {
            var accessor = (ITransactionData)token;
            return ScheduleAction(() => SetScheduled(accessor, id, property, value));
        }
        private void SetScheduled<T>(ITransactionData accessor, Id id, Property<T> property, T value)
        {
            var modifiedEntityIds = accessor.Set(id, property, value);
            EnqueueVisualHostUpdateScheduled(modifiedEntityIds);
        }

        private void UpdateVisualHostScheduled()
        {
            // Sends the batch with a snapshot of _head, then starts an empty batch so the next
            // enqueue schedules again.
            _visualHost.UpdateAsync(_updateQueue, _head.GetSnapshot());
            _updateQueue = System.Collections.Immutable.ImmutableHashSet<Id>.Empty;
        }
    }
}
