using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Desktop.Services.Presentation;
using Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource;
using Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

// ReSharper disable CheckNamespace
namespace Velroren.Production.Engineering.Desktop.Services
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// The shell's model live domain object to visual translation service.
    /// </summary>
    /// <remarks>
    /// This service accepts those domain objects of interest to the view via <see cref="QueueAdded{T}"/>,  
    /// publishes them, their connections if any, and their aggregated actual equipment.
    /// Call <see cref="QueueRemoved"/> to remove (destroy) one or more previously published presentation
    /// objects and remove them from the cache.  Call <see cref="QueueChanged(DurableId, IRefreshStrategy)"/> to refresh one or more
    /// existing visuals.
    /// 
    /// All presentation events are published on the specified <see cref="Dispatcher"/>.  If the
    /// <see cref="Dispatcher"/> is null, then the presentation events are raised directly
    /// on the background thread that processes the notifications.
    /// </remarks>
    internal class PresentationEventService : IPresentationEventService, IPresentationQueue, IDisposable
    {
        #region Dispose Extra Pattern
        ~PresentationEventService()
        {
            Dispose(false);
        }

        /// <summary>
        /// True, iff this object was already disposed.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Notifies all background tasks to commit suicide.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        /// <summary>
        /// Token that background tasks monitor to die in response to cancelation notification.
        /// </summary>
        private CancellationToken _ctoken;

        /// <summary>
        /// All modeling access is performed in a background thread.  This serializes access to the model.
        /// </summary>
        private readonly Task[] _backgroundTasks;

        /// <summary>
        /// Task that drains the queued notifier actions.
        /// </summary>
        private Task _removalTask;

        /// <summary>
        /// The presentation-changed event delegate.
        /// </summary>
        private event EventHandler<PresentationEventArgs> _presentationChanged;

        /// <summary>
        /// The collection of presentation objects (indexed by associated domain object's <see cref="DurableId"/>), 
        /// which is an aggregation of all the presentation objects in the service.
        /// </summary>
        private readonly ConcurrentDictionary<DurableId, IRefreshPresentation>
            _presentations = new ConcurrentDictionary<DurableId, IRefreshPresentation>();

        /// <summary>
        /// The collection of actions that must be handled in the
        /// service's background long-running task from which all 
        /// model accesses are performed.
        /// </summary>
        /// <remarks>
        /// Use of actions provide for arbitrary actions to be enqueued.
        /// </remarks>
        private readonly ConcurrentQueue<Action> _actions = new ConcurrentQueue<Action>();

        /// <summary>
        /// Multi-thread synchronization token.
        /// </summary>
        private readonly object _syncLock = new object();

        /// <summary>
        /// Ref-counted notification execution.
        /// </summary>
        /// <remarks>
        /// Nested notifications must be avoided to prevent race conditions, complex locking schemes, etc.
        /// This attempts to avoid this by reference counting and ensuring that nested notifications
        /// do not reach the notification tasks. 
        /// </remarks>
        private int _notify;

        /// <summary>
        /// The runstate of the long-running background (removal-related) task.
        /// </summary>
        /// <remarks> Non-zero while this task is running; 0 if not.  This ensures that only one instance is started,
        ///         which ensures that presentation objects are removed in an orderly manner.  It also 
        ///         limits the number of locked threads.
        /// </remarks>
        private int _doRemove;

        /// <summary>
        /// A flag that indicates if notifications should be suspended, which is set upon disposal.
        /// </summary>
        private int _suspendNotifications;

        #endregion // Dispose Extra Pattern

        /// <summary>
        /// The collection of subscription objects to clean up upon dispose.
        /// </summary>
        private ConcurrentBag<IDisposable>
            _subscriptions = new ConcurrentBag<IDisposable>();

        /// <summary>
        /// The only data source to use e.g., of published <see cref="Network"/>.
        /// </summary>
        private readonly INuDataSource _dataSource;

        /// <summary>
        /// The collection of newly created visuals since the
        /// last <see cref="PresentationChanged"/> event.
        /// </summary>
        /// <remarks>
        /// Referenced only from the background thread.
        /// </remarks>
        private ConcurrentQueue<ModelItem>
            _addedItemQueue = new ConcurrentQueue<ModelItem>();

        /// <summary>
        /// The collection of refreshed visuals since the
        /// last <see cref="PresentationChanged"/> event.
        /// </summary>
        /// <remarks>
        /// Referenced only from the background thread.
        /// </remarks>
        private ConcurrentQueue<Tuple<DurableId, IRefreshStrategy>>
            _changedItemQueue = new ConcurrentQueue<Tuple<DurableId, IRefreshStrategy>>();

        /// <summary>
        /// The collection of removed visuals since the
        /// last <see cref="PresentationChanged"/> event.
        /// </summary>
        /// <remarks>
        /// Referenced only from the background thread.
        /// </remarks>
        private ConcurrentQueue<DurableId>
            _removedItemQueue = new ConcurrentQueue<DurableId>();

        /// <summary>
        /// The collection of remove-me presentation changed delegates 
        /// since the last <see cref="PresentationChanged"/> event.
        /// </summary>
        /// <remarks>
        /// Referenced only from the background thread.
        /// </remarks>
        private ConcurrentQueue<EventHandler<PresentationEventArgs>>
            _presentationChangedRemoveQueue = new ConcurrentQueue<EventHandler<PresentationEventArgs>>();

        /// <summary>
        /// The collection of add-me presentation changed delegates 
        /// since the last <see cref="PresentationChanged"/> event.
        /// </summary>
        /// <remarks>
        /// Referenced only from the background thread.
        /// </remarks>
        private ConcurrentQueue<EventHandler<PresentationEventArgs>>
            _presentationChangedAddQueue = new ConcurrentQueue<EventHandler<PresentationEventArgs>>();

        /// <summary>
        /// The collection of completed transactions since the
        /// last <see cref="PresentationChanged"/> event.
        /// </summary>
        /// <remarks>
        /// Referenced only from the background thread.
        /// </remarks>
        private ConcurrentQueue<INuTransaction>
            _completedTransactionQueue = new ConcurrentQueue<INuTransaction>();
        
        /// <summary>
        /// The dispatcher that is used to pump notification UI events.
        /// </summary>
        /// <remarks>
        /// This may be <see langword="null"/>, in which
        /// case notifications are raised on the
        /// background thread.
        /// </remarks>
        private readonly Dispatcher _notificationDispatcher;

        /// <summary>
        /// The set of active transactions held open since their initial start event.
        /// </summary>
        private readonly ConcurrentDictionary<INuTransaction, IDisposable>
            _openTransactions = new ConcurrentDictionary<INuTransaction, IDisposable>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PresentationEventService" /> class.
        /// </summary>
        /// <param name="network"><see cref="Network"/> whose items are presented.</param>      
        /// <param name="notificationDispatcher"><see cref="Dispatcher"/> on which notifications occur.</param>
        public PresentationEventService(Network network, Dispatcher notificationDispatcher)
        {
            IsWorking();
            _notificationDispatcher = notificationDispatcher;

            _ctoken = _cts.Token;

            var tasks = new List<Task>();

            // Aggregate equipment and entangle events in background thread            
            tasks.Add(Task.Factory.StartNew(() => EntangleEquipment(network), _ctoken));
            // Entangle network connections and measurement points
            tasks.Add(Task.Factory.StartNew(() => EntangleNetworkConnections(network), _ctoken));
            // Entangle fluids
            tasks.Add(Task.Factory.StartNew(() => EntangleFluids(network), _ctoken));
            // Aggregate comments
            tasks.Add(Task.Factory.StartNew(() => EntangleComments(network), _ctoken));
            
            // When the aggregation is complete, entangle e.g., network events, transaction events, etc.
            _backgroundTasks
                = tasks.Concat(new[] {Task.Factory.ContinueWhenAll(tasks.ToArray(), x => RemainingEntangling(), _ctoken)}).ToArray();

            _dataSource = network.DataSource;
        }

        #region Public Members

        /// <summary>
        /// Raised whenever there is a presentation change event.
        /// </summary>
        /// <remarks>
        /// Subscribers are strongly encouraged to handle this event in the foreground (i.e., not in the context of the change).
        /// </remarks>
        public event EventHandler<PresentationEventArgs> PresentationChanged
        {
            add
            {
                using (IWork())
                {
                    _presentationChangedAddQueue.Enqueue(value);
                }
            }
            remove
            {
                using (IWork())
                {
                    _presentationChangedRemoveQueue.Enqueue(value);
                }
            }
        }

        /// <summary>
        /// True, iff this service is not actively performing any asynchronous operations.
        /// </summary>
        /// <remarks>
        /// This is approximate in that actions could be in progress prior to notification,
        /// and new actions started immediately after notification.  However, it is guaranteed
        /// that if false, then there may be asynchronous operations still in progress, but
        /// they are closely timewise to this event being false.
        /// </remarks>
        public bool IsIdle
        {
            get
            {
                return
                    _backgroundTasks.All(x => x.IsCompleted) &&
                    _notify == 0 &&
                    _doRemove == 0 &&
                    _actions.Count == 0;
            }
        }

        /// <summary>
        /// Frees any resources when the handler is no longer needed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Adds the specified collection of domain objects to the presentation.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">Collection of visuals.</param>
        public void QueueAdded<T>(params T[] collection) where T : ModelItem
        {
            if (collection == null || !collection.Any())
            {
                return;
            }

            // Add the specified presentation objects to notify later in foreground thread                            
            using (IWork())
            {
                var list = collection.Where(e => e.DataSource == _dataSource);
                foreach (var e in list)
                {
                    _addedItemQueue.Enqueue(e);
                }
            }
        }

        /// <summary>
        /// Notifies the presentation that the specified domain object with the specified refresh strategy has changed.
        /// </summary>
        /// <param name="droid">The domain object's <see cref="DurableId"/>.</param>
        /// <param name="refreshStrategy">Behavior for how the presentation is to be refreshed.</param>
        public void QueueChanged(DurableId droid, IRefreshStrategy refreshStrategy)
        {
            QueueChanged(new[] {new Tuple<DurableId, IRefreshStrategy>(droid, refreshStrategy)});
        }

        /// <summary>
        /// Notifies the presentation that the specified domain object with the specified refresh strategy has changed.
        /// </summary>
        /// <param name="collection">A collection of <see cref="Tuple{DurableId,IRefreshStrategy}"/>.</param>
        public void QueueChanged(Tuple<DurableId, IRefreshStrategy>[] collection)
        {
            if (collection == null || !collection.Any())
            {
                return;
            }

            // Schedule a refresh of the specified presentation objects to notify later in foreground thread
            using (IWork())
            {
                foreach (var c in collection)
                {
                    _changedItemQueue.Enqueue(c);
                }
            }
        }

        /// <summary>
        /// Removes the specified visuals from the presentation.
        /// </summary>
        /// <param name="collection">Collection of visuals.</param>
        public void QueueRemoved(params DurableId[] collection)
        {
            if (collection == null || !collection.Any())
            {
                return;
            }

            // Remove the specified presentation objects to notify later in foreground thread
            using (IWork())
            {
                {
                    foreach (var d in collection)
                    {
                        _removedItemQueue.Enqueue(d);
                    }
                }
            }
        }

        #endregion // Public Members
        #region Support
        /// <summary>
        /// Blocks until all tasks are either completed or cancelled.
        /// </summary>
        /// <param name="args">The tasks to wait for; null entries are ignored.</param>
        private static void BlockUntilWaitAll(params Task[] args)
        {
            if (args != null)
            {
                try
                {
                    Task.WaitAll(args.Where(x => x != null && x.Status != TaskStatus.Canceled).ToArray());
                }
                catch (AggregateException e)
                {
                    e.Handle(x => x is TaskCanceledException);
                }
            }
        }

        /// <summary>
        /// Cancels long-running tasks and frees all resources, iff specified.
        /// </summary>
        /// <param name="disposing">True, if the object is being disposed; false, if finalized.</param>
        /// <remarks>In other words, <see langword="true"/>, if application managed objects should be destroyed, also.</remarks>
        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            if (disposing)
            {
                // Defeat event notification progress
                Interlocked.Increment(ref _suspendNotifications);

                // Notify background tasks to stop processing and block until complete
                _cts.Cancel();
                BlockUntilWaitAll(_backgroundTasks);

                // Free application managed resources
                DisposeCollections();

                // Wait for the pending notifier actions, then free anything subscribed meanwhile
                BlockUntilWaitAll(_removalTask);
                _cts.Dispose();
                DisposeCollections();
            }
        }

        /// <summary>
        /// Frees resources in the collection of subscriptions, queues, and sets.
        /// </summary>
        private void DisposeCollections()
        {
            // Free all managed resources in the subscription collection
            var subscriptions = Interlocked.Exchange(ref _subscriptions, new ConcurrentBag<IDisposable>());
            subscriptions.DisposeAll();
        }

        /// <summary>
        /// Enumerates all notifiable events in the model, and subscribes
        /// them to the common transaction-aware mediation service.
        /// </summary>
        /// <param name="network"><see cref="Network"/> in which to inspect transactable events.</param>
        private void EntangleEquipment(Network network)
        {
            // Subscribe transaction status actions etc.
            _subscriptions.Add(new TransactionCompletedSubscription(NuDataManager.TransactionManager, txn_Completed, false));

            // From network, get all equipment
            var equipList = network.RepeatOnce().PrimeEquipment().ToList();

            // Collect all wellheads and wellstream outlets
            var wh = equipList.OfType<WellHead>().ToArray();
            wh.PrimeWellStreamOutlets();

            // Collect all boreholes and wellstrings
            var wh_wsz = wh.PrimeBoreholes().PrimeWellStrings().ToList();            
            wh_wsz.PrimeDownholeEquipment();

            _subscriptions.Add(new WellHeadChangeSource(this, wh));

            // Subscribe Source/Sink d-h-t events.
            _subscriptions.Add(new ConnectedSourceEventSource(this, equipList.OfType<Source>()));
            _subscriptions.Add(new GenericEventSource<Sink>(this, equipList.OfType<Sink>(), null));
            _subscriptions.Add(new GenericEventSource<Junction>(this, equipList.OfType<Junction>(), null));
            _subscriptions.Add(new GenericEventSource<Compressor>(this, equipList.OfType<Compressor>(), null));
            _subscriptions.Add(new SeparatorEventSource<TwoPhaseSeparator>(this, equipList.OfType<TwoPhaseSeparator>()));
            _subscriptions.Add(new SeparatorEventSource<ThreePhaseSeparator>(this, equipList.OfType<ThreePhaseSeparator>()));
            _subscriptions.Add(new ChokeEventSource(this, equipList.OfType<Choke>()));
            _subscriptions.Add(new GenericEventSource<Expander>(this, equipList.OfType<Expander>(), null));
            _subscriptions.Add(new GenericEventSource<HeatExchanger>(this, equipList.OfType<HeatExchanger>(), null));
            _subscriptions.Add(new GenericEventSource<GenericPump>(this, equipList.OfType<GenericPump>(), null));
            _subscriptions.Add(new CheckValveEventSource(this, equipList.OfType<CheckValve>()));
            _subscriptions.Add(new InjectorEventSource(this, equipList.OfType<Injector>()));
            _subscriptions.Add(new GenericEventSource<GenericEquipment>(this, equipList.OfType<GenericEquipment>(), null));
            _subscriptions.Add(new UserEquipmentEventSource(this, equipList.OfType<UserEquipment>()));
            _subscriptions.Add(new EngineKeywordsEventSource(this, equipList.OfType<EngineKeywords>()));
            _subscriptions.Add(new ConnectedSpotReportEventSource(this, equipList.OfType<SpotReport>()));
            _subscriptions.Add(new GenericEventSource<MultiphaseBooster>(this, equipList.OfType<MultiphaseBooster>(), null));            
            _subscriptions.Add(new GenericEventSource<MultiplierAdder>(this, equipList.OfType<MultiplierAdder>(), null));
            _subscriptions.Add(new GenericEventSource<Flowline>(this, equipList.OfType<Flowline>(), null));            
            var query = new GasLiftInjectionAccessor.QueryCriteria();
            var glii = network.DataSource.Query<GasLiftInjection>(query);
            _subscriptions.Add(new GasLiftInjectionEventSource(this, glii));
        
        }

        /// <summary>
        /// Subscribes to the events of the comments in the network.
        /// </summary>
        /// <param name="network"><see cref="Network"/> in which to find the comments.</param>
        private void EntangleComments(Network network)
        {
            var equipList = network.RepeatOnce().PrimeEquipment().ToList();
            var comments = equipList.OfType<Comment>().ToList();

            _subscriptions.Add(new CommentEventSource(this, comments));
        }

        /// <summary>
        /// Queues up a transaction event in the completed transaction queue in a thread-safe manner.
        /// </summary>
        /// <param name="sender">Invoking object.</param>
        /// <param name="args">Event arguments that include the transaction that completed.</param>
        private void txn_Completed(object sender, NuTransactionEventArgs args)
        {
            using (IWork())
            {
                _completedTransactionQueue.Enqueue(args.Transaction);
            }
        }

        /// <summary>
        /// Enumerates all connections in the model and subscribes to all i2x events in the model.
        /// </summary>
        /// <param name="network">Network to enumerate connections and measurement points of that network.</param>
        private void EntangleNetworkConnections(Network network)
        {
            var connections = network.RepeatOnce().PrimeConnections().ToList();
            var measList = connections.PrimeMeasurements();

            _subscriptions.Add(new ConnectionEventSource(this, connections));
            _subscriptions.Add(new UnwelledNodalPointEventSource(this, measList.OfType<NodalMeasurementPoint>()));
        }

        /// <summary>
        /// find all Fluids
        /// </summary>
        /// <param name="network"><see cref="Network"/> whose model holds the fluids.</param>
        private void EntangleFluids(Network network)
        {
            Fluid[] fluidList = network.Model.RepeatOnce().PrimeFluids().ToArray();
            _subscriptions.Add(new FluidEventSource<BlackOilFluid>(this, fluidList.OfType<BlackOilFluid>()));
            _subscriptions.Add(new FluidEventSource<CompositionalFluid>(this, fluidList.OfType<CompositionalFluid>()));
            _subscriptions.Add(new FluidEventSource<PVTFluid>(this, fluidList.OfType<PVTFluid>()));
            _subscriptions.Add(new FluidEventSource<MFLFluid>(this, fluidList.OfType<MFLFluid>()));
        }

        /// <summary>
        /// When all equipment have been aggregated, complete the initial setup (e.g., action subscriptions, network connections, etc).
        /// </summary>
        private void RemainingEntangling()
        {
            // Stop if disposal has been requested
            _ctoken.ThrowIfCancellationRequested();

            // Subscribe Network events
            _subscriptions.Add(new NetworkEventSource(this));

            // Subscribe all d-h-t actions
            _subscriptions.Add(new TransactionStartedSubscription(NuDataManager.TransactionManager, WhileStartedSuspendNotification, false));
            _subscriptions.Add(new TransactionCompletedSubscription(NuDataManager.TransactionManager, WhileCompletedEnableNotification, false));

            // Re-check dirty presentation items
            KickStartNotifier();
        }

        /// <summary>
        /// Notifies each of the delegates in the specified collection.
        /// </summary>
        /// <param name="impl">The typed delegate to notify.</param>
        /// <param name="e">Event arguments of the notification.</param>
        /// <remarks>
        /// When called off the dispatcher's thread, the notification is posted to the dispatcher.
        /// No notification is raised once notifications are suspended.
        /// </remarks>
        private void NotifyOn(EventHandler<PresentationEventArgs> impl, PresentationEventArgs e)
        {
            if (_notificationDispatcher == null || _notificationDispatcher.CheckAccess())
            {
                var target = impl;
                if (_suspendNotifications == 0 && target != null)
                {
                    target(this, e);
                }
            }
            else
            {
                _notificationDispatcher.BeginInvoke((Action<EventHandler<PresentationEventArgs>, PresentationEventArgs>)NotifyOn, impl, e);
            }
        }

        /// <summary>
        /// Invoke this to ensure that notificaitons are properly constrained, usually before modifying model state.
        /// </summary>
        /// <returns>Non-null disposable object.</returns>
        /// <remarks>
        /// Disposing the returned token ends the work; once no work remains, the pending
        /// changes are scheduled for notification.
        /// </remarks>
        private IDisposable IWork()
        {
            IsWorking();
            return new DisposableToken(KickStartNotifier);
        }

        /// <summary>
        /// Registers the start of a unit of work, which defers notifications until it ends.
        /// </summary>
        private void IsWorking()
        {
            lock (_syncLock)
            {
                Interlocked.Increment(ref _notify);
            }
        }

        /// <summary>
        /// Ends a unit of work; when no work remains and changes are pending, schedules their notification.
        /// </summary>
        private void KickStartNotifier()
        {
            lock (_syncLock)
            {
                if (Interlocked.Decrement(ref _notify) == 0)
                {
                    // Take the existing queues and replace them with fresh ones.
                    // The foreground should keep me up to date on all updates
                    // coming in while I execute later.

                    if (_addedItemQueue.Any() || _changedItemQueue.Any() || _removedItemQueue.Any()
                        || _presentationChangedAddQueue.Any() || _presentationChangedRemoveQueue.Any()
                        || _completedTransactionQueue.Any())
                    {
                        var addedItems = Interlocked.Exchange(ref _addedItemQueue, new ConcurrentQueue<ModelItem>());
                        var changedItems = Interlocked.Exchange(ref _changedItemQueue, new ConcurrentQueue<Tuple<DurableId, IRefreshStrategy>>());
                        var removedItems = Interlocked.Exchange(ref _removedItemQueue, new ConcurrentQueue<DurableId>());
                        var presentationChangedAddQueue = Interlocked.Exchange(ref _presentationChangedAddQueue, new ConcurrentQueue<EventHandler<PresentationEventArgs>>());
                        var presentationChangedRemoveQueue = Interlocked.Exchange(ref _presentationChangedRemoveQueue, new ConcurrentQueue<EventHandler<PresentationEventArgs>>());
                        var completedTransactions = Interlocked.Exchange(ref _completedTransactionQueue, new ConcurrentQueue<INuTransaction>());

                        _actions.Enqueue(() => NotifierActions(addedItems, changedItems, removedItems, presentationChangedAddQueue, presentationChangedRemoveQueue, completedTransactions));

                        // Go drain presentation changes
                        if (Interlocked.Increment(ref _doRemove) == 1)
                        {
                            Interlocked.Exchange(ref _removalTask, Task.Factory.StartNew(RemovalLoop, _ctoken));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drains the queued notifier actions until no further work has been scheduled.
        /// </summary>
        private void RemovalLoop()
        {
            do
            {
                Interlocked.Exchange(ref _doRemove, 1);

                Action a;
                while (_actions.TryDequeue(out a))
                {
                    // ReSharper disable once AccessToDisposedClosure
                    _ctoken.ThrowIfCancellationRequested();
                    a();
                }
            }
            while (Interlocked.CompareExchange(ref _doRemove, 0, 1) != 1);
        }

        /// <summary>
        /// Creates additional presentation items as required and performs any pending removals, refreshes, or additions.
        /// </summary>
        private void NotifierActions(    //NOSONAR
            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")] ConcurrentQueue<ModelItem> addedItemQueue,
            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")] IEnumerable<Tuple<DurableId, IRefreshStrategy>> changedItemQueue,
            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")] ConcurrentQueue<DurableId> removedItemQueue,
            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")] IEnumerable<EventHandler<PresentationEventArgs>> presentationChangedAddQueue,
            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")] IEnumerable<EventHandler<PresentationEventArgs>> presentationChangedRemoveQueue,
            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")] ConcurrentQueue<INuTransaction> completedTransactions)
        {
            // Create any required presentation items from domain objects that
            // do not require domain object contextural information e.g., transactions, etc).
            var presentationAdded = new List<PresentationItemEventInfo>();

            foreach (var domainObject in addedItemQueue)
            {
                if (!_presentations.ContainsKey(domainObject.DurableId) && !removedItemQueue.Contains(domainObject.DurableId))
                {
                    var presentation = new IRefreshPresentation(domainObject);
                    _presentations.TryAdd(domainObject.DurableId, presentation);
                    presentationAdded.Add(new PresentationItemEventInfo(presentation));
                }
            }

            // Refresh all presentation items (but do not remove them)
            var presentationChanged = new List<PresentationItemEventInfo>();

            foreach (var domainKeyPair in changedItemQueue)
            {
                var droid = domainKeyPair.Item1;
                var refreshStrategy = domainKeyPair.Item2;
                IRefreshPresentation presentation;

                if (_presentations.TryGetValue(droid, out presentation) && !removedItemQueue.Contains(droid))
                {
                    refreshStrategy.Refresh(presentation);
                    // Items added in this same cycle are already reported as added
                    if (addedItemQueue.All(i => i.DurableId != droid)) presentationChanged.Add(new PresentationItemEventInfo(presentation));
                }
            }

            // Remove any presentation items from the cache with domain objects that are stale
            var presentationRemoved = new List<PresentationItemEventInfo>();
            foreach (var domainObject in removedItemQueue)
            {
                IRefreshPresentation presentation;
                if (_presentations.TryGetValue(domainObject, out presentation))
                {
                    _presentations.TryRemove(domainObject, out presentation);
                    presentationRemoved.Add(new PresentationItemEventInfo(presentation));
                }
            }

            // Attempt to kill remove-me delegates
            foreach (var target in presentationChangedRemoveQueue)
            {
                _presentationChanged -= target;
            }
                       
            // Only add and notify if there are actual changes
            // or completed transactions
            if (_presentationChanged != null &&
                (presentationAdded.Any() || presentationChanged.Any() || presentationRemoved.Any()
                                       || completedTransactions.Any()))
            {
                NotifyOn(_presentationChanged, new PresentationEventArgs(presentationAdded, presentationChanged, presentationRemoved, completedTransactions));
            }

            // Attempt to add add-me delegates
            // ReSharper disable once TooWideLocalVariableScope
            EventHandler<PresentationEventArgs> handler = null;
            foreach (var target in presentationChangedAddQueue)
            {
                handler += target;
                _presentationChanged += target;
            }

            // Notify add-me handlers
            if (handler != null)
            {
                var collection = _presentations.Values.Select(i => new PresentationItemEventInfo(i)).ToArray();
                NotifyOn(handler, new PresentationEventArgs(collection));
            }
        }

        /// <summary>
        /// Holds notifications back for the duration of the started transaction.
        /// </summary>
        /// <param name="r"><see langword="null"/>.</param>
        /// <param name="v">The originating transaction event with its details.</param>
        private void WhileStartedSuspendNotification(object r, NuTransactionEventArgs v)
        {
            if (!_openTransactions.TryAdd(v.Transaction, IWork()))
            {
                throw new ApplicationException(nameof(_openTransactions));
            }
        }

        /// <summary>
        /// Releases the hold taken when the transaction started to permit notification processing.
        /// </summary>
        /// <param name="l"><see langword="null"/>.</param>
        /// <param name="z">The originating transaction event with its details.</param>
        private void WhileCompletedEnableNotification(object l, NuTransactionEventArgs z)
        {
            IDisposable haultToken;
            if (_openTransactions.TryRemove(z.Transaction, out haultToken))
            {
                haultToken.Dispose();
            }
        }
        #endregion // Support
    }
}
