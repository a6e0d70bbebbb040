/*
 * Builds network simulation results and feeds them to output streams. GetResults reads scalar
 * results first, then unstructured ones, then the base class's results, calling Flush between the
 * passes. Scalar items are grouped into nodes keyed by description and entity id. Profiles are
 * cached by name, and each new node, profile or variable is queued on every open stream.
 * NetworkSimulationResultStream later swaps those queues for empty ones and raises one event per
 * non-empty queue. The concurrent maps on the result object are shared across calls, while each
 * stream's queues are guarded by queueLock.
 */
using System.Linq.Expressions;
using JetBrains.Annotations;
using Velroren.Production.Engineering.EngineService;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class NetworkSimulationResult : OperationResult<NetworkSimulationResultStream>, IProfileResultSource
    {
        /// <summary>
        /// Static, so profile ids are unique across every instance in the process; the first id
        /// handed out is 1.
        /// </summary>
        private static int _idMaster;
        /// <summary>
        /// Keyed by (item description, entity id), so each distinct pair maps to exactly one node.
        /// </summary>
        private readonly ConcurrentDictionary<Tuple<string, string>, ResultNode> _nodeMap = new ConcurrentDictionary<Tuple<string, string>, ResultNode>();
        private readonly ConcurrentDictionary<string, ResultVariableInfo> _nodeVariableMap = new ConcurrentDictionary<string, ResultVariableInfo>();
        /// <summary>
        /// Keyed by profile display name rather than profile key, so two profiles with the same
        /// name but different keys share one entry.
        /// </summary>
        protected readonly ConcurrentDictionary<string, ResultProfile> profileMap = new ConcurrentDictionary<string, ResultProfile>();
        private readonly ConcurrentDictionary<string, ResultVariableInfo> profileVariableMap = new ConcurrentDictionary<string, ResultVariableInfo>();

        public NetworkSimulationResult(TaskExecution task, IResultService resultService, IOutputVariableCatalogService outputVariableCatalogService, int maxStreams)
            : base(task, resultService, outputVariableCatalogService, maxStreams)
        {
        }

        bool IProfileResultSource.IsLoading { get { return IsLoading; } }

        DefaultProfilePlot IProfileResultSource.PlotType { get { return DefaultPlotType; } }

        public virtual bool IsYAxisInverted => false;

        /// <summary>
        /// Explicit interface members forward to the class's own members so profile consumers can
        /// work against IProfileResultSource only.
        /// </summary>
        void IProfileResultSource.BeginUpdateProfiles(IEnumerable<ResultProfile> profiles, bool clear)
        {
            BeginUpdateProfiles(profiles, clear);
        }

        /// <summary>
        /// The temporary is needed because an out parameter must match its declared type exactly;
        /// the concrete stream is assigned to the interface-typed out afterwards.
        /// </summary>
        IDisposable IProfileResultSource.GetStream(out IProfileResultStream stream)
        {
            NetworkSimulationResultStream temp;
            var result = GetStream(out temp);
            stream = temp;
            return result;
        }

        /// <summary>
        /// Subclasses override this and IsYAxisInverted to change how profile plots are drawn.
        /// </summary>
        protected virtual DefaultProfilePlot DefaultPlotType => DefaultProfilePlot.Default;

        /// <summary>
        /// Only profileMap is reset here; the node and variable maps keep their entries across a
        /// clear.
        /// </summary>
        protected override void ClearQueues()
        {
            base.ClearQueues();

            profileMap.Clear();
        }

        /// <summary>
        /// Checks run in priority order, and the first match returns. A placeholder comment marks a
        /// spot-report profile. Otherwise the result's own spot-report flag is checked, and after
        /// that the involved entities.
        /// </summary>
        protected override void SetReportObjectSupport(Result result, ResultProfile profile)
        {
            // This is the only branch that sets IsSpotReportProfile; the later checks set
            // HasReportObjects alone.
            if (result.Comments != null && result.Comments.Equals(PlaceHolder.KEY_CLEAR_REPORT_MOLES))
            {
                profile.HasReportObjects = true;
                profile.IsSpotReportProfile = true;
                return;
            }

            if (result.HasSpotReport)
            {
                profile.HasReportObjects = true;
                return;
            }

            // The profile gets report objects as soon as any one entity resolves to a SpotReport
            // or to a booster of either listed type. If no entity matches, the profile is left
            // unchanged.
            foreach (InvolvedEntity entity in result.InvolvedEntities)
            {
                // The same entity is resolved twice against task.DataSource, once per target type;
                // a failed 'as' cast gives null, so at most one of the two checks below can match.
                var booster = entity.Resolve<NamedItem>(task.DataSource) as MultiphaseBooster;
                var spotReport = entity.Resolve<NamedItem>(task.DataSource) as SpotReport;
                if (spotReport != null)
                {
                    profile.HasReportObjects = true;
                    return;
                }

                if (booster != null &&
                    (booster.BoosterType == BoosterType.melteToBooster || booster.BoosterType == BoosterType.melteToWetGasCompressor))
                {
                    profile.HasReportObjects = true;
                    return;
                }
            }
        }

        /// <summary>
        /// This is a lazy iterator, so each Flush runs only when the caller enumerates past the
        /// previous batch of results.
        /// </summary>
        protected override IEnumerable<Result> GetResults(CancellationToken cancellationToken)
        {
            foreach (var r in QueryResults(ScalarResultResultsCriteria, OperationResult<NetworkSimulationResultStream>.EmptyUnstructredCriteria, cancellationToken))
            {
                yield return r;
            }

            Flush();

            // The unstructured query passes null as its second criteria, whereas the scalar query
            // passes the shared empty unstructured criteria.
            foreach (var r in QueryResults(NonScalarResultResultsCriteria, null, cancellationToken))
            {
                yield return r;
            }

            Flush();

            foreach (var r in base.GetResults(cancellationToken))
            {
                yield return r;
            }
        }

        /// <summary>
        /// Scalar results read their items with the empty unstructured criteria; every other result
        /// type uses the base behaviour.
        /// </summary>
        protected override IEnumerable<DataItem> GetResultItems(Result result)
        {
            if (IsScalarResultResult(result))
            {
                var items = result.GetScalarItems(OperationResult<NetworkSimulationResultStream>.EmptyUnstructredCriteria);
                return items;
            }

            return base.GetResultItems(result);
        }

        /// <summary>
        /// The first call for a name creates the profile and announces it to the streams; later
        /// calls with the same name return the cached instance and enqueue nothing.
        /// </summary>
        protected override ResultProfile ProcessProfile(string profileKey, string profileName, ProfileTopology profileTopology, bool isUpdating)
        {
            if (profileMap.TryGetValue(profileName, out var profileResult))
            {
                return profileResult;
            }

            profileResult = CreateProfileResult(profileKey, profileName, profileTopology, isUpdating);
            profileMap[profileName] = profileResult;

            return profileResult;
        }

        /// <summary>
        /// A variable is announced to the streams only when its computed key first enters
        /// profileVariableMap. The key is returned either way, so callers always get a usable key.
        /// </summary>
        protected override string ProcessProfileVariable(ArrayDimension arrayDimension)
        {
            var variableKey = ComputeVariableKey(arrayDimension);
            profileVariableMap.GetOrAdd(variableKey, x => OnVariableDiscovered(x, arrayDimension, (i, j, k) => i.EnqueueProfileVariable(j, k)));

            return variableKey;
        }

        /// <summary>
        /// Scalar results skip the base processing and go into node aggregation; only their
        /// ScalarDataItem entries are kept, and other item types are dropped by OfType.
        /// </summary>
        protected override void ProcessResultItems(Result result, IEnumerable<DataItem> resultItems, CancellationToken cancellationToken, bool isUpdating)
        {
            if (IsScalarResultResult(result))
            {
                ProcessScalarResult(result, resultItems.OfType<ScalarDataItem>(), cancellationToken);
                return;
            }

            base.ProcessResultItems(result, resultItems, cancellationToken, isUpdating);
        }

        private static readonly ResultAccessor.QueryCriteria ScalarResultResultsCriteria = new ResultAccessor.QueryCriteria { ResultType = new QueryConstraint<string>(PlaceHolder.RESULT_TYPE_VALUE_SCALAR) };

        private static readonly ResultAccessor.QueryCriteria NonScalarResultResultsCriteria = new ResultAccessor.QueryCriteria { ResultType = new QueryConstraint<string>(PlaceHolder.RESULT_TYPE_VALUE_UNSTRUCTURED) };

        /// <summary>
        /// This is an ordinal-style comparison under the invariant culture and is case-sensitive,
        /// so a result type that differs only in case is not treated as scalar.
        /// </summary>
        private static bool IsScalarResultResult(Result result)
        {
            return string.Equals(result.ResultType, PlaceHolder.RESULT_TYPE_VALUE_SCALAR,
                StringComparison.InvariantCulture);
        }

        /// <summary>
        /// The isUpdating flag chooses between the added and the updated queues on each stream. A
        /// profile is never put into both queues by one call.
        /// </summary>
        private ResultProfile CreateProfileResult(string profileKey, string profileName, ProfileTopology profileTopology, bool isUpdating)
        {
            var profileId = Interlocked.Increment(ref _idMaster);

            // The profile is built with a null final argument, and the id comes from the shared
            // static counter.
            var profileResult = new ResultProfile(profileKey, profileId, profileName, profileTopology, null);

            foreach (var stream in GetStreams())
            {
                if (isUpdating)
                {
                    stream.EnqueueProfileUpdated(profileResult);
                }
                else
                {
                    stream.EnqueueProfileAdded(profileResult);
                }
            }

            return profileResult;
        }

        /// <summary>
        /// Single() throws unless the result has exactly one involved entity, so a scalar result
        /// with zero or several entities aborts this pass.
        /// </summary>
        private void ProcessScalarResult(Result result, IEnumerable<ScalarDataItem> dataItems, CancellationToken cancellationToken)
        {
            var entity = result.InvolvedEntities.Single();

            foreach (var item in dataItems)
            {
                // Cancellation is checked once per item, so a long item list can be stopped
                // between items.
                cancellationToken.ThrowIfCancellationRequested();

                var key = GetNodeKey(item, entity);
                // Items whose description is null, empty or whitespace get no key and are silently
                // skipped.
                if (key != null)
                {
                    // For an item described as "Inlet" on entity "E1", the key is ("Inlet", "E1").
                    // The first such item creates and enqueues the node, and later items with the
                    // same pair add values to that node.
                    var node = _nodeMap.GetOrAdd(key, t => CreateNode(t.Item1, t.Item2));
                    node.AddValue(GetVariableResourceKey(item), item);
                }
            }
        }

        /// <summary>
        /// Returns null when the description is blank, and the caller treats that as "no node".
        /// </summary>
        private static Tuple<string, string> GetNodeKey(ScalarDataItem dataItem, InvolvedEntity entity)
        {
            if (!string.IsNullOrWhiteSpace(dataItem.Description))
            {
                return new Tuple<string, string>(dataItem.Description, entity.EntityId);
            }

            return null;
        }

        /// <summary>
        /// The node is enqueued on every current stream at creation time; a stream opened later
        /// does not see this enqueue.
        /// </summary>
        private ResultNode CreateNode(string nodeName, string comments)
        {
            var node = new ResultNode(nodeName, comments, null);

            foreach (var outputStream in GetStreams())
            {
                outputStream.EnqueueNode(node);
            }

            return node;
        }

        /// <summary>
        /// Each distinct variable key is reported to the streams once, when it enters
        /// _nodeVariableMap; the stored entry's resource key is what the node value is filed under.
        /// </summary>
        private string GetVariableResourceKey(ScalarDataItem scalarDataItem)
        {
            return _nodeVariableMap.GetOrAdd(ComputeVariableKey(scalarDataItem), x => OnVariableDiscovered(x, scalarDataItem, (i, j, k) => i.EnqueueNodeVariable(j, k))).VariableResourceKey;
        }
    }

    /// <summary>
    /// Collects node, profile and variable changes between notification rounds and turns them into
    /// events. Each Enqueue method takes queueLock, and PrepareNotifications hands each queue off
    /// and replaces it with an empty one.
    /// </summary>
    public class NetworkSimulationResultStream : OperationResultStream, IProfileResultStream
    {
        /// <summary>
        /// A set, so enqueuing the same node instance several times before a round yields a single
        /// entry.
        /// </summary>
        private HashSet<ResultNode> _nodesUpdatedQueue = new HashSet<ResultNode>();
        private Dictionary<string, ResultVariableInfo> _nodeVariablesAddedQueue = new Dictionary<string, ResultVariableInfo>();
        private Dictionary<string, ResultProfile> _profilesAddedQueue = new Dictionary<string, ResultProfile>();
        private Dictionary<string, ResultProfile> _profilesUpdatedQueue = new Dictionary<string, ResultProfile>();
        private Dictionary<string, ResultVariableInfo> _profileVariablesAddedQueue = new Dictionary<string, ResultVariableInfo>();

        public event EventHandler<NodesAddedEventArgs> NodesUpdated;

        public event EventHandler<VariablesAddedEventArgs> NodeVariablesAdded;

        public event EventHandler<ProfilesAddedEventArgs> ProfilesAdded;

        public event EventHandler<ProfilesAddedEventArgs> ProfilesUpdated;

        public event EventHandler<VariablesAddedEventArgs> ProfileVariablesAdded;

        /// <summary>
        /// Disposal resets only the three profile queues and detaches only ProfilesAdded; the node
        /// queues and the other events are left as they are.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Interlocked.Exchange(ref _profilesAddedQueue, new Dictionary<string, ResultProfile>());
                Interlocked.Exchange(ref _profilesUpdatedQueue, new Dictionary<string, ResultProfile>());
                Interlocked.Exchange(ref _profileVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());

                ProfilesAdded = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Base notifications come first, then nodes, node variables, added profiles, updated
        /// profiles and profile variables, in that order. Each queue is taken only when enumeration
        /// reaches it. An empty queue yields no action, so a caller may receive none.
        /// </summary>
        public override IEnumerable<Action> PrepareNotifications()
        {
            foreach (var notificationAction in base.PrepareNotifications())
            {
                yield return notificationAction;
            }

            var nodesUpdatedQueueCapture = SwapQueue(ref _nodesUpdatedQueue, new HashSet<ResultNode>());
            if (nodesUpdatedQueueCapture.Count > 0)
            {
                // The lambda captures the taken queue rather than the field, so items enqueued
                // after the swap go to the next round.
                yield return () => OnNodesUpdated(new NodesAddedEventArgs(nodesUpdatedQueueCapture));
            }

            var nodeVariablesAddedQueueCapture = SwapQueue(ref _nodeVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());
            if (nodeVariablesAddedQueueCapture.Count > 0)
            {
                yield return () => OnNodeVariablesAdded(new VariablesAddedEventArgs(nodeVariablesAddedQueueCapture));
            }

            var profilesAddedQueueCapture = SwapQueue(ref _profilesAddedQueue, new Dictionary<string, ResultProfile>());
            if (profilesAddedQueueCapture.Count > 0)
            {
                yield return () => OnProfilesAdded(new ProfilesAddedEventArgs(profilesAddedQueueCapture));
            }

            var profilesUpdatedQueueCapture = SwapQueue(ref _profilesUpdatedQueue, new Dictionary<string, ResultProfile>());
            if (profilesUpdatedQueueCapture.Count > 0)
            {
                yield return () => OnProfilesUpdated(new ProfilesAddedEventArgs(profilesUpdatedQueueCapture));
            }

            var profileVariablesAddedQueueCapture = SwapQueue(ref _profileVariablesAddedQueue, new Dictionary<string, ResultVariableInfo>());
            if (profileVariablesAddedQueueCapture.Count > 0)
            {
                yield return () => OnProfileVariablesAdded(new VariablesAddedEventArgs(profileVariablesAddedQueueCapture));
            }
        }

        public void EnqueueNode(ResultNode node)
        {
            lock (queueLock) _nodesUpdatedQueue.Add(node);
        }

        public void EnqueueNodeVariable(string variableKey, ResultVariableInfo variable)
        {
            // Keyed by variable key; a second enqueue with the same key before the next round
            // replaces the first.
            lock (queueLock) _nodeVariablesAddedQueue[variableKey] = variable;
        }

        public void EnqueueProfileAdded(ResultProfile profileResult)
        {
            // Keyed by DisplayName, so a later profile with the same display name overwrites an
            // earlier one still waiting in the queue.
            lock (queueLock) _profilesAddedQueue[profileResult.DisplayName] = profileResult;
        }

        public void EnqueueProfileUpdated(ResultProfile profileResult)
        {
            lock (queueLock) _profilesUpdatedQueue[profileResult.DisplayName] = profileResult;
        }

        public void EnqueueProfileVariable(string variableKey, ResultVariableInfo variableInfo)
        {
            lock (queueLock) _profileVariablesAddedQueue[variableKey] = variableInfo;
        }

        /// <summary>
        /// Each On method forwards its event and arguments to the shared SendNotifications helper.
        /// </summary>
        private void OnNodesUpdated(NodesAddedEventArgs e)
        {
            SendNotifications(NodesUpdated, e);
        }

        private void OnNodeVariablesAdded(VariablesAddedEventArgs e)
        {
            SendNotifications(NodeVariablesAdded, e);
        }

        private void OnProfilesAdded(ProfilesAddedEventArgs e)
        {
            SendNotifications(ProfilesAdded, e);
        }

        private void OnProfilesUpdated(ProfilesAddedEventArgs e)
        {
            SendNotifications(ProfilesUpdated, e);
        }

        private void OnProfileVariablesAdded(VariablesAddedEventArgs e)
        {
            SendNotifications(ProfileVariablesAdded, e);
        }
    }
}
