/*
 * Actor that owns the visual model data and pushes each change to the installed feeds. Work is
 * queued with ScheduleAction and the *Scheduled methods run on the actor, which is where _data,
 * _feeds and _latestSnapshot are read and written. UpdateAsync pushes changed bags into the model
 * data, takes a new snapshot, and calls every feed for each modified id; a newly installed feed is
 * first replayed from the latest snapshot. Transactions and interactions are started through a
 * child TransactionSystemActor, created at start with this actor as its host, and all contexts
 * share one id dispenser.
 */
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.Supervision;
using Velroren.Production.Common.Visualization.Primitives;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Reactive.Disposables;
using System.Threading.Tasks;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal sealed class ModelActor : ActiveObject<IModelActorDependencies>, IModelActor, IVisualHostInternal
    {
        private readonly IIdDispenser _idDispenser;

        private IImmutableModelData _data;

        /// <summary>
        /// The list from the start dependencies; install and uninstall change it in place.
        /// </summary>
        private IList<IFeed> _feeds;

        private ITransactionSystemActor _transactionSystem;

        /// <summary>
        /// Null until the first update, so feeds installed earlier get no replay.
        /// </summary>
        private IReadOnlyModel _latestSnapshot;

        public ModelActor()
        {
            _data = new ImmutableModelData();
            _idDispenser = new IdDispenser();
        }

        protected override void OnStartScheduled(IModelActorDependencies args)
        {
            _feeds = args.Feeds;
            _transactionSystem = this.CreateTransactionSystemScheduled();
            // All-for-one supervision: a failure of the child transaction system restarts all
            // children together.
            this.SupervisionStrategy = new AllForOneSupervisionStrategy();
            base.OnStartScheduled(args);
        }

        public IDisposable InstallAsync(IFeed feed)
        {
            this.ScheduleAction(() => this.InstallScheduled(feed));
            // Disposing the handle schedules removal of the feed on the actor.
            return Disposable.Create(() => this.Uninstall(feed));
        }

        private void InstallScheduled(IFeed feed)
        {
            this._feeds.Add(feed);
            // Runs right after the add, so the new feed sees every current visual before any later
            // update reaches it.
            this.InterrogateScheduled(feed);
        }

        public Task InterrogateAsync(IFeed feed)
        {
            return this.ScheduleAction(() => this.InterrogateScheduled(feed));
        }

        private void InterrogateScheduled(IFeed feed)
        {
            if (_latestSnapshot == null)
            {
                return;
            }

            foreach (var id in _latestSnapshot.GetVisuals())
            {
                // Replays every visual of the latest snapshot to this one feed only.
                feed.Update(id, _latestSnapshot);
            }
        }

        private Task Uninstall(IFeed feed)
        {
            return this.ScheduleAction(() => this.UninstallScheduled(feed));
        }

        private void UninstallScheduled(IFeed feed)
        {
            this._feeds.Remove(feed);
        }

        public Task UpdateAsync(IEnumerable<Id> modifiedEntityIds, IImmutablePropertyGraph snapshot)
        {
            // Copied before scheduling, so later changes to the caller's sequence do not affect
            // the queued update.
            var ids = modifiedEntityIds.ToImmutableList();
            return this.ScheduleAction(() => this.UpdateScheduled(ids, snapshot));
        }

        private void UpdateScheduled(IImmutableList<Id> modifiedEntityIds, IImmutablePropertyGraph graph)
        {
            // Ids with no bag in the graph are not pushed, but the loop below still tells feeds
            // about them.
            var bags = modifiedEntityIds.Select(graph.Get).Where(e => e != null).ToList();
            var data = _data.PushChanges(bags);
            try
            {
                // The previous snapshot is passed in when building the new one.
                _latestSnapshot = data.GetSnapshot(_latestSnapshot);
                foreach (var id in modifiedEntityIds)
                {
                    foreach (var feed in _feeds)
                    {
                        feed.Update(id, _latestSnapshot);
                    }
                }
            }
            finally
            {
                // In finally, so the pushed changes are kept and garbage collected even when a
                // feed throws.
                _data = data.GarbageCollect();
            }
        }

        public Task<ITransactionContext> CreateTransactionAsync()
        {
            return this.ScheduleAsyncFunction(this.CreateTransactionScheduled);
        }

        private async Task<ITransactionContext> CreateTransactionScheduled()
        {
            var token = await _transactionSystem.CreateTransactionToken();
            // Each context gets the shared _idDispenser, so ids are handed out from the same
            // source across transactions.
            return new TransactionContext(_transactionSystem, token, _idDispenser);
        }

        public Task<ITransactionContext> CreateInteractionAsync()
        {
            return this.ScheduleAsyncFunction(this.CreateInteractionScheduled);
        }

        private async Task<ITransactionContext> CreateInteractionScheduled()
        {
            var token = await _transactionSystem.CreateInteractionToken();
            return new TransactionContext(_transactionSystem, token, _idDispenser);
        }

        private ITransactionSystemActor CreateTransactionSystemScheduled()
        {
            return this.CreateChildActiveObject<ITransactionSystemActor, TransactionSystemActor, IVisualHostInternal>(name: "transaction_system", startParameter: this);
        }
    }
}
