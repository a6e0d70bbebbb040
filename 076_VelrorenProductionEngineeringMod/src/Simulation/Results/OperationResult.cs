/*
 * Loads simulation results for one task execution and hands them to a fixed pool of result
 * streams. Those streams then turn the results into batched notifications. When the object is
 * built, a background task runs the initial query, and a results-changed subscription feeds later
 * updates through the same ProcessResults path. Profile results go to the abstract ProcessProfile,
 * and output files are queued on the streams. Notifications are held back while any
 * SuspendNotifications token is outstanding. When the last token is released, each active stream
 * prepares its actions, and a single sender task runs them. Releasing the last active stream
 * disposes the pool and this object.
 */
using System.Collections.Concurrent;
using Velroren.Production.Engineering.Model.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// A subclass supplies the stream type T plus the profile and variable handling. The base class
    /// owns the query, stream pooling and notification batching.
    /// </summary>
    public abstract class OperationResult<T> : IFileResultSource where T : OperationResultStream, new()
    {
        /// <summary>
        /// These shared criteria filter by result type only. They are reused on every query, so no
        /// per-call objects are built for the unfiltered cases.
        /// </summary>
        private static readonly ResultAccessor.QueryCriteria NodeResultCriteria = new ResultAccessor.QueryCriteria
        { ResultType = new QueryConstraint<string>(ResultTypeConstants.NodeResultType) };
        private static readonly ResultAccessor.QueryCriteria ProfileResultCriteria = new ResultAccessor.QueryCriteria
        { ResultType = new QueryConstraint<string>(ResultTypeConstants.ProfileResultType) };
        private static readonly ResultAccessor.QueryCriteria OutputFileResultCriteria = new ResultAccessor.QueryCriteria
        { ResultType = new QueryConstraint<string>(ResultTypeConstants.OutputFileResultType) };
        private static readonly TabularDataItemAccessor.QueryCriteria EmptyTabularCriteria = new TabularDataItemAccessor.QueryCriteria();
        private static readonly ArrayDimensionAccessor.QueryCriteria EmtpyVectorCriteria = new ArrayDimensionAccessor.QueryCriteria();
        protected static readonly UnstructureDataItemAccessor.QueryCriteria EmptyUnstructredCriteria = new UnstructureDataItemAccessor.QueryCriteria();

        protected readonly TaskExecution task;
        private readonly IResultService resultService;
        protected readonly System.Threading.Tasks.Task initializationTask;
        private readonly ISubscription resultsChangedSubscription;
        private readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Maps each stream handed out by GetStream to its disposal subscription, so that
        /// ReleaseStream can unsubscribe it. All access goes through streamLock.
        /// </summary>
        private readonly Dictionary<OperationResultStream, ISubscription> activeStreams = new Dictionary<OperationResultStream, ISubscription>();
        private readonly object streamLock = new object();
        /// <summary>
        /// Filled once in the constructor with maxStreams new instances. A stream is not put back
        /// here when it is released.
        /// </summary>
        private readonly Queue<OperationResultStream> streamPool;

        private readonly object notificationLock = new object();
        private readonly ConcurrentQueue<Action> notificationQueue = new ConcurrentQueue<Action>();
        private readonly IOutputVariableCatalogService outputVariableCatalogService;
        /// <summary>
        /// The sender task is started only when notifyCount moves from 0 to 1, so at most one
        /// sender drains notificationQueue at a time.
        /// </summary>
        private System.Threading.Tasks.Task sendNotificationsTask;
        private int notifyCount;

        /// <summary>
        /// suspendCount counts open suspension scopes, prepareCount counts a resume in progress,
        /// and queryCount counts outstanding profile queries. IsLoading reads all of them.
        /// </summary>
        private int suspendCount;
        private int prepareCount;
        private int queryCount;
        private bool _tokenIsDisposed;

        protected OperationResult(TaskExecution task, IResultService resultService, IOutputVariableCatalogService outputVariableCatalogService, int maxStreams)
        {
            this.task = task;
            this.resultService = resultService;
            this.outputVariableCatalogService = outputVariableCatalogService;

            this.streamPool = new Queue<OperationResultStream>(Enumerable.Range(0, maxStreams).Select(x => new T()));

            // SuspendNotifications runs inside the task, so notifications stay suspended until
            // InitializeTaskMain finishes the initial results and disposes the token.
            this.initializationTask = System.Threading.Tasks.Task.Factory.StartNew(() => InitializeTaskMain(this.cancellationTokenSource.Token, this.SuspendNotifications()), cancellationTokenSource.Token);
            this.resultsChangedSubscription = new ResultsChangedSubscription(resultService, ResultsService_ResultsChanged, false);
        }

        public bool IsLoading
        {
            // This stays true while initialization runs, while any notification scope or send is
            // active, or while a BeginUpdateProfiles query is still outstanding.
            get { return (!this.initializationTask.IsCompleted) || (this.suspendCount > 0) || (this.prepareCount > 0) || (this.notifyCount > 0) || (this.queryCount > 0); }
        }

        public bool IsInitializing
        {
            get { return !this.initializationTask.IsCompleted; }
        }

        public bool WaitForInitialization()
        {
            try
            {
                this.initializationTask.Wait();
                return true;
            }
            catch (AggregateException x)
            {
                // Handle swallows cancellation only. Any other fault of the initialization task is
                // rethrown as a new AggregateException.
                x.Handle(e => e is System.Threading.Tasks.TaskCanceledException);
                return false;
            }
        }

        public bool WaitForInitialization(TimeSpan timeout)
        {
            try
            {
                // Returns false when the timeout passes before initialization completes, as well
                // as on cancellation.
                return this.initializationTask.Wait(timeout);
            }
            catch (AggregateException x)
            {
                x.Handle(e => e is System.Threading.Tasks.TaskCanceledException);
                return false;
            }
        }

        protected static string ComputeVariableKey(ScalarDataItem scalarDataItem)
        {
            // The dictionary key is preferred when present. For example, Name "Pout" with
            // DictionaryKey "" gives "Pout", while DictionaryKey "PRES" gives "PRES".
            return string.IsNullOrWhiteSpace(scalarDataItem.DictionaryKey) ? scalarDataItem.Name : scalarDataItem.DictionaryKey;
        }

        protected static string ComputeVariableKey(ArrayDimension arrayDimension)
        {
            return string.IsNullOrWhiteSpace(arrayDimension.DictionaryKey) ? arrayDimension.Name : arrayDimension.DictionaryKey;
        }

        private IEnumerable<OperationResultStream> GetActiveStreams()
        {
            lock (this.streamLock)
            {
                // Returns a copy made under the lock, so callers can enumerate it while streams
                // are added or released.
                return this.activeStreams.Select(x => x.Key).ToList();
            }
        }

        protected IEnumerable<T> GetStreams()
        {
            lock (this.streamLock)
            {
                // Includes both unused pooled streams and handed-out streams, so broadcasts reach
                // every stream instance.
                return this.streamPool.Concat(this.activeStreams.Select(x => x.Key)).Cast<T>().ToList();
            }
        }

        public IDisposable GetStream(out T resultStream)
        {
            resultStream = default(T);

            // Suspending here holds back notifications until the new stream is registered, and the
            // dispose of the suspension may then send any pending batch.
            using (SuspendNotifications())
            {
                if (this.streamPool.Count == 0)
                {
                    // The caller gets an exception once all maxStreams streams have been handed
                    // out.
                    throw new InvalidOperationException();
                }

                lock (this.streamLock)
                {
                    resultStream = (T)this.streamPool.Dequeue();
                    var token = resultStream.DisposeToken();
                    // Disposing the returned token on the stream raises the disposal event, and
                    // that event runs ReleaseStream. The caller's dispose is the only way a stream
                    // is given back.
                    var subscription = new OperationResultStream.DisposedSubscription(resultStream, (s, e) => ReleaseStream(e.Stream), false);
                    this.activeStreams.Add(resultStream, subscription);
                    return token;
                }
            }
        }

        private void ReleaseStream(OperationResultStream stream)
        {
            var isCompleted = false;
            lock (this.streamLock)
            {
                ISubscription subscription;
                if (this.activeStreams.TryGetValue(stream, out subscription))
                {
                    subscription.Dispose();
                    this.activeStreams.Remove(stream);
                }

                // When no stream is still handed out, the remaining pooled streams are disposed
                // and the pool is emptied. The whole object is then torn down.
                if (this.activeStreams.Count == 0)
                {
                    var streams = this.streamPool.ToList();
                    this.streamPool.Clear();
                    streams.ForEach(x => x.Dispose());
                    isCompleted = true;
                }
            }

            // Dispose runs outside streamLock because it waits on the initialization task, which
            // may itself need the lock.
            if (isCompleted)
            {
                this.Dispose();
            }
        }

        public void Dispose()
        {
            try
            {
                this.resultsChangedSubscription.Dispose();
                // The flag ensures the token source is cancelled and disposed only once, even if
                // Dispose is called again.
                if (!_tokenIsDisposed)
                {
                    this.cancellationTokenSource.Cancel();
                    this.cancellationTokenSource.Dispose();
                    _tokenIsDisposed = true;
                }

                try
                {
                    // Waits up to 5000 ms for the cancelled initialization to stop. A
                    // non-cancellation fault rethrown by Handle is caught by the outer handler and
                    // written to the console, so Dispose does not throw it.
                    this.initializationTask.Wait(5000);
                }
                catch (AggregateException x)
                {
                    x.Handle(e => e is System.Threading.Tasks.TaskCanceledException);
                }
            }
            catch (AggregateException e)
            {
                Console.WriteLine(e.Message);
            }

        }

        /// <summary>
        /// Called after every batch of notifications is prepared. It lets a subclass reset its
        /// per-batch state.
        /// </summary>
        protected virtual void ClearQueues()
        {
        }

        protected abstract ResultProfile ProcessProfile(string profileKey, string profileName, ProfileTopology profileTopology, bool isUpdating);

        protected virtual IEnumerable<Result> GetResults(CancellationToken cancellationToken)
        {
            // By default, the initial load reads output-file results with all their unstructured
            // items.
            return QueryResults(OutputFileResultCriteria, EmptyUnstructredCriteria, cancellationToken);
        }

        protected virtual IEnumerable<DataItem> GetResultItems(Result result)
        {
            if (IsProfileResult(result))
            {
                return result.GetTabularItems(EmptyTabularCriteria, EmtpyVectorCriteria);
            }
            else if (IsOutputFileResult(result))
            {
                return result.GetBinaryItems(EmptyUnstructredCriteria);
            }

            // Other result types yield null. ProcessResultItems uses the items only for output
            // files, so null is not enumerated.
            return null;
        }

        private static bool IsProfileResult(Result result)
        {
            return string.Equals(result.ResultType, ResultTypeConstants.ProfileResultType, StringComparison.InvariantCulture);
        }

        private static bool IsOutputFileResult(Result result)
        {
            return string.Equals(result.ResultType, ResultTypeConstants.OutputFileResultType, StringComparison.InvariantCulture);
        }

        protected virtual void ProcessResultItems(Result result, IEnumerable<DataItem> resultItems, CancellationToken cancellationToken, bool isUpdating)
        {
            if (IsProfileResult(result))
            {
                // Profile results reload their own tabular items, so the resultItems passed in are
                // not used here.
                this.ProcessProfileResult(result, cancellationToken, isUpdating);
            }
            else if (IsOutputFileResult(result))
            {
                foreach (var binaryItem in resultItems.OfType<BinaryDataItem>())
                {
                    this.ProcessOutputFileResultItem(binaryItem);
                }
            }
        }

        /// <summary>
        /// Process an OuptFile result before the result stream is converted to the old OuptFile objects.
        /// </summary>
        protected virtual void ProcessOutputFileResultItem(BinaryDataItem dataItem)
        {
            // A matching file gets a new ResultFile for each stream, pooled or active. Names that
            // match none of the three checks are ignored.
            if (string.Equals(dataItem.Name, OutputFileTypeConstants.BrPressBalInFile, StringComparison.InvariantCulture))
            {
                foreach (var stream in this.GetStreams())
                {
                    var operationResultStream = (OperationResultStream)stream;
                    operationResultStream.AddToOutputFilesAddedQueue(new ResultFile(dataItem));
                }
            }
            else if (string.Equals(dataItem.Name, OutputFileTypeConstants.SetupInFile, StringComparison.InvariantCulture))
            {
                foreach (var stream in this.GetStreams())
                {
                    var operationResultStream = (OperationResultStream)stream;
                    operationResultStream.AddToOutputFilesAddedQueue(new ResultFile(dataItem));
                }
            }
            else if (IsAuxilaryOutputFile(dataItem.Name))
            {
                foreach (var stream in this.GetStreams())
                {
                    var operationResultStream = (OperationResultStream)stream;
                    operationResultStream.AddToOutputFilesAddedQueue(new ResultFile(dataItem));
                }
            }
        }

        private bool IsAuxilaryOutputFile(string name)
        {
            // Setup files also match here, but the earlier branch already takes them, so the
            // outcome is the same.
            return name.Equals(OutputFileTypeConstants.FlbrInFile, StringComparison.InvariantCulture)
                || name.Equals(OutputFileTypeConstants.InjgInFile, StringComparison.InvariantCulture)
                || name.Equals(OutputFileTypeConstants.ProdInFile, StringComparison.InvariantCulture)
                || name.Equals(OutputFileTypeConstants.SetupInFile, StringComparison.InvariantCulture);
        }

        protected ResultVariableInfo OnVariableDiscovered(string variableKey, ScalarDataItem dataItem, Action<T, string, ResultVariableInfo> enqueueHandler)
        {
            return OnVariableDiscovered(variableKey, dataItem.Name, dataItem.ItemValueMeasurement, enqueueHandler);
        }

        protected ResultVariableInfo OnVariableDiscovered(string variableKey, ArrayDimension dataItem, Action<T, string, ResultVariableInfo> enqueueHandler)
        {
            return OnVariableDiscovered(variableKey, dataItem.Name, dataItem.Measurement, enqueueHandler);
        }

        protected void Flush()
        {
            lock (this.notificationLock)
            {
                // A count of exactly 1 means the caller's own suspension scope is the only one
                // open. The pending batch can then be sent now rather than when that scope closes.
                if (this.suspendCount == 1)
                {
                    this.PrepareAndSendNotifications();
                }
            }
        }

        protected void BeginUpdateProfiles(IEnumerable<ResultProfile> resultProfiles, bool ignoreTop = false)
        {
            ResultAccessor.QueryCriteria resultCriteria;
            UnstructureDataItemAccessor.QueryCriteria scalarCriteria;
            // With profiles given, the profile query is limited to their keys by name and the node
            // query by description. Top caps the profile results at one per key unless ignoreTop
            // is set. A null argument queries all profiles and all node scalars.
            if (resultProfiles != null)
            {
                var keys = resultProfiles.Select(profile => profile.Key).ToArray();
                resultCriteria = new ResultAccessor.QueryCriteria
                {
                    ResultType = new QueryConstraint<string>(ResultTypeConstants.ProfileResultType),
                    Name = new QueryConstraint<string>(keys)
                };
                if (!ignoreTop) resultCriteria.Top = keys.Length;
                scalarCriteria = new UnstructureDataItemAccessor.QueryCriteria
                {
                    Description = new QueryConstraint<string>(keys)
                };
            }
            else
            {
                resultCriteria = ProfileResultCriteria;
                scalarCriteria = EmptyUnstructredCriteria;
            }
            var tabularCriteria = new TabularDataItemAccessor.QueryCriteria
            {
                Top = 1
            };
            // The count rises by two before either query starts. GetProfileComplete lowers it once
            // per query, so IsLoading stays true until both callbacks have run.
            Interlocked.Add(ref this.queryCount, 2);
            this.resultService.BeginQuery(this.task, resultCriteria, null, tabularCriteria, EmtpyVectorCriteria, this.GetProfileComplete, null, null);
            this.resultService.BeginQuery(this.task, NodeResultCriteria, scalarCriteria, null, null, this.GetProfileComplete, null, null);
        }

        protected IEnumerable<Result> QueryResults(ResultAccessor.QueryCriteria resultCriteria, UnstructureDataItemAccessor.QueryCriteria scalarCriteria, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return Enumerable.Empty<Result>();
            }

            var queryRequest = this.resultService.BeginQuery(this.task, resultCriteria, scalarCriteria, null, null, null, null, null);
            // The blocking EndQuery runs on a separate task so that the wait below can be
            // abandoned when the token is cancelled.
            var queryTask = System.Threading.Tasks.Task.Factory.StartNew(() => this.resultService.EndQuery(queryRequest), cancellationToken);

            try
            {
                queryTask.Wait(cancellationToken);
                return queryTask.Result;
            }
            catch (AggregateException x)
            {
                // The query is abandoned on every failure path. Handle then rethrows any fault
                // that is not a cancellation, and cancellations fall through to return an empty
                // result.
                this.resultService.AbandonQuery(queryRequest);
                x.Handle(e => e is System.Threading.Tasks.TaskCanceledException);
            }
            catch (System.Threading.Tasks.TaskCanceledException)
            {
                this.resultService.AbandonQuery(queryRequest);
            }
            catch (OperationCanceledException)
            {
                this.resultService.AbandonQuery(queryRequest);
            }
            return Enumerable.Empty<Result>();
        }

        private void GetProfileComplete(IAsyncResult asyncResult)
        {
            try
            {
                // Results that come back after every stream has been released are dropped, but the
                // count is still lowered in finally.
                if (this.activeStreams.Count > 0)
                {
                    this.ProcessResults(this.resultService.EndQuery(asyncResult), this.cancellationTokenSource.Token, true);
                }
            }
            finally
            {
                Interlocked.Decrement(ref this.queryCount);
            }
        }

        private void ResultsService_ResultsChanged(object sender, ResultsChangedEventArgs e)
        {
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // Processing runs on a separate task so the event raiser is not blocked. Only
                // items whose result belongs to this object's task execution are used.
                this.ProcessResults(e.ResultItemsCreated.Concat(e.ResultItemsAdded).Where(x => x.Result.TaskExecution == this.task), this.cancellationTokenSource.Token);
            });
        }

        private void InitializeTaskMain(CancellationToken cancellationToken, IDisposable suspendNotifications)
        {
            try
            {
                this.ProcessResults(this.GetResults(cancellationToken), cancellationToken, false);
            }
            finally
            {
                // Releasing the suspension taken at task start sends the first batch of
                // notifications, even if loading failed or was cancelled.
                suspendNotifications.Dispose();
            }
        }

        private void ProcessResults(IEnumerable<Result> results, CancellationToken cancellationToken, bool isUpdating)
        {
            // The suspension batches all notifications from this set of results into one send when
            // the scope closes.
            using (this.SuspendNotifications())
            {
                foreach (var result in results)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    this.ProcessResultItems(result, this.GetResultItems(result), cancellationToken, isUpdating);
                }
            }
        }

        private void ProcessResults(IEnumerable<DataItem> resultItems, CancellationToken cancellationToken)
        {
            using (this.SuspendNotifications())
            {
                // Changed items are grouped by their owning Result, so each result is processed
                // once with only its new items.
                foreach (var result in resultItems.GroupBy(x => x.Result))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    this.ProcessResultItems(result.Key, result, cancellationToken, true);
                }
            }
        }

        private void ProcessProfileResult(Result result, CancellationToken cancellationToken, bool isUpdating)
        {
            var profileTopology = ProfileTopology.FromResultDescription(result.Description);
            var (profileKey, systemPerformanceCase) = SystemPerformanceCaseHelper.GetProfileKeyFromResult(result);
            // The result's Name is passed as the first argument and the key from the helper as the
            // second.
            var profile = this.ProcessProfile(result.Name, profileKey, profileTopology, isUpdating);
            // A null profile from the subclass means this result is skipped.
            if (profile == null)
            {
                return;
            }

            // Link the profile to the SPO foreground case if it's not the foreground case already
            if (systemPerformanceCase != null)
            {
                profile.SetRelatedCase(systemPerformanceCase);
            }

            // All arrays of the profile are added within one load scope. Each array adds double
            // values when present, otherwise string values, and arrays with neither are skipped.
            using (profile.StartLoad())
            {
                var tabularItems = result.GetTabularItems(EmptyTabularCriteria, EmtpyVectorCriteria).ToList();
                var profileHasBranches = tabularItems.Any();
                foreach (var values in tabularItems)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    foreach (var dimension in values.ValueArrays)
                    {
                        if (dimension.DoubleValues != null)
                        {
                            profile.AddValue(this.ProcessProfileVariable(dimension), dimension.DoubleValues);
                        }
                        else if (dimension.StringValues != null)
                        {
                            profile.AddValue(this.ProcessProfileVariable(dimension), dimension.StringValues);
                        }
                    }
                }
            }
            // This runs after the load scope is closed, so subclasses see a fully loaded profile.
            SetReportObjectSupport(result, profile);
        }

        protected virtual void SetReportObjectSupport(Result result, ResultProfile profile)
        {
            // We don't want all classes to support ReportObjectSupport, put this in
            // the subclasses that want to support it.
        }

        protected abstract string ProcessProfileVariable(ArrayDimension arrayDimension);

        private ResultVariableInfo OnVariableDiscovered(string variableKey, string name, string unitMeasurement, Action<T, string, ResultVariableInfo> enqueueHandler)
        {
            // Known system variables use the predefined mapping. Otherwise names come from the
            // catalog service, and if the service is absent or does not know the key, the data
            // item's own name is used for both names.
            if (!ResultMapping.NodalAnalysisSystemVarMap.TryGetValue(variableKey, out
               ResultVariableInfo resVariableInfo))
            {
                string languageNeutralName;
                string englishName;
                if (this.outputVariableCatalogService == null || !this.outputVariableCatalogService.GetVariableName(variableKey, out languageNeutralName, out englishName))
                {
                    englishName = name;
                    languageNeutralName = name;
                }
                resVariableInfo = new ResultVariableInfo(name, string.Empty, englishName, languageNeutralName, unitMeasurement, false, variableKey);
            }

            // Each stream, pooled or active, gets the variable through the subclass's enqueue
            // handler. The same info object is also returned to the caller.
            foreach (var stream in this.GetStreams())
            {
                var operationResultStream = (T)stream;
                enqueueHandler(operationResultStream, variableKey, resVariableInfo);
            }
            return resVariableInfo;
        }

        private IDisposable SuspendNotifications()
        {
            lock (this.notificationLock)
            {
                Interlocked.Increment(ref this.suspendCount);
                // Disposing the returned token calls ResumeNotifications, so every suspend must be
                // matched by exactly one dispose.
                return new DisposableToken(this.ResumeNotifications);
            }
        }

        private void ResumeNotifications()
        {
            lock (this.notificationLock)
            {
                try
                {
                    // prepareCount is raised around the check so that IsLoading stays true between
                    // the suspend count reaching zero and the batch being queued.
                    Interlocked.Increment(ref this.prepareCount);
                    if (Interlocked.Decrement(ref this.suspendCount) == 0)
                    {
                        this.PrepareAndSendNotifications();
                    }
                }
                finally
                {
                    Interlocked.Decrement(ref this.prepareCount);
                }
            }
        }

        private void PrepareAndSendNotifications()
        {
            // Only handed-out streams prepare notifications. Pooled streams keep their queued data
            // until they are given out.
            foreach (var action in this.GetActiveStreams().SelectMany(x => x.PrepareNotifications()))
            {
                this.notificationQueue.Enqueue(action);
            }

            this.ClearQueues();

            // Only the call that moves the counter from 0 to 1 starts a sender. Later calls just
            // add actions, which the running sender picks up.
            if (Interlocked.Increment(ref this.notifyCount) == 1 && !_tokenIsDisposed)
            {
                Interlocked.Exchange(ref this.sendNotificationsTask, System.Threading.Tasks.Task.Factory.StartNew(() => this.SendNotificationsTaskMain(this.cancellationTokenSource.Token)));
            }
        }

        private void SendNotificationsTaskMain(CancellationToken cancellationToken)
        {
            do
            {
                // notifyCount is reset to 1 before each drain. If a producer raises it during the
                // drain, the exchange below fails and the loop drains again.
                Interlocked.Exchange(ref this.notifyCount, 1);
                Action action;
                while (this.notificationQueue.TryDequeue(out action))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    action();
                }
            }
            while (Interlocked.CompareExchange(ref this.notifyCount, 0, 1) != 1);
        }

        /// <summary>
        /// Adapts the typed GetStream to the interface's base stream type, and returns the same
        /// disposal token.
        /// </summary>
        IDisposable IFileResultSource.GetStream(out OperationResultStream resultStream)
        {
            T tempResultStream;
            var d = this.GetStream(out tempResultStream);
            resultStream = tempResultStream;
            return d;
        }
    }
}
