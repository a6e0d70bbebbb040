/*
 * Runs the engine sub-operations of one ESP design operation and keeps the engine key, the engine
 * instance managers and the running background work in step with changes to that operation. The
 * constructor takes a baseline engine key and starts the pre-nodal and pre-PT operations, or warms
 * up engine instances when neither may run. It then subscribes to operation changes and completed
 * transactions, which compare engine keys and cancel or restart work. Each tracked operation is
 * stored in a dictionary under its task, with a token that cancels it, and is removed when it
 * ends. Tasks are also queued so WaitForAllTasksToSafelyExit and Dispose can drain them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal partial class ESPDesignOperationExecutor : IImplESPDesignRunAsyncActor, IDisposable, IImplESPDesignOperationRunner, IWaitForAllTasksToSafelyExit
    {
        #region fields
        /// <summary>
        /// Set at the start of Dispose(bool), so a second Dispose call returns at once.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// One engine instance manager per operation. The ESP run and the warm-up replace it with a
        /// new one, while the runs without an ESP reuse whatever is cached.
        /// </summary>
        private readonly ConcurrentDictionary<ESPDesignOperation, EngineInstanceManager> _engineInstanceManagers =
            new ConcurrentDictionary<ESPDesignOperation, EngineInstanceManager>();

        /// <summary>
        /// Guards _runningOperations, a plain Dictionary that is written both by callers and by
        /// task continuations on pool threads.
        /// </summary>
        private readonly object _syncRoot = new object();
        /// <summary>
        /// Every task passed to EnqueueTask is waited by WaitForAllTasksToSafelyExit, including the
        /// continuations that remove finished operations and the tasks the engine instance managers
        /// hand back through the callback.
        /// </summary>
        private readonly ConcurrentQueue<Task> _pendingTasks = new ConcurrentQueue<Task>();

        private readonly IESPDesignOperationService _service;
        private readonly ESPDesignOperationLogicBase _operationLogic;
        private readonly ESPDesignOperation _espDesignOperation;
        private readonly ESPDesignOperationCallbacksProvider _callbacksProvider;

        /// <summary>
        /// Snapshot built from the operation and Settings. A fresh key that differs from it means
        /// the model changed.
        /// </summary>
        private EngineKey _engineKey;

        /// <summary>
        /// Keyed by the operation's Task object. The value cancels that operation when disposed.
        /// Set to null during disposal.
        /// </summary>
        private Dictionary<object, DisposableToken> _runningOperations;

        /// <summary>
        /// Disposers for the two event subscriptions, released last in DisposeResources.
        /// </summary>
        private List<DisposableToken> _disposableTokens = new List<DisposableToken>();

        private EngineSettings _settings;

        /// <summary>
        /// Assigned only by WarmUpEngineInstances. It is not placed in PendingTasks, so only
        /// WaitForWarmUp waits for it.
        /// </summary>
        private Task _warmUpTask;

        internal EngineSettings Settings
        {
            get { return _settings; }
            private set { _settings = value; }
        }

        internal ConcurrentQueue<Task> PendingTasks
        {
            get { return _pendingTasks; }
        }
        #endregion

        #region constructor
        /// <summary>
        /// All fields, including _runningOperations, are set before RunPreOperations because the
        /// pre-operations read Settings, the callbacks and the operation logic, and they register
        /// tokens. The event subscriptions come last, after the baseline engine key exists for the
        /// handlers to compare against.
        /// </summary>
        protected ESPDesignOperationExecutor(IESPDesignOperationService service, ESPDesignOperationLogicBase domainModelChangedLogic,
            ESPDesignOperation espDesignOperation, EngineSettings engineSettings, ESPDesignOperationCallbacksProvider callbackProvider)
        {
            _service = service;
            _operationLogic = domainModelChangedLogic;
            _espDesignOperation = espDesignOperation;
            Settings = engineSettings;
            _callbacksProvider = callbackProvider;
            _runningOperations = new Dictionary<object, DisposableToken>();

            _engineKey =
                EngineKeyFactory.Create(espDesignOperation, engineSettings);

            // Starts background work and returns without waiting for it.
            RunPreOperations(espDesignOperation, engineSettings);

            SubscribeToOperationChanges(espDesignOperation);
            SubscribeToTransactionEvents();
        }

        /// <summary>
        /// Calls the protected constructor, which already starts the pre-operations.
        /// </summary>
        public static ESPDesignOperationExecutor Create(IESPDesignOperationService service, ESPDesignOperationLogicBase domainModelChangedLogic,
            ESPDesignOperation espDesignOperation, EngineSettings engineSettings, ESPDesignOperationCallbacksProvider callbacksProvider)
        {
            return new ESPDesignOperationExecutor(service, domainModelChangedLogic, espDesignOperation, engineSettings, callbacksProvider);
        }
        #endregion

        #region interface implementation
        /// <summary>
        /// True while any token is registered. An entry disappears when its removal continuation
        /// runs or when Cancel clears all entries.
        /// </summary>
        public bool IsOperationRunning
        {
            get
            {
                lock (_syncRoot)
                {
                    return _runningOperations.Any();
                }
            }
        }

        /// <summary>
        /// Rebuilds the engine instance manager, leases an engine and computes the stage count. It
        /// writes that count to PumpNumberStages, starts the pump performance curve on a second
        /// lease in parallel, runs the nodal analysis at the pump intake on the first lease, then
        /// waits for the curve. This task is not registered in _runningOperations, so Cancel() does
        /// not reach it; only the returned source cancels it.
        /// </summary>
        public CancellableTask RunESPDesignOperationsWithESPAsync(ESPDesignOperation espDesignOperation,
            EngineSettings engineSettings,
            Guid opId = new Guid())
        {
            // Without engine input the caller gets an already completed task and a fresh token
            // source, and no engine work starts.
            if (!ESPDesignOperationLogicBase.CanGenerateEngineInput(espDesignOperation))
            {
                var tcs = new TaskCompletionSource<object>();
                tcs.SetResult(null);

                return new CancellableTask(tcs.Task, new CancellationTokenSource());
            }

            var cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = cancellationTokenSource.Token;

            var context = CreateNumberOfStagesContext(espDesignOperation);
            // Any manager cached for this operation is disposed and replaced by one built with
            // these settings.
            var engineInstanceManager = RecreateEngineInstanceManager(espDesignOperation, engineSettings);
            // EnqueueTask is passed as a callback so tasks the manager starts also end up in
            // PendingTasks.
            var task = engineInstanceManager.GetOrCrateEngineInstance(context, _service, EnqueueTask);

            var lastTask = task.ContinueWith(task1 =>
            {
                var lease = task1.Result;
                var engineInstance = lease.Engine;

                // The finally block releases the lease on every path. A CommunicationException is
                // logged and reported as a failed run. Other exceptions, cancellation included,
                // leave the continuation and surface in the returned task.
                try
                {
                    //Cancellation point
                    cancellationToken.ThrowIfCancellationRequested();
                    ESPDesignOperationHelper.InitializeEngineInstance(context, engineInstance);

                    // The stage count comes from an engine run that stores no results. A missing
                    // result or a missing Stages value both yield 0.
                    var numberOfStages = GetNumberOfStages(engineInstance, context, cancellationToken);
                    // A count of 0 is treated as a failure, not as a valid design. This exception
                    // is not a CommunicationException, so it faults the returned task.
                    if (numberOfStages == 0)
                    {
                        throw new InvalidOperationException(@"We should not be here, cannot calcualte the number of stages on server. Do not fail silently");
                    }

                    espDesignOperation.InsideTransaction(transaction => { espDesignOperation.PumpNumberStages = numberOfStages; });

                    // The same TaskExecution is given to the pump performance run and set as this
                    // engine's Results, so both sub-operations write into one result object.
                    var taskExecution = EngineInstanceManager.CreateNewResult(espDesignOperation);

                    // Runs concurrently with the nodal analysis below on its own lease. It is
                    // enqueued so shutdown also waits for it.
                    var pumpPerfTask = RunPumpPerformanceOperation(espDesignOperation, taskExecution, engineInstanceManager, cancellationToken);
                    EnqueueTask(pumpPerfTask);

                    // Must be assigned before the nodal run, because that run stores its results
                    // into the engine.
                    engineInstance.Results = taskExecution;
                    RunNodalOperationAtPumpIntake(espDesignOperation, engineInstance, cancellationToken);

                    // We wait for pumpPerfTask to complete.
                    EngineHelper.ExceptionSafe<AggregateException>(() => { pumpPerfTask.Wait(cancellationToken); },
                        e => e.Handle(ex => ex is TaskCanceledException)
                    );
                }
                catch (CommunicationException)
                {
                    // Reports the run to the service as finished without success, so listeners are
                    // not left waiting.
                    LogCommunicationFailure();
                    NotifyOperationFailed(espDesignOperation, engineInstance);
                }
                finally
                {
                    lease.MarkAvailable();
                }
            });

            return new CancellableTask(lastTask, cancellationTokenSource);
        }

        /// <summary>
        /// Uses a placeholder ESP description with the InitialNodalOperation sub-operation. It
        /// takes the cached manager rather than recreating it, so instances made by the warm-up can
        /// be reused.
        /// </summary>
        public Task<ESPDesignResult> RunNodalAnalysisWithoutESPAsync(ESPDesignOperation espDesignOperation,
            EngineSettings engineSettings, CancellationToken cancellationToken)
        {
            IImplESPDescription espDescriptionWithoutESPDesign = ESPDesignOperationHelper.CreatePlaceholderESPDescription(espDesignOperation);
            var context = ESPDesignOperationHelper.SetupESPDesignOperationContext(espDesignOperation, ESPSubOperationType.InitialNodalOperation, espDescriptionWithoutESPDesign);

            return RunWithoutESPAsync(context, engineSettings, cancellationToken);
        }

        /// <summary>
        /// Same as the nodal run, but uses the CalculateIntakeRate sub-operation.
        /// </summary>
        public Task<ESPDesignResult> RunPTWithoutESPAsync(ESPDesignOperation espDesignOperation,
            EngineSettings engineSettings, CancellationToken cancellationToken)
        {
            IImplESPDescription espDescriptionWithoutESPDesign = ESPDesignOperationHelper.CreatePlaceholderESPDescription(espDesignOperation);
            var context = ESPDesignOperationHelper.SetupESPDesignOperationContext(espDesignOperation,
                ESPSubOperationType.CalculateIntakeRate, espDescriptionWithoutESPDesign);

            return RunWithoutESPAsync(context, engineSettings, cancellationToken);
        }

        /// <summary>
        /// These four callbacks forward to the callbacks provider unchanged. RunPreOperations calls
        /// the provider directly when no engine input can be generated.
        /// </summary>
        public void OnPrePTResultsPending()
        {
            _callbacksProvider.OnPrePTResultsPending();
        }

        public void OnPrePTResults(ESPDesignResult espDesignResult)
        {
            _callbacksProvider.OnPrePTResults(espDesignResult);
        }

        public void OnPreNodalResultsPending()
        {
            _callbacksProvider.OnPreNodalResultsPending();
        }

        public void OnPreNodalResults(ESPDesignResult espDesignResult)
        {
            _callbacksProvider.OnPreNodalResults(espDesignResult);
        }

        #endregion

        #region virtual members to planning phase
        /// <summary>
        /// The context is built on the calling thread. The background task then replaces the
        /// manager and creates and initializes two engine instances with that context.
        /// </summary>
        protected virtual void WarmUpEngineInstances(ESPDesignOperation espDesignOperation, EngineSettings engineSettings)
        {
            IImplESPDescription espDescriptionWithoutESPDesign = ESPDesignOperationHelper.CreatePlaceholderESPDescription(espDesignOperation);
            var context = ESPDesignOperationHelper.SetupESPDesignOperationContext(espDesignOperation, ESPSubOperationType.InitialNodalOperation,
                espDescriptionWithoutESPDesign);

            _warmUpTask = Task.Factory.StartNew(() =>
            {
                var engineInstanceManager = RecreateEngineInstanceManager(espDesignOperation, engineSettings);
                engineInstanceManager.CreateAndInitializeEngineInstances(2, context, _service);
            });
        }

        /// <summary>
        /// Runs the pre-nodal logic as a tracked cancellable operation, so Cancel() can stop it.
        /// Passing this gives the logic access to this class's run and callback methods. Waiting
        /// with the token makes a cancel end the wait with OperationCanceledException.
        /// </summary>
        protected virtual void RunPreNodelOperations(ESPDesignOperation espDesignOperation)
        {
            RunCancellableOperation(cancellationToken =>
            {
                var task = _operationLogic.PerformPreNodalOperation(espDesignOperation, this, Settings, cancellationToken);
                task.Wait(cancellationToken);
            });
        }

        /// <summary>
        /// Same pattern as the pre-nodal run, for the pre-PT logic.
        /// </summary>
        protected virtual void RunPrePTOperations(ESPDesignOperation espDesignOperation)
        {
            RunCancellableOperation(cancellationToken =>
            {
                var task = _operationLogic.PerformPrePTOperation(espDesignOperation, this, Settings, cancellationToken);
                task.Wait(cancellationToken);
            });
        }
        #endregion

        #region token generation static
        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each task can be registered once. Callers
        /// must hold _syncRoot.
        /// </summary>
        internal void RegisterOperationToken(object key, DisposableToken token)
        {
            _runningOperations.Add(key, token);
        }

        internal void SubscribeRunningOperation(Task task, CancellationTokenSource cancellationTokenSource)
        {
            SubscribeRunningOperation(new CancellableTask(task, cancellationTokenSource));
        }

        /// <summary>
        /// Under the lock it attaches a removal continuation, registers a token that cancels the
        /// source, and queues the continuation. Because the continuation also takes _syncRoot, it
        /// cannot remove the entry before Add has run. RunCancellableOperation registers its task
        /// before starting it.
        /// </summary>
        internal void SubscribeRunningOperation(CancellableTask token)
        {
            lock (_syncRoot)
            {
                var removeToken = token.Task.ContinueWith(task =>
                {
                    lock (_syncRoot)
                    {
                        RemoveToken(task);
                    }
                });

                // Disposing this token cancels the source; CancelToken and CancelAllTokens trigger
                // it that way.
                var disposeToken = new DisposableToken(() => { token.CancellationTokenSource.Cancel(); });
                RegisterOperationToken(token.Task, disposeToken);

                // The continuation is queued, not the operation task. It completes whatever state
                // the operation ends in, so waiting on it never rethrows the operation's own
                // exception.
                EnqueueTask(removeToken);
            }
        }

        internal void EnqueueTask(Task task)
        {
            PendingTasks.Enqueue(task);
        }

        /// <summary>
        /// Keeps dequeuing until the queue is empty, so tasks enqueued while it drains are also
        /// waited. Failures are written to the trace and never rethrown.
        /// </summary>
        public void WaitForAllTasksToSafelyExit()
        {
            while (!PendingTasks.IsEmpty)
            {
                Task task;
                if (PendingTasks.TryDequeue(out task))
                {
                    try
                    {
                        task.Wait();
                    }
                    catch (AggregateException ae)
                    {
                        // Flatten gives one trace line per nested inner exception.
                        var exceptions = ae.Flatten().InnerExceptions;
                        foreach (var exception in exceptions)
                        {
                            Trace.WriteLine(exception.Message);
                        }
                    }
                    catch (Exception exception)
                    {
                        Trace.WriteLine(exception.Message);
                    }
                }
            }
        }
        #endregion

        #region token generation static
        /// <summary>
        /// Returns the stage count from the engine, for example 5 when Stages is 5. A null result
        /// or a null Stages value returns 0, which the caller rejects.
        /// </summary>
        private static int GetNumberOfStages(OperationEngine engineInstance, OperationContext context,
            CancellationToken cancellationToken)
        {
            var espDesignResult = engineInstance.RunESPDesignOperationWithoutResultStore(context, cancellationToken);

            if (espDesignResult == null)
            {
                return 0;
            }
            if (espDesignResult.Stages == null)
            {
                return 0;
            }

            return espDesignResult.Stages.Value;
        }

        /// <summary>
        /// Builds the context for the CalculatePumpPerformanceCurve sub-operation, using the pump
        /// performance description.
        /// </summary>
        private static OperationContext CreatePumpPerformanceContext(ESPDesignOperation espDesignOperation)
        {
            IImplESPDescription espDescription =
                ESPDesignOperationHelper.CreateESPDescriptionForPumpPerformance(espDesignOperation);

            return ESPDesignOperationHelper.SetupESPDesignOperationContext(espDesignOperation,
                ESPSubOperationType.CalculatePumpPerformanceCurve, espDescription);
        }

        /// <summary>
        /// Builds the context for the CalculateNumberOfStages sub-operation, using the full ESP
        /// description.
        /// </summary>
        private static OperationContext CreateNumberOfStagesContext(ESPDesignOperation espDesignOperation)
        {
            IImplESPDescription espDescription = ESPDesignOperationHelper.CreateESPDescription(espDesignOperation);
            return ESPDesignOperationHelper.SetupESPDesignOperationContext(espDesignOperation, ESPSubOperationType.CalculateNumberOfStages,
                espDescription);
        }

        /// <summary>
        /// The description is built here, after the caller has written PumpNumberStages, rather
        /// than reused from the stages context. The run stores its output into the engine's
        /// Results.
        /// </summary>
        private static void RunNodalOperationAtPumpIntake(ESPDesignOperation espDesignOperation, OperationEngine engineInstance, CancellationToken cancellationToken)
        {
            IImplESPDescription espDescription = ESPDesignOperationHelper.CreateESPDescription(espDesignOperation);

            var context = ESPDesignOperationHelper.SetupESPDesignOperationContext(espDesignOperation,
                ESPSubOperationType.NodalOperationAtPumpIntake, espDescription);

            cancellationToken.ThrowIfCancellationRequested();
            ESPDesignOperationHelper.InitializeEngineInstance(context, engineInstance);
            engineInstance.RunESPDesignOperationWithResultStore(context, cancellationToken);
        }

        private static void LogCommunicationFailure()
        {
            ContextCoreLogger.Error(@"Failed to run esp sub-operation - service communication failure",
                CoreResourceStrings.EngineRuntimeError);
        }


        /// <summary>
        /// Leases an engine through the overload that also takes the TaskExecution. It initializes
        /// the engine, checks for cancellation, then runs the final stored run. The lease is always
        /// released. Exceptions fault the returned continuation, which the caller waits on.
        /// </summary>
        protected virtual Task RunPumpPerformanceOperation(ESPDesignOperation espDesignOperation, TaskExecution taskExecution,
            EngineInstanceManager engineInstanceManager, CancellationToken cancellationToken)
        {
            var context = CreatePumpPerformanceContext(espDesignOperation);
            var task = engineInstanceManager.GetOrCrateEngineInstance(context, _service, taskExecution, EnqueueTask);

            var lastTask = task.ContinueWith(t =>
            {
                var holder = t.Result;
                var engineInstance = holder.Engine;

                try
                {
                    ESPDesignOperationHelper.InitializeEngineInstance(context, engineInstance);
                    cancellationToken.ThrowIfCancellationRequested();

                    engineInstance.RunESPDesignOperationWithResultStoreFinal(context, cancellationToken);
                }
                finally
                {
                    holder.MarkAvailable();
                }
            });

            return lastTask;
        }
        #endregion

        #region token generation appendix
        /// <summary>
        /// Removes entries only; Cancel() disposes the tokens first. The lock is reentrant, so
        /// calling this from Cancel while it holds _syncRoot is fine.
        /// </summary>
        private void RemoveAllTokens()
        {
            lock (_syncRoot)
            {
                // _runningOperations content will change in removal of key. ToList() is to fix the issue
                foreach (var key in _runningOperations.Keys.ToList())
                {
                    RemoveToken(key);
                }
            }
        }

        /// <summary>
        /// Removing a missing key does nothing. Callers hold _syncRoot.
        /// </summary>
        private void RemoveToken(object key)
        {
            _runningOperations.Remove(key);
        }

        /// <summary>
        /// Cancels all tracked operations, then stores a new snapshot taken from the current
        /// operation and Settings.
        /// </summary>
        private void ResetEngineKey()
        {
            Cancel();
            _engineKey = EngineKeyFactory.Create(_espDesignOperation, Settings);
        }

        /// <summary>
        /// Builds a fresh key on each call and compares it with EngineKey.Equals against the stored
        /// snapshot.
        /// </summary>
        private bool IsEngineKeyUnchanged()
        {
            var newOperationValue =
                EngineKeyFactory.Create(_espDesignOperation, Settings);

            var equals = _engineKey.Equals(newOperationValue);
            return equals;
        }

        /// <summary>
        /// Without engine input, both pre-results are reported as pending and then null, and no
        /// engine work runs. Otherwise each allowed pre-operation starts. For example, if only
        /// pre-PT is allowed, only the PT run starts. The warm-up runs only when neither
        /// pre-operation is allowed.
        /// </summary>
        private void RunPreOperations(ESPDesignOperation espDesignOperation, EngineSettings engineSettings)
        {
            if (!ESPDesignOperationLogicBase.CanGenerateEngineInput(espDesignOperation))
            {
                _callbacksProvider.OnPreNodalResultsPending();
                _callbacksProvider.OnPreNodalResults(null);
                _callbacksProvider.OnPrePTResultsPending();
                _callbacksProvider.OnPrePTResults(null);
                return;
            }
            var shouldWarmUp = false;
            if (ESPDesignOperationLogicBase.CanRunPreNodalOperation(espDesignOperation))
            {
                RunPreNodelOperations(espDesignOperation);
                shouldWarmUp = true;
            }
            if (ESPDesignOperationLogicBase.CanRunPrePTOperation(espDesignOperation))
            {
                RunPrePTOperations(espDesignOperation);
                shouldWarmUp = true;
            }

            if (!shouldWarmUp)
            {
                WarmUpEngineInstances(espDesignOperation, engineSettings);
            }
        }

        /// <summary>
        /// The task is created unstarted and bound to the token, so a cancel before it starts
        /// leaves it canceled. It is subscribed before Start so its entry exists before it can
        /// finish and trigger removal.
        /// </summary>
        private Task RunCancellableOperation(Action<CancellationToken> operation)
        {
            var action = operation;

            var cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = cancellationTokenSource.Token;

            var task = new Task(() => action(cancellationToken), cancellationToken);

            SubscribeRunningOperation(task, cancellationTokenSource);
            task.Start();

            return task;
        }

        /// <summary>
        /// Returns null in place of a result on failure: cancellation, NullReferenceException, an
        /// AggregateException with the matching message or made only of NullReferenceException, and
        /// any other exception, which is logged as a communication failure. lease stays null when
        /// task1.Result throws, hence the null-conditional release.
        /// </summary>
        private Task<ESPDesignResult> RunWithoutESPAsync(OperationContext operationContext,
        EngineSettings engineSettings, CancellationToken token)
        {
            var cancellationToken = token;
            var context = operationContext;

            var engineInstanceManager = GetOrCreateEngineInstanceManager(context.Operation, engineSettings);
            var task = engineInstanceManager.GetOrCrateEngineInstance(context, _service, EnqueueTask);

            var lastTask = task.ContinueWith(task1 =>
            {
                EngineLease lease = null;
                try
                {
                    lease = task1.Result;
                    OperationEngine engineInstance = lease.Engine;

                    //Cancellation point
                    cancellationToken.ThrowIfCancellationRequested();

                    ESPDesignOperationHelper.InitializeEngineInstance(context, engineInstance);

                    return engineInstance.RunESPDesignOperationWithoutResultStoreFinal(context, cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    Trace.WriteLine(@"Cancellation request made by operation logic class");
                    return null;
                }
                catch (NullReferenceException)
                {
                    Trace.WriteLine(@"Engine instances have been disposed on ESPDesignRunAsyncActor close");
                    return null;
                }
                catch (AggregateException ae)
                {
                    // A faulted lease task surfaces here through task1.Result as an
                    // AggregateException.
                    var s = ae.InnerExceptions.Any(x => x.Message.Contains(@"The async state machine method has not completed its execution"));
                    if (s)
                    {
                        Trace.WriteLine(@"The method was likely cancelled due to user clicking SealProtectorCancel");
                        return null;
                    }

                    // If any inner exception is not a NullReferenceException, Handle throws it
                    // from inside this catch block and faults the returned task.
                    ae.Handle(x => x is NullReferenceException);

                    return null;
                }
                catch
                {
                    LogCommunicationFailure();
                    return null;
                }
                finally
                {
                    lease?.MarkAvailable();
                }
            });

            return lastTask;
        }

        /// <summary>
        /// GetOrAdd returns a cached manager without looking at settings. For example, a second
        /// call with other settings still returns the first manager. The factory uses the captured
        /// values, not its own argument.
        /// </summary>
        private EngineInstanceManager GetOrCreateEngineInstanceManager(ESPDesignOperation operationToRun, EngineSettings settings)
        {
            EngineInstanceManager engineInstanceManager;
            var espDesignOperation = operationToRun;
            var engineSettings = settings;

            engineInstanceManager = _engineInstanceManagers.GetOrAdd(espDesignOperation, operation =>
            {
                engineInstanceManager = new EngineInstanceManager(espDesignOperation, engineSettings);
                return engineInstanceManager;
            });

            return engineInstanceManager;
        }

        /// <summary>
        /// Removes and disposes any cached manager, then creates a new one with the given settings,
        /// so the next lease comes from fresh instances.
        /// </summary>
        private EngineInstanceManager RecreateEngineInstanceManager(ESPDesignOperation operationToRun, EngineSettings settings)
        {
            var espDesignOperation = operationToRun;
            var engineSettings = settings;

            if (_engineInstanceManagers.ContainsKey(espDesignOperation))
            {
                EngineInstanceManager engineInstanceManager;
                if (_engineInstanceManagers.TryRemove(espDesignOperation, out engineInstanceManager))
                {
                    engineInstanceManager.Dispose();
                }
            }

            return GetOrCreateEngineInstanceManager(espDesignOperation, engineSettings);
        }
        #endregion

        #region observer pattern
        /// <summary>
        /// Ignores the event args and runs the key comparison on a background task. The task is
        /// queued so shutdown waits for it.
        /// </summary>
        private void OnTransactionCompleted(object sender, NuTransactionEventArgs e)
        {
            var task = Task.Factory.StartNew(RefreshIfModelChanged);
            EnqueueTask(task);
        }

        /// <summary>
        /// The key check and any cancellation run synchronously before the logic is started. This
        /// way the new tracked operation is registered after Cancel and is not cancelled by it.
        /// </summary>
        private void OnOperationChanged(object sender, AggregateEventArgs e)
        {
            AggregateEventArgs aggregateEventArgs = e;
            ArgumentValidation.CheckForNullReference(aggregateEventArgs, @"EventArgs");

            HandleOperationChange(aggregateEventArgs);

            RunCancellableOperation(cancellationToken =>
            {
                _operationLogic.OnESPDesignOperationChanged(_espDesignOperation, this,
                    ESPDesignOperationEventArgsFactory.Create(aggregateEventArgs), Settings, cancellationToken);
            });
        }

        /// <summary>
        /// A change to DesignProductionRate alone leaves running operations and the engine key
        /// untouched.
        /// </summary>
        private void HandleOperationChange(AggregateEventArgs aggregateEventArgs)
        {
            if (IsOnlyDesignProductionRateChanged(aggregateEventArgs))
            {
                return;
            }

            ResetIfModelChanged();
        }

        /// <summary>
        /// True only when exactly one event arg is present and it reports DesignProductionRate. Two
        /// args, one of them the rate, give false.
        /// </summary>
        private bool IsOnlyDesignProductionRateChanged(AggregateEventArgs aggregateEventArgs)
        {
            IImplESPDesignOperationEventArgs eventArgs = ESPDesignOperationEventArgsFactory.Create(aggregateEventArgs);

            return aggregateEventArgs.EventArgs.Count() == 1 &&
                   eventArgs.HasPropertyChanged(() => _espDesignOperation.DesignProductionRate);
        }

        /// <summary>
        /// Tracked operations are cancelled even when the key turns out unchanged. ResetEngineKey
        /// cancels again, which finds no entries left.
        /// </summary>
        private void ResetIfModelChanged()
        {
            Cancel();

            // If the operation's value is the same as when the design was loaded, stop here
            if (!IsEngineKeyUnchanged())
            {
                ResetEngineKey();
            }
        }

        /// <summary>
        /// Unlike ResetIfModelChanged, this cancels nothing when the key is unchanged. If
        /// OnOperationChanged has already stored the new key, a later refresh finds it unchanged
        /// and starts nothing.
        /// </summary>
        private void RefreshIfModelChanged()
        {
            if (!IsEngineKeyUnchanged())
            {
                ResetEngineKey();
                RunCancellableOperation(RunModelChangedOperation);
            }
        }

        private void RunModelChangedOperation(CancellationToken cancellationToken)
        {
            _operationLogic.OnModelChanged(_espDesignOperation, this, Settings, cancellationToken);
        }

        // ReSharper restore AccessToDisposedClosure
        #endregion

        // ReSharper disable AccessToDisposedClosure
        #region cancellation pattern
        private void CancelAllTokens()
        {
            // Cancels every tracked operation but leaves the entries for RemoveAllTokens.
            lock (_syncRoot)
            {
                // _runningOperations content will change in singal Cancel(). ToList() is to fix the issue
                foreach (var key in _runningOperations.Keys.ToList())
                {
                    CancelToken(key);
                }
            }
        }

        /// <summary>
        /// A missing key leaves token null, so nothing happens. The entry stays in the dictionary
        /// after disposal.
        /// </summary>
        private void CancelToken(object key)
        {
            DisposableToken token;
            var success = _runningOperations.TryGetValue(key, out token);

            token?.Dispose();
        }
        #endregion

        /// <summary>
        /// Blocks until the warm-up ends, filters its exceptions through IsExpectedWarmUpException,
        /// then clears the field so later calls return at once.
        /// </summary>
        private void WaitForWarmUp()
        {
            if (_warmUpTask == null)
            {
                return;
            }

            try
            {
                _warmUpTask.Wait();
            }
            catch (AggregateException ae)
            {
                ae.Handle(IsExpectedWarmUpException);
            }

            _warmUpTask = null;
        }

        /// <summary>
        /// Reports a finished, unsuccessful run to the service with a new Guid as the identifier.
        /// </summary>
        private void NotifyOperationFailed(ESPDesignOperation espDesignOperation, OperationEngine engineInstance)
        {
            _service.OnOperationFinished(engineInstance,
                new OperationFinishedEventArgs(espDesignOperation, espDesignOperation.Id, false, -1,
                    @"RunESPDesign", new Guid()));
        }

        #region dispose pattern
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// _disposed is set before any work, so a repeated or re-entrant call does nothing. With
        /// disposing false nothing is released.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            _disposed = true;

            if (disposing)
            {
                DisposeResources();
            }
        }

        /// <summary>
        /// Waits for the warm-up first so it is not creating instances while the managers are
        /// disposed. Then it cancels tracked operations, disposes the managers and releases the
        /// subscriptions.
        /// </summary>
        private void DisposeResources()
        {
            WaitForWarmUp();

            Cancel();

            DisposeAllEngineInstanceManagers();

            _runningOperations = null;
            _disposableTokens.DisposeAll();
            _disposableTokens.Clear();
            _disposableTokens = null;
        }

        /// <summary>
        /// Tokens added here are disposed and cleared in DisposeResources.
        /// </summary>
        public void AddDisposableToken(DisposableToken disposableToken)
        {
            _disposableTokens.Add(disposableToken);
        }

        /// <summary>Listens to the changes of the design operation; the subscription ends with the executor.</summary>
        private void SubscribeToOperationChanges(ESPDesignOperation espDesignOperation)
        {
            var subscription = new AggregateSubscription(OnOperationChanged);
            subscription.AddDomainObjectChanged(espDesignOperation);
            AddDisposableToken(new DisposableToken(subscription.Dispose));
        }

        /// <summary>Listens to the completed transactions of the model; the subscription ends with the executor.</summary>
        private void SubscribeToTransactionEvents()
        {
            // OnTransactionCompleted does not inspect the event args; it decides by comparing
            // engine keys.
            var subscription = new TransactionCompletedSubscription(NuDataManager.TransactionManager, OnTransactionCompleted);
            AddDisposableToken(new DisposableToken(subscription.Dispose));
        }

        /// <summary>
        /// Works on a snapshot of the keys. Clear then drops any entry added while the loop ran.
        /// </summary>
        private void DisposeAllEngineInstanceManagers()
        {
            var operations = _engineInstanceManagers.Keys.ToArray();
            foreach (var operation in operations)
            {
                DisposeEngineInstanceManager(operation);
            }

            _engineInstanceManagers.Clear();
        }

        /// <summary>
        /// If the operation has no manager, TryRemove yields null and nothing is disposed.
        /// </summary>
        private void DisposeEngineInstanceManager(ESPDesignOperation espDesignOperation)
        {
            EngineInstanceManager engineInstanceManager;
            _engineInstanceManagers.TryRemove(espDesignOperation, out engineInstanceManager);

            engineInstanceManager?.Dispose();
        }
        #endregion

        /// <summary>
        /// Cancels and removes all entries under one lock, so IsOperationRunning is false right
        /// after. The operations themselves stop only when they observe their tokens.
        /// </summary>
        public void Cancel()
        {
            lock (_syncRoot)
            {
                CancelAllTokens();
                RemoveAllTokens();
            }
        }

        /// <summary>
        /// An inner exception counts as expected when it is a TaskCanceledException or when the
        /// warm-up task is faulted; Handle rethrows any other.
        /// </summary>
        private bool IsExpectedWarmUpException(Exception exception)
        {
            return exception is TaskCanceledException || _warmUpTask.IsFaulted;
        }
    }
}
