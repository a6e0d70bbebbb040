/*
 * Runs an active object's work as tasks on its own ActiveObjectScheduler and arranges active
 * objects into a named tree of supervisors and children. A thread-static creation state lets
 * constructors run only inside CreateActiveSystem or InternalCreateChildActiveObjectAsync. The
 * parent starts each child through StartAsync, and StartScheduled then pulls trickle-down
 * configuration from the supervisor before calling OnStartInternal. Every scheduled delegate runs
 * inside a WrapX loop: an exception goes through HandleWrappedException to the parent's
 * HandleFailure, which returns a state decision and a return decision (retry, throw, silence or
 * cancel). Stopping starts a single termination task that stops the children, detaches from the
 * supervisor and completes Deathwatch.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.Internals;
using Velroren.Production.Common.ActiveServices.Navigation;
using Velroren.Production.Common.ActiveServices.Supervision;
using Velroren.Production.Common.ActiveServices.TrickleDown;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.ActiveObjects
{
    /// <summary>
    /// Moves from Created to Started in StartScheduled and to Stopped in TerminationFunction, and
    /// it is never started twice. Restart keeps it in Started.
    /// </summary>
    public abstract class ActiveObjectBase
        : IActiveObjectSupervisor
        , IActiveObjectChild
        , INamed
        , INavigable
        , ITrickleDownLookupSource
        , Radix.IObjectSource<ITrickleDownLookup>
        , IDisposable
    {
        /// <summary>
        /// Creation gate. It is None outside creation. A creator sets BaseConstruction just before
        /// invoking a constructor, and the base constructor flips it to DerivedConstruction. Being
        /// per thread, a creation on one thread does not open the gate for another.
        /// </summary>
        [ThreadStatic]
        private static ActiveObjectCreationState objectCreationState;
        /// <summary>
        /// Starts from an empty lookup and is reparented onto the supervisor's lookup in
        /// TrickleDownConfigure, so registrations made before start see no parent entries.
        /// </summary>
        [NotNull]
        private readonly TrickleDownRegistry registry = new TrickleDownRegistry(TrickleDownLookup.Empty);

        [NotNull]
        private readonly ActiveObjectScheduler scheduler;

        /// <summary>
        /// Built unstarted in the constructor and started at most once, by StopAsync or
        /// TakePoisonPill. The same task is exposed as Deathwatch, so watchers complete when
        /// termination finishes.
        /// </summary>
        [NotNull]
        private readonly Task<StopReason> terminationTask;

        /// <summary>
        /// Never mutated in place. AddChild and RemoveChild swap in a new instance by
        /// compare-exchange, so enumerating Values always sees a consistent snapshot without a
        /// lock.
        /// </summary>
        [NotNull]
        private ImmutableDictionary<string, IActiveObjectChild> activeChildrenDictionary = ImmutableDictionary<string, IActiveObjectChild>.Empty;
        /// <summary>
        /// True only while DelegateFailureToSupervisor waits on the parent. It is volatile because
        /// ApplyStateDecision may be invoked from the parent's side during that wait.
        /// </summary>
        private volatile bool isWaitingForSupervisorDecision;
        private ActiveObjectState state;
        /// <summary>
        /// Only ever ORed to true, from this object's own strategy or from the parent's at start.
        /// Assigning a strategy that cannot cancel does not clear it.
        /// </summary>
        private bool supervisionStrategyCanCancel;

        [NotNull]
        private SupervisionStrategy supervisionStrategy = SupervisionStrategy.ActiveObjectDefault;

        [NotNull]
        private IActiveObjectSupervisor supervisor;

        /// <summary>
        /// -1 means no stop reason has been recorded. The first compare-exchange that replaces -1
        /// fixes the reason, and later reasons are ignored.
        /// </summary>
        private int terminationReason = -1;

        internal ActiveObjectBase()
        {
            // StartAsync returns the object cast to the requested IActiveObject interface, so an
            // object with no such interface could never be handed out.
            if (this is IActiveObject == false)
            {
                throw new InvalidOperationException("Active object implementations must implement at least one interface derived from IActiveObject");
            }

            // Fails unless a creator set BaseConstruction on this thread, which blocks direct use
            // of new or Activator outside the Create paths.
            if (objectCreationState != ActiveObjectCreationState.BaseConstruction)
            {
                throw new InvalidOperationException("Active objects can only be created using CreateChildActiveObjectAsync()/CreateChildActiveObjectScheduled()");
            }

            SnapshotProperties = ImmutableDictionary<string, string>.Empty;
            scheduler = new ActiveObjectScheduler(this);
            // The delegate is stored but not run. TerminationFunction executes only when the task
            // is started on this object's own scheduler.
            terminationTask = new Task<StopReason>(TerminationFunction);
            StateChangeStrategy = ActiveObjectStateChangeStrategy.Default;
            StatusRegion = Status.DoNothing();
            supervisor = DoNothingActiveObjectSupervisor.Instance;
            // Marks base construction as done. The creator's finally block resets the gate to None
            // afterwards.
            objectCreationState = ActiveObjectCreationState.DerivedConstruction;
        }

        public IActiveSystem ActiveSystem
        {
            [Pure]
            get
            {
                // Walks supervisors up to the top and casts that object. The cast only succeeds
                // when the top of the tree is an IActiveSystem.
                return (IActiveSystem)((INavigable)this).NavigateToRoot();
            }
        }

        [NotNull]
        public Task<StopReason> Deathwatch
        {
            [Pure]
            get
            {
                return terminationTask;
            }
        }

        public string Name { get; private set; }


        string IActiveObjectChild.ActorClassName
        {
            get
            {
                return GetType().FullName;
            }
        }

        IEnumerable<IActiveObjectChild> IActiveObjectChild.Children
        {
            get
            {
                // Returns the Values of the snapshot current at the time of the call; children
                // added or removed later are not reflected.
                return activeChildrenDictionary.Values;
            }
        }

        ActiveObjectState IActiveObjectChild.State
        {
            get
            {
                return state;
            }
        }

        IActiveObjectSupervisor IActiveObjectChild.Supervisor
        {
            get
            {
                return supervisor;
            }
        }

        bool IActiveObjectSupervisor.SupervisionStrategyCanCancel
        {
            get
            {
                return supervisionStrategyCanCancel;
            }
        }

        internal ActiveObjectState State
        {
            [Pure]
            get
            {
                return state;
            }
        }

        protected bool IsInScheduledTask
        {
            [Pure]
            get
            {
                return scheduler.IsInScheduledTask;
            }
        }

        protected bool IsStarted
        {
            [Pure]
            get
            {
                return State == ActiveObjectState.Started;
            }
        }

        protected bool IsStopped
        {
            [Pure]
            get
            {
                return State == ActiveObjectState.Stopped;
            }
        }

        /// <summary>
        /// Returning true makes StartScheduled hand the termination task to a TaskCollector found
        /// in the registry, if one is registered.
        /// </summary>
        protected virtual bool IsSystemShutdownCritical
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Merged with the state and scheduler entries in GetDiagnosticSnapshotProperties. Derived
        /// classes set the whole dictionary, not single entries.
        /// </summary>
        [NotNull]
        protected ImmutableDictionary<string, string> SnapshotProperties { get; set; }

        protected ITrickleDownRegistry Registry
        {
            [Pure]
            get
            {
                return registry;
            }
        }

        [NotNull]
        protected IStatus StatusRegion { get; private set; }

        [NotNull]
        protected SupervisionStrategy SupervisionStrategy
        {
            get
            {
                return supervisionStrategy;
            }
            set
            {
                // Freezing keeps the stored strategy from changing after assignment.
                Preconditions.ArgumentNotNull(value, "value");
                supervisionStrategy = value.Freeze();
                // For example, a strategy whose combined possible return decisions include Cancel
                // makes every later MakeCancellationSourceAndToken call in children build a
                // private cancellable source.
                supervisionStrategyCanCancel |= ((value.AllPossibleReturnDecisionsCombined & SupervisorReturnDecision.Cancel) == SupervisorReturnDecision.Cancel);
            }
        }

        [NotNull]
        private ActiveObjectStateChangeStrategy StateChangeStrategy { get; set; }

        /// <summary>
        /// Called once from StartScheduled on this object's scheduler, inside WrapAction, after
        /// trickle-down configuration, so exceptions from it go to the supervisor.
        /// </summary>
        internal abstract void OnStartInternal(object parameter);

        [Pure]
        public static bool IsValidActiveObjectName(string name)
        {
            // Names are path segments for navigation. For example, "worker" is accepted, while
            // null, "", ".", ".." and "a/b" are rejected.
            return string.IsNullOrEmpty(name) == false
                   && name != "."
                   && name != ".."
                   && name.Contains("/") == false;
        }

        /// <summary>
        /// Blocks the calling thread until termination completes, then disposes the scheduler.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        void IActiveObjectChild.ApplyStateDecision(SupervisorStateDecision decision)
        {
            if (isWaitingForSupervisorDecision)
            {
                // Do not apply the decision if the child is actually the parent itself that is waiting on a cancel token
                // to be canceled. If a decision is applied, it would kill the parent.
                return;
            }

            // The decision is applied through the strategy the parent supplied at start, with a
            // source and token made for this call.
            StateChangeStrategy.ApplyStateDecision(this, decision, MakeCancellationSourceAndToken());
        }

        Task IActiveObjectChild.Restart()
        {
            // Restart is only meaningful for a running object; Created and Stopped objects throw
            // here.
            if (state != ActiveObjectState.Started)
            {
                throw new InvalidOperationException("Attempt to restart an active object that is not in the Started state.");
            }

            // When already running on this object's scheduler, the restart happens inline and a
            // completed task is returned.
            if (IsInScheduledTask)
            {
                RestartScheduled();
                return Task.FromResult(true);
            }
            else
            {
                // From outside, pending tasks are cancelled first, and the restart is then queued
                // on the scheduler so it runs in the object's own task context.
                scheduler.CancelAllTasks();
                var task = new Task(RestartScheduled);
                task.Start(scheduler);
                return task;
            }
        }

        Task<StopReason> IActiveObjectChild.Stop(StopReason reason)
        {
            return StopAsync(reason);
        }

        IEnumerable<KeyValuePair<string, string>> IActiveObjectChild.GetDiagnosticSnapshotProperties()
        {
            // ImmutableDictionary.Add throws on an existing key with a different value, so
            // SnapshotProperties must not itself carry the "ActiveObject.State" key or any key the
            // scheduler reports.
            return SnapshotProperties
                .Add("ActiveObject.State", state.ToString())
                .AddRange(scheduler.GetDiagnosticSnapshotProperties());
        }

        void IActiveObjectSupervisor.HandleChildStop(IActiveObjectChild child)
        {
            RemoveChild(child);
        }

        SupervisorDecision IActiveObjectSupervisor.HandleFailure(IActiveObjectChild child, Exception cause, bool isRetry, SupervisorStateDecision allowedSupervisorStateDecisions)
        {
            // This object's own strategy is tried first, with the current set of siblings and the
            // failing child.
            var decision = supervisionStrategy.TryDecideAndApply(activeChildrenDictionary.Values, child, cause, isRetry);

            // Escalates when the strategy gave no concrete decision, or when its state decision
            // has a bit outside the allowed mask. For example, a decision with a state bit the
            // child's strategy does not allow fails the mask test.
            if (decision.IsConcreteDecision == false || (decision.StateDecision & allowedSupervisorStateDecisions) != decision.StateDecision)
            {
                decision = DelegateFailureToSupervisor(cause, isRetry);
                // The escalated state decision is applied to this object itself, because the
                // failure is now being handled one level higher.
                StateChangeStrategy.ApplyStateDecision(this, decision.StateDecision, MakeCancellationSourceAndToken());
            }

            return decision;
        }

        INavigable INavigable.NavigateToRoot()
        {
            IActiveObjectChild root = this;
            // Climbs while the supervisor is itself a child. The top is the first object whose
            // supervisor is not an IActiveObjectChild.
            while (root.Supervisor is IActiveObjectChild)
            {
                root = (IActiveObjectChild)root.Supervisor;
            }

            return (INavigable)root;
        }

        bool INavigable.TryNavigateDown(string name, out INavigable destinationNavigable)
        {
            Preconditions.ArgumentNotNull(name, "name");
            // A name that could not be a child name fails here rather than simply missing in the
            // lookup.
            Preconditions.ArgumentPredicate(IsValidActiveObjectName(name), "name");

            IActiveObjectChild destinationChild;
            var result = activeChildrenDictionary.TryGetValue(name, out destinationChild);
            // On a miss TryGetValue leaves the child null, so the out value is null and the result
            // is false.
            destinationNavigable = (INavigable)destinationChild;
            return result;
        }

        bool INavigable.TryNavigateUp(out INavigable parentNavigable)
        {
            // Null when the supervisor does not implement INavigable, which makes the method
            // return false.
            parentNavigable = supervisor as INavigable;
            return (parentNavigable != null);
        }

        ITrickleDownLookup Radix.IObjectSource<ITrickleDownLookup>.GetSourcedObject()
        {
            // Lets Realize<ITrickleDownLookup> on this object return its registry, which is how
            // children find their parent's lookup.
            return registry;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Constraint assures nonnull.")]
        internal static ActiveObjectBase Create<TObject>() where TObject : ActiveObjectBase, new()
        {
            // Works only while the gate is BaseConstruction, or the base constructor throws.
            return new TObject();
        }

        [NotNull]
        internal static ActiveObjectBase Create([NotNull] Type objectType)
        {
            Preconditions.ArgumentNotNull(objectType, "objectType");
            // Rejects any type outside the ActiveObjectBase hierarchy before reflection creates
            // it.
            Preconditions.ArgumentPredicate(objectType.IsSubclassOf(typeof(ActiveObjectBase)), "objectType");
            return (ActiveObjectBase)Activator.CreateInstance(objectType);
        }

        [NotNull]
        internal static ActiveSystem CreateActiveSystem()
        {
            // Opens the gate around the root object's construction and closes it right after.
            objectCreationState = ActiveObjectCreationState.BaseConstruction;
            var activeSystem = new ActiveSystem();
            objectCreationState = ActiveObjectCreationState.None;
            return activeSystem;
        }

        internal static ActiveObjectBase GetCurrentActiveActiveObject()
        {
            // TaskScheduler.Current is an ActiveObjectScheduler only when the caller runs inside a
            // task scheduled by one. Otherwise the method returns null.
            var scheduler = TaskScheduler.Current as ActiveObjectScheduler;
            if (scheduler != null)
            {
                return scheduler.ActiveObject;
            }

            return null;
        }

        [NotNull]
        [ItemNotNull]
        internal Task<TInterface> InternalCreateChildActiveObjectAsync<TInterface>([NotNull] Func<ActiveObjectBase> factory, [NotNull] string name, [CanBeNull] object parameter) where TInterface : class, IActiveObject
        {
            Preconditions.ArgumentNotNull(factory, "factory");
            Preconditions.ArgumentNotNull(name, "name");
            Preconditions.ArgumentPredicate(IsValidActiveObjectName(name), "name");
            // Duplicate names are refused up front, since AddChild would otherwise fail on the
            // dictionary key.
            Preconditions.ArgumentPredicate(HasActiveChildNamed(name) == false, "name");

            // A non-None gate here means this call happens while some constructor on this thread
            // is running.
            if (objectCreationState != ActiveObjectCreationState.None)
            {
                throw new InvalidOperationException("!!! PROGRAMMER ERROR: Active objects should not be created from inside another object's constructor !!!");
            }

            if (IsInScheduledTask == false)
            {
                // Re-queues the whole call on this object's scheduler, so the body below always
                // runs in this object's task context. The returned task completes with the started
                // child.
                return this.ScheduleAsyncFunction(() => InternalCreateChildActiveObjectAsync<TInterface>(factory, name, parameter));
            }

            try
            {
                // Opens the gate just for the factory call. The finally block closes it even when
                // the factory or start throws.
                objectCreationState = ActiveObjectCreationState.BaseConstruction;
                var child = factory();
                Preconditions.ArgumentPredicate(child != null, "factory");
                // For example, name "worker" with hash code 1234 yields the region name "worker
                // [1234]", which keeps status regions apart for children that reuse a name.
                var childRegionName = string.Format("{0} [{1}]", name, child.GetHashCode());
                // The child is registered before it starts, so it can be found by name and is
                // stopped with its parent even while its start task is pending.
                AddChild(name, child);
                return child.StartAsync<TInterface>(name, this, SupervisionStrategy.GetChildrenStateChangeStrategy(), StatusRegion.EnterIsolatedRegion(childRegionName, "Active object"), parameter);
            }
            finally
            {
                objectCreationState = ActiveObjectCreationState.None;
            }
        }

        [NotNull]
        internal Task<TInterface> StartAsync<TInterface>(string name, [NotNull] IActiveObjectSupervisor parentSupervisor, [NotNull] ActiveObjectStateChangeStrategy stateChangeStrategy, IStatus statusRegion, object parameter) where TInterface : class, IActiveObject
        {
            Preconditions.ArgumentNotNull(parentSupervisor, "parentSupervisor");
            Preconditions.ArgumentNotNull(statusRegion, "statusRegion");

            // Only a Created object can be started; a second start attempt throws.
            if (State != ActiveObjectState.Created)
            {
                throw new InvalidOperationException("The active object has already been started.");
            }

            // All wiring is done before the start task is queued, so StartScheduled sees the final
            // supervisor, strategy and region.
            Name = name;
            StatusRegion = statusRegion;
            supervisor = parentSupervisor;
            StateChangeStrategy = stateChangeStrategy;
            // A child inherits the parent's ability to cancel, so its tokens get a private source
            // whenever the parent's strategy can cancel.
            supervisionStrategyCanCancel |= parentSupervisor.SupervisionStrategyCanCancel;
            var task = new Task<TInterface>(() =>
            {
                StartScheduled(parameter);
                // Yields null if the object does not implement TInterface.
                return this as TInterface;
            });

            task.Start(scheduler);
            return task;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "We need null check for runtime handling.")]
        protected internal static T Realize<T>(object candidate) where T : class
        {
            // Resolves in this order: null gives null, a direct cast wins next, and an object
            // source is asked last. For example, passing an ActiveObjectBase for
            // ITrickleDownLookup returns its registry. An object that is neither the type nor a
            // source gives null.
            if (candidate == null)
            {
                return null;
            }

            var result = candidate as T;
            if (result != null)
            {
                return result;
            }

            var source = candidate as Radix.IObjectSource<T>;
            if (source != null)
            {
                result = source.GetSourcedObject();
            }

            return result;
        }

        [Pure]
        protected internal bool HasActiveChildNamed([NotNull] string name)
        {
            Preconditions.ArgumentNotNull(name, "name");
            return activeChildrenDictionary.ContainsKey(name);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Waits synchronously for termination with reason External, then disposes the
                // scheduler.
                StopAsync(StopReason.External).Wait();
                scheduler.Dispose();
            }
        }

        protected virtual void OnPostRestartScheduled()
        {
        }

        protected virtual void OnPreRestartScheduled()
        {
        }

        protected virtual void OnRestartDealWithChildrenScheduled()
        {
            // Each child is asked to stop with reason Supervisor, and the returned tasks are not
            // awaited.
            StatusRegion.SignalMessage("Terminating all children...");
            activeChildrenDictionary.Values.ForEach((child) =>
            {
                if (child != null)
                {
                    child.Stop(StopReason.Supervisor);
                }
            });

            ImmutableDictionary<string, IActiveObjectChild> val;
            do
            {
                // Swaps in an empty dictionary until the value swapped out was already empty, so
                // children added concurrently between swaps are dropped too.
                val = Interlocked.Exchange(ref activeChildrenDictionary, ImmutableDictionary<string, IActiveObjectChild>.Empty);
            } while (val != ImmutableDictionary<string, IActiveObjectChild>.Empty);
        }

        protected virtual void OnStopScheduled()
        {
            // By default stopping runs the pre-restart hook, so cleanup placed there runs both on
            // restart and on stop.
            OnPreRestartScheduled();
        }

        protected virtual Task ScheduleAction([NotNull] Action action)
        {
            Preconditions.ArgumentNotNull(action, "action");
            // Without an external token, the source comes from MakeCancellationSourceAndToken,
            // which shares the scheduler's source unless the supervisor can cancel.
            var sourceAndToken = MakeCancellationSourceAndToken();
            var task = new Task(() =>
            {
                WrapAction(action, sourceAndToken);
            }, sourceAndToken.Token);

            try
            {
                // A task built with an already-cancelled token starts out Canceled, so it is
                // returned without being started.
                if (task.Status == TaskStatus.Created)
                {
                    task.Start(scheduler);
                }

            }
            catch (InvalidOperationException)
            {
            }
            // If Start threw InvalidOperationException, the task is returned unstarted.
            return task;
        }

        protected virtual Task ScheduleAction([NotNull] Action action, CancellationToken cancellationToken)
        {
            Preconditions.ArgumentNotNull(action, "action");
            // The caller's token is linked with the scheduler token, so either one cancels the
            // task.
            var sourceAndToken = MakeCancellationSourceAndToken(cancellationToken);
            var task = new Task(() =>
            {
                WrapAction(action, sourceAndToken);
            }, sourceAndToken.Token);

            try
            {
                if (task.Status == TaskStatus.Created)
                {
                    task.Start(scheduler);
                }
            }
            catch (InvalidOperationException)
            {
            }
            return task;
        }

        /// <notes>
        /// Will not execute if cancelation token is cancelled.
        /// </notes>
        protected virtual Task ScheduleAction([NotNull] Action<CancellationToken> action, CancellationToken cancellationToken)
        {
            Preconditions.ArgumentNotNull(action, "action");
            // Same pattern as above, except the action receives the linked token and can observe
            // cancellation itself.
            var sourceAndToken = MakeCancellationSourceAndToken(cancellationToken);
            var task = new Task(() =>
            {
                WrapAction(action, sourceAndToken);
            }, sourceAndToken.Token);

            try
            {
                if (task.Status == TaskStatus.Created)
                {
                    task.Start(scheduler);
                }
            }
            catch (InvalidOperationException)
            {
            }
            return task;
        }

        protected void ScheduleActionOnDeathwatch([NotNull] Action actionToSchedule, [NotNull] IActiveObject objectToWatch)
        {
            Preconditions.ArgumentNotNull(actionToSchedule, "actionToSchedule");
            Preconditions.ArgumentNotNull(objectToWatch, "objectToWatch");
            // Only ActiveObjectBase instances expose Deathwatch, so other IActiveObject
            // implementations are rejected.
            Preconditions.ArgumentIsOfType<ActiveObjectBase>(objectToWatch, "objectToWatch");

            var activeObjectToWatch = (ActiveObjectBase) objectToWatch;
            var sourceAndToken = MakeCancellationSourceAndToken();
            // The continuation runs on this object's scheduler once the watched object's
            // termination task completes. It is cancelled if this object's token is cancelled
            // first.
            activeObjectToWatch.Deathwatch.ContinueWith((_) =>
            {
                try
                {
                    // Exceptions from the action are swallowed here and are not routed to the
                    // supervisor.
                    actionToSchedule();
                }
                catch (Exception)
                {
                }
            }, sourceAndToken.Token, TaskContinuationOptions.None, scheduler);
        }

        protected void ScheduleActionOnDeathwatch([NotNull] Action<CancellationToken> actionToSchedule, [NotNull] IActiveObject objectToWatch, CancellationToken cancellationToken)
        {
            Preconditions.ArgumentNotNull(actionToSchedule, "actionToSchedule");
            Preconditions.ArgumentNotNull(objectToWatch, "objectToWatch");
            Preconditions.ArgumentIsOfType<ActiveObjectBase>(objectToWatch, "objectToWatch");

            var activeObjectToWatch = (ActiveObjectBase) objectToWatch;
            var sourceAndToken = MakeCancellationSourceAndToken(cancellationToken);
            activeObjectToWatch.Deathwatch.ContinueWith((_) =>
            {
                try
                {
                    // The token may be cancelled after the continuation was queued, so it is
                    // checked again before the action runs.
                    if (sourceAndToken.Token.IsCancellationRequested)
                    {
                        return;
                    }

                    actionToSchedule(sourceAndToken.Token);
                }
                catch (Exception)
                {
                }
            }, sourceAndToken.Token, TaskContinuationOptions.None, scheduler);
        }

        [NotNull]
        protected virtual Task ScheduleAsyncAction([NotNull] Func<Task> asyncAction)
        {
            Preconditions.ArgumentNotNull(asyncAction, "asyncAction");
            var sourceAndToken = MakeCancellationSourceAndToken();
            // The outer task runs only the first part of the async wrapper on the scheduler.
            // Unwrap gives a task that finishes when the whole async work, including later awaits,
            // finishes.
            var task = new Task<Task>(() =>
            {
                return WrapAsyncAction(asyncAction, sourceAndToken);
            }, sourceAndToken.Token);

            try
            {
                if (task.Status == TaskStatus.Created)
                {
                    task.Start(scheduler);
                }
            }
            catch (InvalidOperationException)
            {
            }
            return task.Unwrap();
        }

        [NotNull]
        protected virtual Task ScheduleAsyncAction([NotNull] Func<Task> asyncAction, CancellationToken cancellationToken)
        {
            Preconditions.ArgumentNotNull(asyncAction, "asyncAction");
            var sourceAndToken = MakeCancellationSourceAndToken(cancellationToken);
            // Like the overload above, with the caller's token linked in.
            var task = new Task<Task>(() =>
            {
                return WrapAsyncAction(asyncAction, sourceAndToken);
            }, sourceAndToken.Token);

            try
            {
                if (task.Status == TaskStatus.Created)
                {
                    task.Start(scheduler);
                }
            }
            catch (InvalidOperationException)
            {
            }
            return task.Unwrap();
        }

        /// <notes>
        /// Will not execute if cancelation token is cancelled.
        /// </notes>
        [NotNull]
        protected virtual Task ScheduleAsyncAction([NotNull] Func<CancellationToken, Task> asyncAction, CancellationToken cancellationToken)
        {
            Preconditions.ArgumentNotNull(asyncAction, "asyncAction");
            var sourceAndToken = MakeCancellationSourceAndToken(cancellationToken);
            // The delegate receives the linked token, so the async work can react to both caller
            // and scheduler cancellation.
            var task = new Task<Task>(() =>
            {
                return WrapAsyncAction(asyncAction, sourceAndToken);
            }, sourceAndToken.Token);

            try
            {
                if (task.Status == TaskStatus.Created)
                {
                    task.Start(scheduler);
                }
            }
            catch (InvalidOperationException)
            {
            }
            return task.Unwrap();
        }

        [NotNull]
        protected virtual Task<TResult> ScheduleAsyncFunction<TResult>([NotNull] Func<Task<TResult>> asyncFunction)
        {
            Preconditions.ArgumentNotNull(asyncFunction, "asyncFunction");
            var sourceAndToken = MakeCancellationSourceAndToken();
            // Same Task-of-Task pattern. The unwrapped task yields the async function's result, or
            // default when the supervisor silenced a failure.
            var task = new Task<Task<TResult>>(() =>
            {
                return WrapAsyncFunction(asyncFunction, sourceAndToken);
            }, sourceAndToken.Token);

            try
            {
                if (task.Status == TaskStatus.Created)
                {
                    task.Start(scheduler);
                }
            }
            catch (InvalidOperationException)
            {
            }
            return task.Unwrap();
        }

        [NotNull]
        protected virtual Task<TResult> ScheduleAsyncFunction<TResult>([NotNull] Func<Task<TResult>> asyncFunction, CancellationToken cancellationToken)
        {
            Preconditions.ArgumentNotNull(asyncFunction, "asyncFunction");
            var sourceAndToken = MakeCancellationSourceAndToken(cancellationToken);
            // The caller's token is linked with the scheduler token before the function is queued.
            var task = new Task<Task<TResult>>(() =>
            {
                return WrapAsyncFunction(asyncFunction, sourceAndToken);
            }, sourceAndToken.Token);

            try
            {
                if (task.Status == TaskStatus.Created)
                {
                    task.Start(scheduler);
                }
            }
            catch (InvalidOperationException)
            {
            }
            return task.Unwrap();
        }

        [NotNull]
        protected virtual Task<TResult> ScheduleFunction<TResult>([NotNull] Func<TResult> functionToSchedule)
        {
            Preconditions.ArgumentNotNull(functionToSchedule, "functionToSchedule");
            var sourceAndToken = MakeCancellationSourceAndToken();
            // Unlike the async forms, the returned task completes when the synchronous function
            // returns, with WrapFunction's result.
            var task = new Task<TResult>(() =>
            {
                return WrapFunction(functionToSchedule, sourceAndToken);
            }, sourceAndToken.Token);

            try
            {
                if (task.Status == TaskStatus.Created)
                {
                    task.Start(scheduler);
                }
            }
            catch (InvalidOperationException)
            {
            }
            return task;
        }

        [NotNull]
        protected virtual Task<TResult> ScheduleFunction<TResult>([NotNull] Func<TResult> functionToSchedule, CancellationToken cancellationToken)
        {
            Preconditions.ArgumentNotNull(functionToSchedule, "functionToSchedule");
            var sourceAndToken = MakeCancellationSourceAndToken(cancellationToken);
            // The caller's token is linked in, and a cancelled token leaves the task Canceled and
            // unstarted.
            var task = new Task<TResult>(() =>
            {
                return WrapFunction(functionToSchedule, sourceAndToken);
            }, sourceAndToken.Token);

            try
            {
                if (task.Status == TaskStatus.Created)
                {
                    task.Start(scheduler);
                }
            }
            catch (InvalidOperationException)
            {
            }
            return task;
        }

        [NotNull]
        protected Task<StopReason> Stop(bool isFailureReason = false)
        {
            // Maps the flag to Failure or Normal and stops at once, cancelling pending tasks.
            return StopAsync(isFailureReason ? StopReason.Failure : StopReason.Normal);
        }

        [NotNull]
        protected virtual Task<StopReason> TakePoisonPill(bool isFailureReason = false)
        {
            // Only the call that records the first reason starts termination. For example, a
            // second call with another reason returns the same task without restarting it.
            if (Interlocked.CompareExchange(ref terminationReason, isFailureReason ? (int) StopReason.Failure : (int) StopReason.Normal, -1) == -1)
            {
                // Unlike StopAsync, no CancelAllTasks call is made, so tasks already queued are
                // not cancelled before termination starts.
                if (terminationTask.Status == TaskStatus.Created)
                {
                    terminationTask.Start(scheduler);
                }
            }

            return terminationTask;
        }

        private void AddChild(string name, ActiveObjectBase child)
        {
            ImmutableDictionary<string, IActiveObjectChild> oldValue;
            ImmutableDictionary<string, IActiveObjectChild> newValue;

            do
            {
                // Compare-exchange loop: it retries when another thread replaced the dictionary
                // between the read and the swap. Add throws if the name already maps to a
                // different child.
                oldValue = activeChildrenDictionary;
                newValue = oldValue.Add(name, child);
            } while (Interlocked.CompareExchange(ref activeChildrenDictionary, newValue, oldValue) != oldValue);
        }

        [NotNull]
        private SupervisorDecision DelegateFailureToSupervisor([NotNull] Exception cause, bool isRetry)
        {
            try
            {
                // Set before calling the parent, so an ApplyStateDecision that reaches this object
                // during the parent's handling is ignored.
                isWaitingForSupervisorDecision = true;
                // The parent receives the mask of state decisions that this object's strategy can
                // apply, and decides within that.
                var decision = supervisor.HandleFailure(this, cause, isRetry, StateChangeStrategy.AllowedSupervisorStateDecisions);
                if (decision.IsConcreteDecision == false)
                {
                    StatusRegion.SignalError("Supervisor did not make a concrete decision.");
                    // A non-concrete answer from the parent becomes StopAndCancel.
                    decision = SupervisorDecision.StopAndCancel;
                }

                return decision;
            }
            catch (Exception exception)
            {
                StatusRegion.SignalException(exception);
                StatusRegion.SignalError("Supervisor threw an exception while handling failure.");
                // A throwing supervisor makes the failure end as StopAndThrow after both the
                // exception and an error are signalled.
                return SupervisorDecision.StopAndThrow;
            }
            finally
            {
                isWaitingForSupervisorDecision = false;
            }
        }

        private WrappedExceptionDisposition HandleWrappedException(CancellationSourceAndToken sourceAndToken, [NotNull] Exception cause, bool isRetry)
        {
            StatusRegion.SignalException(cause);
            var decision = DelegateFailureToSupervisor(cause, isRetry);
            // The state decision is applied before the return decision is acted on, so stop or
            // restart effects take place even when the exception is then silenced or retried.
            StateChangeStrategy.ApplyStateDecision(this, decision.StateDecision, sourceAndToken);

            switch (decision.ReturnDecision)
            {
                case SupervisorReturnDecision.Cancel:
                    // CancelAndThrow is expected to throw. The following throw only runs if it
                    // returns.
                    sourceAndToken.CancelAndThrow();
                    throw new InvalidOperationException("Invalid supervisor decision.");
                case SupervisorReturnDecision.Retry:
                    return WrappedExceptionDisposition.Retry;
                case SupervisorReturnDecision.Throw:
                    return WrappedExceptionDisposition.Throw;
                case SupervisorReturnDecision.Silence:
                    return WrappedExceptionDisposition.Ignore;
                default:
                    throw new InvalidOperationException("Invalid supervisor decision.");
            }
        }

        private CancellationSourceAndToken MakeCancellationSourceAndToken()
        {
            // The supervisor's flag, not this object's own, picks the branch. When it cannot
            // cancel, all operations share the scheduler's own source and token.
            if (supervisor.SupervisionStrategyCanCancel == false)
            {
                return scheduler.CancellationSourceAndToken;
            }
            else
            {
                // A private source linked with the scheduler token, so a Cancel decision stops
                // just this operation while scheduler-wide cancellation still reaches it.
                var mySource = new CancellationTokenSource();
                var newToken = CancellationTokenSource.CreateLinkedTokenSource(mySource.Token, scheduler.CancellationToken).Token;
                return new CancellationSourceAndToken(mySource, newToken);
            }
        }

        private CancellationSourceAndToken MakeCancellationSourceAndToken(CancellationToken token)
        {
            if (supervisor.SupervisionStrategyCanCancel == false)
            {
                // The shared scheduler source is paired with a token linked to the caller's token,
                // so a Cancel decision cancels the scheduler's source.
                var newToken = CancellationTokenSource.CreateLinkedTokenSource(token, scheduler.CancellationToken).Token;
                return new CancellationSourceAndToken(scheduler.CancellationTokenSource, newToken);
            }
            else
            {
                var mySource = new CancellationTokenSource();
                // Links three tokens: the private source, the caller's token and the scheduler
                // token. Any of them cancels the operation.
                var newToken = CancellationTokenSource.CreateLinkedTokenSource(mySource.Token, token, scheduler.CancellationToken).Token;
                return new CancellationSourceAndToken(mySource, newToken);
            }
        }

        private void RemoveChild([NotNull] IActiveObjectChild child)
        {
            ImmutableDictionary<string, IActiveObjectChild> oldValue;
            ImmutableDictionary<string, IActiveObjectChild> newValue;

            do
            {
                oldValue = activeChildrenDictionary;
                // Keyed by child.Name. A missing name makes Remove return the same instance, so
                // the swap succeeds and nothing changes.
                newValue = oldValue.Remove(child.Name);
            } while (Interlocked.CompareExchange(ref activeChildrenDictionary, newValue, oldValue) != oldValue);
        }

        private void RestartScheduled()
        {
            // A restart that is queued but runs after a stop does nothing.
            if (state != ActiveObjectState.Started)
            {
                return;
            }

            // Fixed order: the pre hook runs, children are stopped and dropped, queued tasks are
            // cancelled and the scheduler resumes, then the post hook runs.
            OnPreRestartScheduled();
            OnRestartDealWithChildrenScheduled();
            scheduler.CancelAllScheduledTasksThenResume();
            OnPostRestartScheduled();
            StatusRegion.SignalMessage("Active object restarted.");
        }

        private void StartScheduled(object parameter)
        {
            // Makes start idempotent, so a second queued start does nothing.
            if (state != ActiveObjectState.Created)
            {
                return;
            }

            state = ActiveObjectState.Started;
            // A fresh token is allocated before any user code runs, so work scheduled from
            // OnStartInternal is not born cancelled.
            scheduler.AllocateNewCancellationToken();
            StatusRegion.SignalMessage("Active object started.");
            WrapAction(() =>
            {
                TrickleDownConfigure();
                OnStartInternal(parameter);
            }, MakeCancellationSourceAndToken());

            if (IsSystemShutdownCritical)
            {
                // The lookup runs after TrickleDownConfigure, so a TaskCollector registered by an
                // ancestor can be found.
                var taskHub = Registry.GetInstance<TaskCollector>();
                if (taskHub != null)
                {
                    taskHub.Add(terminationTask);
                }
            }
        }

        [NotNull]
        private Task<StopReason> StopAsync(StopReason reason)
        {
            // Keeps an earlier reason. For example, Stop(true) recording Failure followed by
            // Dispose's External leaves Failure as the final reason.
            Interlocked.CompareExchange(ref terminationReason, (int)reason, -1);
            scheduler.CancelAllTasks();
            // An already running or finished termination task is not started again; the same task
            // is returned.
            if (terminationTask.Status == TaskStatus.Created)
            {
                terminationTask.Start(scheduler);
            }

            return terminationTask;
        }

        private StopReason TerminationFunction()
        {
            // Order matters. The hook runs first, then pending tasks are cancelled and the state
            // becomes Stopped before the children are stopped.
            OnStopScheduled();
            scheduler.CancelAllTasks();
            state = ActiveObjectState.Stopped;
            activeChildrenDictionary.Values.ForEach((child) =>
            {
                if (child != null)
                {
                    // Children stop with this object's recorded reason. Their termination is not
                    // awaited.
                    child.Stop((StopReason)terminationReason);
                }
            });

            // Removes this object from the parent's child dictionary, so its name can be reused.
            supervisor.HandleChildStop(this);
            // The status entry carries the reason's enum name as its "Reason" property.
            string terminationReasonName = Enum.GetName(typeof(StopReason), (StopReason)terminationReason);
            StatusRegion.AddStatusEntry(StatusEntryKind.Message, DateTime.UtcNow, Guid.Empty, "Active object stopped.", Name, Enumerable.Repeat(new KeyValuePair<string, string>("Reason", terminationReasonName), 1));
            return (StopReason) terminationReason;
        }

        private void TrickleDownConfigure()
        {
            // With no lookup available from the supervisor, the registry keeps its empty parent
            // and no configuration runs.
            var parentTrickleDown = Realize<ITrickleDownLookup>(supervisor);
            if (parentTrickleDown == null)
            {
                return;
            }

            // Reparenting comes before Configure, so the object's own registry already falls back
            // to the parent's entries while it configures.
            registry.Reparent(parentTrickleDown);
            var configurableThis = this as ITrickleDownConfigurable;
            if (configurableThis != null)
            {
                configurableThis.Configure(parentTrickleDown);
            }
        }

        private void WrapAction([NotNull] Action action, CancellationSourceAndToken sourceAndToken)
        {
            var isRetry = false;
            while (true)
            {
                try
                {
                    // Loop: success breaks out, and each retry re-runs the action with isRetry set
                    // to true for the supervisor.
                    action();
                    break;
                }
                catch (Exception exception)
                {
                    switch (HandleWrappedException(sourceAndToken, exception, isRetry))
                    {
                        case WrappedExceptionDisposition.Throw:
                            // A bare throw rethrows the original exception with its stack trace.
                            throw;
                        case WrappedExceptionDisposition.Ignore:
                            return;
                        case WrappedExceptionDisposition.Retry:
                            break;
                    }
                }

                // Reached only on Retry, which leaves the switch without returning.
                isRetry = true;
            }
        }

        private void WrapAction([NotNull] Action<CancellationToken> action, CancellationSourceAndToken sourceAndToken)
        {
            var isRetry = false;
            while (true)
            {
                try
                {
                    // The action sees the same token that a Cancel decision would cancel.
                    action(sourceAndToken.Token);
                    break;
                }
                catch (Exception exception)
                {
                    switch (HandleWrappedException(sourceAndToken, exception, isRetry))
                    {
                        case WrappedExceptionDisposition.Throw:
                            throw;
                        case WrappedExceptionDisposition.Ignore:
                            return;
                        case WrappedExceptionDisposition.Retry:
                            break;
                    }
                }

                isRetry = true;
            }
        }

        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "This method is the central handler for all exceptions.")]
        private async Task WrapAsyncAction([NotNull] Func<Task> action, CancellationSourceAndToken sourceAndToken)
        {
            var isRetry = false;
            while (true)
            {
                try
                {
                    // Exceptions thrown synchronously by the delegate and those from awaiting its
                    // task are both caught here.
                    var task = action();
                    // A null task counts as immediate success.
                    if (task != null)
                    {
                        await task;
                    }

                    break;
                }
                catch (Exception exception)
                {
                    switch (HandleWrappedException(sourceAndToken, exception, isRetry))
                    {
                        case WrappedExceptionDisposition.Throw:
                            throw;
                        case WrappedExceptionDisposition.Ignore:
                            return;
                        case WrappedExceptionDisposition.Retry:
                            break;
                    }
                }

                isRetry = true;
            }
        }

        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "This method is the central handler for all exceptions.")]
        private async Task WrapAsyncAction([NotNull] Func<CancellationToken, Task> action, CancellationSourceAndToken sourceAndToken)
        {
            var isRetry = false;
            while (true)
            {
                try
                {
                    // The token is passed to each attempt, including retries.
                    var task = action(sourceAndToken.Token);
                    if (task != null)
                    {
                        await task;
                    }

                    break;
                }
                catch (Exception exception)
                {
                    switch (HandleWrappedException(sourceAndToken, exception, isRetry))
                    {
                        case WrappedExceptionDisposition.Throw:
                            throw;
                        case WrappedExceptionDisposition.Ignore:
                            return;
                        case WrappedExceptionDisposition.Retry:
                            break;
                    }
                }

                isRetry = true;
            }
        }

        [NotNull]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "This method is the central handler for all exceptions.")]
        private async Task<TResult> WrapAsyncFunction<TResult>([NotNull] Func<Task<TResult>> function, CancellationSourceAndToken sourceAndToken)
        {
            var isRetry = false;
            while (true)
            {
                try
                {
                    var task = function();
                    // A null task yields default(TResult) rather than an error.
                    return task != null ? await task : default(TResult);
                }
                catch (Exception exception)
                {
                    switch (HandleWrappedException(sourceAndToken, exception, isRetry))
                    {
                        case WrappedExceptionDisposition.Throw:
                            throw;
                        case WrappedExceptionDisposition.Ignore:
                            // A silenced failure returns default(TResult) to the caller.
                            return default(TResult);
                        case WrappedExceptionDisposition.Retry:
                            break;
                    }
                }

                isRetry = true;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "This method is the central handler for all exceptions.")]
        private TResult WrapFunction<TResult>([NotNull] Func<TResult> function, CancellationSourceAndToken sourceAndToken)
        {
            var isRetry = false;
            TResult result;
            while (true)
            {
                try
                {
                    // The result is assigned only on success, so every path that reaches the final
                    // return has a value.
                    result = function();
                    break;
                }
                catch (Exception exception)
                {
                    switch (HandleWrappedException(sourceAndToken, exception, isRetry))
                    {
                        case WrappedExceptionDisposition.Throw:
                            throw;
                        case WrappedExceptionDisposition.Ignore:
                            return default(TResult);
                        case WrappedExceptionDisposition.Retry:
                            break;
                    }
                }

                isRetry = true;
            }

            return result;
        }
    }
}
