/*
 * Keeps one run actor per ESP design operation and turns engine callbacks for those operations
 * into progress, log and finished events. SubscribeESPDesignOperation must come before RunAsync,
 * which looks up the actor, starts its cancellable run and marks the operation as running.
 * OnOperationFinished marks it finished, so later case callbacks for it raise no progress. The
 * token attached to each actor removes that actor's map entry when disposed, and Close removes and
 * disposes whatever actors remain. The actor map is concurrent, but the run-status map and the
 * metrics task are plain fields shared by every call.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal class ESPDesignOperationService :
        IESPDesignOperationService, IDisposable
    {
        #region Nested Class: EspRunStatus enum
        /// <summary>
        /// Only two states exist. An operation missing from the status map is treated like Running
        /// by OnCaseFinished, so its progress is still reported.
        /// </summary>
        enum EspRunStatus
        {
            Running,
            Finished,
        }
        #endregion

        private readonly ESPDesignOperationLogicBase _modelChangedLogic;
        /// <summary>
        /// Holds the task from the most recent RunAsync. OnOperationFinished logs with whatever is
        /// stored when it runs, so overlapping runs share this one slot.
        /// </summary>
        private Task<Guid> metricsTracerTask;
        /// <summary>
        /// Plain dictionary keyed by operation. Entries are set to Running or Finished and are
        /// never removed here, so they outlive the run.
        /// </summary>
        private readonly Dictionary<IOperation, EspRunStatus> espDesignOperationRunStatus = new Dictionary<IOperation, EspRunStatus>();
        private readonly ConcurrentDictionary<ESPDesignOperation, ESPDesignOperationRunAsyncActor> _callbackPerESPDesignOperation =
            new ConcurrentDictionary<ESPDesignOperation, ESPDesignOperationRunAsyncActor>();
        public ESPDesignOperationService(
             ESPDesignOperationLogicBase domainModelChangedLogic)
        {
            _modelChangedLogic = domainModelChangedLogic;
        }

        public IImplESPDesignRunAsyncActor SubscribeESPDesignOperation(
            ESPDesignOperation espDesignOperation,
            EngineSettings engineSettings,
            ESPDesignOperationCallbacksProvider callbacksProvider)
        {
            var newSubscriptionToken = ESPDesignOperationRunAsyncActor.Create(this, _modelChangedLogic, espDesignOperation, engineSettings, callbacksProvider);

            // When disposed, this token removes the entry for this operation, whichever actor
            // holds that key at that moment.
            var subscriptionTokenDispose = new DisposableToken(() => RemoveFromDictionary(espDesignOperation));
            newSubscriptionToken.AddDisposableToken(subscriptionTokenDispose);

            // If the operation is already subscribed, TryAdd keeps the existing actor, so RunAsync
            // and Stop go on using it while the new actor returned here stays unregistered.
            var added = _callbackPerESPDesignOperation.TryAdd(espDesignOperation, newSubscriptionToken);

            return newSubscriptionToken;
        }

        public void OnOutputReceived(object sender, DataReceivedEventArgs e)
        {
            // The sender must be an ESPDesignOperationOutputData; any other sender throws
            // InvalidCastException.
            var espDesignOperationOutputData = (ESPDesignOperationOutputData)sender;
            EngineLogReceived?.SafeInvoke(sender, new OperationLogDataEventArgs(espDesignOperationOutputData.Operation.OperationID, e.Data));
        }

        public void OnCaseFinished(object sender, CaseFinishedEventArgs e)
        {
            // Only the failed status, stored as -1, adds text. A failed case 3 gives "3 / Case
            // Failed / " followed by the engine's case error.
            string sCaseError = (e.CaseStatus == (int)CaseStatus.caseFailed) ? "Case Failed" : string.Empty;
            // Background-job cases only check that a subscribed actor exists, throwing
            // InvalidOperationException if none does, and never raise progress.
            if (e.Context.Contains(ESPDesignOperationLogicBase.sOperationProgressMessageForPIPESIMBackendJob))
            {
                var subscriptionToken = PeekCallbackPerESPDesignOperation((ESPDesignOperation)e.Operation);

                ThrowIf<InvalidOperationException>(() => subscriptionToken != null, Resources.NoValidCallbackSubscriptionFound);

                return;
            }

            // Drops case callbacks that arrive after OnOperationFinished has marked the operation
            // finished.
            if (espDesignOperationRunStatus.ContainsKey(e.Operation) &&
                espDesignOperationRunStatus[e.Operation] == EspRunStatus.Finished)
            {
                return;
            }

            OperationProgress?.SafeInvoke(sender, new OperationProgressEventArgs(e.Operation.OperationID, e.CaseId,
                e.CumulativeExecuteTime, $"{e.CaseId} / {sCaseError} / {e.CaseError}", e.CumulativeResult));

        }

        public void OnOperationFinished(object sender, OperationFinishedEventArgs e)
        {
            // Metrics are logged first, so background-job results and missing results are logged
            // too.
            OperationServiceAppMetrics.LogOperationFinished(this.metricsTracerTask);
            var espDesignOperationOutputData = (ESPDesignOperationOutputData)sender;
            var taskExeResult = espDesignOperationOutputData.Results;

            if (taskExeResult != null)
            {
                // A null Results skips this check and takes the normal finishing path.
                var isBackgroundJob = taskExeResult.ConfigurationReference.Contains(ESPDesignOperationLogicBase.sOperationProgressMessageForPIPESIMBackendJob);

                if (isBackgroundJob)
                {
                    var subscriptionToken = PeekCallbackPerESPDesignOperation((ESPDesignOperation)e.AssociatedOperation);

                    ThrowIf<InvalidOperationException>(() => subscriptionToken != null, Resources.NoValidCallbackSubscriptionFound);

                    return;
                }
            }

            OperationStatus operationStatus;
            if (e.Success)
            {
                // Success reports code 0 with an empty message and marks the results converged.
                // Failure reports -1 with the engine's error and marks them unconverged.
                operationStatus = new OperationStatus(true, 0, string.Empty, espDesignOperationOutputData.Results, e.AssociatedOperation);
                TaskExecution.ChangeTaskExecutionStatus(espDesignOperationOutputData.Results, ResultStatus.statusConverged);
            }
            else
            {
                operationStatus = new OperationStatus(false, -1,
                    e.Error, espDesignOperationOutputData.Results, e.AssociatedOperation);
                TaskExecution.ChangeTaskExecutionStatus(espDesignOperationOutputData.Results, ResultStatus.statusUnconverged);
            }
            // Set before the event is raised, so any case callback arriving from here on is
            // ignored by OnCaseFinished.
            espDesignOperationRunStatus[e.AssociatedOperation] = EspRunStatus.Finished;
            OperationFinished?.SafeInvoke(sender, new OperationStatusEventArgs(operationStatus));
        }

        /// <summary>
        /// Throws when the predicate returns false, so each lambda states the condition that must
        /// hold. Activator.CreateInstance needs T to have a constructor taking one string; the
        /// new() constraint only guarantees a parameterless one.
        /// </summary>
        private static void ThrowIf<T>(Func<bool> predicate, string message)
            where T : Exception, new ()
        {
            if (!predicate())
            {
                throw (T)Activator.CreateInstance(typeof(T), message);
            }
        }

        private void RemoveFromDictionary(ESPDesignOperation espDesignOperation) => RemoveCallbackPerESPDesignOperation(espDesignOperation);

        /// <summary>
        /// TryRemove ignores a missing key, so removing the same operation twice does nothing the
        /// second time.
        /// </summary>
        private void RemoveCallbackPerESPDesignOperation(ESPDesignOperation espDesignOperation) => _ = _callbackPerESPDesignOperation.TryRemove(espDesignOperation, out var _);

        private ESPDesignOperationRunAsyncActor PeekCallbackPerESPDesignOperation(ESPDesignOperation espDesignOperation)
        {
            _ = _callbackPerESPDesignOperation.TryGetValue(espDesignOperation, out ESPDesignOperationRunAsyncActor subscriptionToken);
            return subscriptionToken;
        }

        public event EventHandler<OperationStatusEventArgs> OperationFinished;
        public event EventHandler<OperationProgressEventArgs> OperationProgress;
        public event EventHandler<OperationLogDataEventArgs> EngineLogReceived;
        public event EventHandler<OperationMessagesEventArgs> OperationMessageReceived;

        /// <summary>
        /// Raises with this service as sender, using a plain Invoke rather than SafeInvoke.
        /// </summary>
        protected void OnEngineMessageReceived(OperationMessagesEventArgs e)
        {
            OperationMessageReceived?.Invoke(this, e);
        }

        public Task RunAsync(RunOperationParameters parameters)
        {
            // Set before the subscription check, so a missing actor still leaves a Running entry.
            // Rerunning an operation also resets its Finished state, so its case progress is
            // reported again.
            espDesignOperationRunStatus[parameters.Operation] = EspRunStatus.Running;
            var espDesignOperation = ((ESPDesignOperation)parameters.Operation);
            var espDesignOperationRunAsyncActor = PeekCallbackPerESPDesignOperation(espDesignOperation);

            ThrowIf<InvalidOperationException>(() => espDesignOperationRunAsyncActor != null, Resources.NoValidCallbackSubscriptionFound);

            metricsTracerTask = OperationServiceAppMetrics.LogOperationStarted(espDesignOperation);

            var cancellableTask = espDesignOperationRunAsyncActor.RunESPDesignOperationsWithESPAsync(
                espDesignOperation,
                parameters.EngineSettings,
                parameters.OperationId);

            // The actor is given the running task it started, and the caller gets only the inner
            // Task.
            espDesignOperationRunAsyncActor.SubscribeRunningOperation(cancellableTask);

            return cancellableTask.Task;
        }

        public void RunAsync(IOperationExtension operation, EngineSettings engineSettings, RerunCallback callback)
        {
            //nothing should happen here for resetting the entire execution together with their tasks
        }

        public bool Stop(IOperationExtension operation)
        {
            var currentOperation = (ESPDesignOperation)operation;
            var espDesignOperationRunAsyncActor = PeekCallbackPerESPDesignOperation(currentOperation);
            // An operation with no subscribed actor is not cancelled, yet the method still reports
            // true.
            espDesignOperationRunAsyncActor?.Cancel();

            return true;
        }

        public void Restart(IOperationExtension operation, EngineSettings engineSettings)
        {
            //nothing should happen here for resetting the entire execution together with their tasks
        }

        public void Close()
        {
            // Keys returns a snapshot. TryRemove guards against entries that were removed
            // concurrently, so this loop disposes each actor it removes only once.
            foreach (var espDesignOperation in _callbackPerESPDesignOperation.Keys)
            {
                if (_callbackPerESPDesignOperation.TryRemove(espDesignOperation, out var espDesignOperationRunAsyncActor))
                {
                    espDesignOperationRunAsyncActor?.Dispose();
                }
            }
        }
        void IDisposable.Dispose() => Close();
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>The engine's status of a finished case: a failed case carries -1, the status the
    /// results readers skip.</summary>
    internal enum CaseStatus
    {
        caseFailed = -1
    }
}
