/*
 * Turns simulation results into cases, nodes and profiles and announces each new one to every
 * output stream. GetResults yields system results, then profile results, flushing after each
 * group, then whatever the base class yields. ProcessResultItems routes each result: scalar items
 * of system results become case values, scalar items of node results become node values, and any
 * other result goes to the base class. Concurrent maps keyed by case id, node key, profile key and
 * variable key return the stored object for a key already seen. Before system items are read, the
 * flow-rate axis variable may be chosen from a GLR value.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class SingleBranchResult<T> : OperationResult<T> where T : SingleBranchResultStream, new()
    {
        protected const string CaseNumberTag = "Case #";
        protected const string OperationTypeTag = "ESPDesignOperationType #";
        /// <summary>
        /// Fixed at construction. Profiles and cases whose operation-type tag is neither None nor
        /// this value are rejected.
        /// </summary>
        protected readonly ESPSubOperationType SubOperationType;

        /// <summary>
        /// When true, ProcessSystemResultItems calls SetPrimaryAxisBasedOnRate before it reads any
        /// case.
        /// </summary>
        protected bool calculatePrimaryAxisVariable;
        /// <summary>
        /// Once true, SetPrimaryAxisBasedOnRate returns at once. It is set by the
        /// DefaultFlowRateVariable setter or by the first GLR item found.
        /// </summary>
        protected bool _defaultFlowRateVariableSet;
        protected IOutputVariable _defaultFlowRateVariable;

        /// <summary>
        /// ClearQueues empties only caseMap and profileMap. A node or variable seen before a clear
        /// is therefore returned from its map and not enqueued to the streams again.
        /// </summary>
        private readonly ConcurrentDictionary<int, ResultCase> caseMap = new ConcurrentDictionary<int, ResultCase>();
        private readonly ConcurrentDictionary<string, ResultVariableInfo> caseVariableMap = new ConcurrentDictionary<string, ResultVariableInfo>();
        /// <summary>
        /// Keyed by the item description and the involved entity id, as built by GetNodeKey.
        /// </summary>
        protected readonly ConcurrentDictionary<Tuple<string, string>, ResultNode> nodeMap = new ConcurrentDictionary<Tuple<string, string>, ResultNode>();
        private readonly ConcurrentDictionary<string, ResultVariableInfo> nodeVariableMap = new ConcurrentDictionary<string, ResultVariableInfo>();
        protected readonly ConcurrentDictionary<string, ResultProfile> profileMap = new ConcurrentDictionary<string, ResultProfile>();
        private readonly ConcurrentDictionary<string, ResultVariableInfo> profileVariableMap = new ConcurrentDictionary<string, ResultVariableInfo>();

        private static readonly ResultAccessor.QueryCriteria SystemResultCriteria
            = new ResultAccessor.QueryCriteria { ResultType = new QueryConstraint<string>(ResultType.System) };

        private static readonly ResultAccessor.QueryCriteria ProfileResultCritera
            = new ResultAccessor.QueryCriteria { ResultType = new QueryConstraint<string>(ResultType.Profile) };

        protected SingleBranchResult(
            TaskExecution task,
            IResultService resultService,
            IOutputVariableCatalogService outputVariableCatalogService,
            int maxStreams,
            ESPSubOperationType subOperationType = ESPSubOperationType.None)
            : base(task, resultService, outputVariableCatalogService, maxStreams)
        {
            this.SubOperationType = subOperationType;
        }

        protected override void ClearQueues()
        {
            base.ClearQueues();
            this.caseMap.Clear();
            this.profileMap.Clear();
        }

        /// <summary>
        /// The checks run in order and stop at the first match. A "3-SIMSPOT" comment also marks a
        /// spot-report profile, HasSpotReport sets only the report flag, and otherwise the involved
        /// entities are scanned. When nothing matches, both flags keep their current values.
        /// </summary>
        protected override void SetReportObjectSupport(Result result, ResultProfile profile)
        {
            if (result.Comments != null && result.Comments.Equals("3-SIMSPOT"))
            {
                profile.HasReportObjects = true;
                profile.IsSpotReportProfile = true;
            }
            else if (result.HasSpotReport)
            {
                profile.HasReportObjects = true;
            }
            else
            {
                foreach (var ie in result.InvolvedEntities)
                {
                    // Each involved entity is resolved against the task's data source. The scan
                    // stops at the first spot report, or at the first booster of either listed
                    // type.
                    var entity = ie.Resolve<NamedItem>(this.task.DataSource);
                    var mpBooster = entity as MultiphaseBooster;
                    var spotReport = entity as SpotReport;
                    if (spotReport != null)
                    {
                        profile.HasReportObjects = true;
                        break;
                    }
                    if (mpBooster == null)
                        continue;
                    if (mpBooster.BoosterType == BoosterType.melteToBooster ||
                        mpBooster.BoosterType == BoosterType.melteToWetGasCompressor)
                    {
                        profile.HasReportObjects = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This is a lazy iterator. Each Flush runs only when the consumer enumerates past that
        /// group, so a consumer that stops early skips the later flushes.
        /// </summary>
        protected override IEnumerable<Result> GetResults(CancellationToken cancellationToken)
        {
            foreach (
                Result result in
                this.QueryResults(SystemResultCriteria, EmptyUnstructredCriteria, cancellationToken))
                yield return result;
            this.Flush();

            foreach (Result profileResult in this.QueryResults(ProfileResultCritera, null, cancellationToken))
                yield return profileResult;
            this.Flush();

            foreach (Result result in base.GetResults(cancellationToken))
                yield return result;
        }

        /// <summary>
        /// System and node results are read as scalar items through the empty unstructured
        /// criteria. Other result types use the base class's item lookup.
        /// </summary>
        protected override IEnumerable<DataItem> GetResultItems(Result result)
        {
            if (IsSystemResult(result) || IsNodeResult(result))
            {
                return result.GetScalarItems(EmptyUnstructredCriteria);
            }
            return base.GetResultItems(result);
        }

        [SuppressMessage("ReSharper", "PossibleMultipleEnumeration")]
        private static bool IsSystemResult(Result result)
        {
            return string.Equals(result.ResultType, ResultType.System, System.StringComparison.InvariantCulture);
        }

        private static bool IsNodeResult(Result result)
        {
            return string.Equals(result.ResultType, ResultType.Node, System.StringComparison.InvariantCulture);
        }

        protected override void ProcessResultItems(Result result, IEnumerable<DataItem> resultItems,
            CancellationToken cancellationToken, bool isUpdating)
        {
            if (IsSystemResult(result))
            {
                // OfType drops any item that is not scalar. The lazy sequence that remains is
                // enumerated again by each loop that reads it.
                ProcessSystemResultItems(resultItems.OfType<ScalarDataItem>(), cancellationToken);
                return;
            }
            if (IsNodeResult(result))
            {
                ProcessNodeResultItems(result, resultItems.OfType<ScalarDataItem>(), cancellationToken);
                return;
            }

            base.ProcessResultItems(result, resultItems, cancellationToken, isUpdating);
        }

        /// <summary>
        /// The profile key is split on ';': part 0 is the name, part 1 is the numeric id and an
        /// optional part 2 holds tags. For example, "Well;3" gives the name "Well" and id 3. A key
        /// with fewer than two parts is ignored, and a non-numeric id makes int.Parse throw.
        /// </summary>
        protected override ResultProfile ProcessProfile(string profileKey, string profileName, ProfileTopology profileTopology, bool isUpdating)
        {
            var tags = profileKey.Split(new char[] { ';' });

            if (tags.Count() < 2)
                return null;

            if (tags.Count() > 2)
            {
                var resultTagCollection = ResultTagCollection.FromString(tags[2]);
                // A key without this tag reads as -1. Any value other than None or this instance's
                // sub-operation type rejects the profile.
                var operationType = (ESPSubOperationType)resultTagCollection.GetValueOrDefault<int>("ESPDesignOperationType #", -1);
                if (operationType != ESPSubOperationType.None && operationType != this.SubOperationType)
                {
                    return null;
                }
            }

            // The id is parsed inside the factory, so only for a key not yet in the map. For an
            // existing key, isUpdating has no effect and nothing is enqueued.
            return this.profileMap.GetOrAdd(profileKey, x => this.OnProfileDiscovered(x, int.Parse(tags[1]), tags[0], isUpdating));
        }

        /// <summary>
        /// Unlike the case and node variable helpers, this returns the computed key itself rather
        /// than the stored resource key.
        /// </summary>
        protected override string ProcessProfileVariable(ArrayDimension arrayDimension)
        {
            var key = ComputeVariableKey(arrayDimension);
            this.profileVariableMap.GetOrAdd(key,
                x => OnVariableDiscovered(x, arrayDimension, (i, j, k) => i.EnqueueProfileVariable(j, k)));
            return key;
        }

        /// <summary>
        /// Here every item counts as a case, with caseId -1 when the tag is absent.
        /// ProcessOtherSystemResult is reached only if an override returns false.
        /// </summary>
        protected virtual bool IsCase(ResultTagCollection tags, out int caseId)
        {
            caseId = tags.GetValueOrDefault<int>(CaseNumberTag, -1);
            return true;
        }

        /// <summary>
        /// Returns null and drops the item's value when the operation type is filtered out.
        /// Otherwise the item's value is added to the case for caseId.
        /// </summary>
        protected virtual ResultCase ProcessCase(int caseId, string caseName, ResultTagCollection tags, ScalarDataItem scalarDataItem)
        {
            var operationType = (ESPSubOperationType)tags.GetValueOrDefault<int>("ESPDesignOperationType #", -1);
            if (operationType != ESPSubOperationType.None && operationType != SubOperationType)
            {
                return null;
            }

            // The case name and the comment tag come from the first item seen for this id. Later
            // items only add values.
            var @case = this.caseMap.GetOrAdd(caseId, x => this.OnCaseDiscovered(caseId, caseName, scalarDataItem.Result.Comments));

            this.ProcessCaseValue(@case, this.ProcessCaseVariable(scalarDataItem), scalarDataItem);
            return @case;
        }

        protected virtual void ProcessCaseValue(ResultCase @case, string variableKey, ScalarDataItem scalarDataItem)
        {
            @case.AddScalarValue(variableKey, scalarDataItem);
        }

        protected virtual void ProcessOtherSystemResult(ResultTagCollection tags, ScalarDataItem scalarDataItem)
        {

        }

        /// <summary>
        /// Called only when a new profile is created. The null returned here leaves the profile
        /// without a tooltip.
        /// </summary>
        protected virtual string UpdateToolTip(string profileName)
        {
            return null;
        }

        /// <summary>
        /// When calculatePrimaryAxisVariable is set, resultItems is enumerated twice, so it must be
        /// a sequence that can be re-enumerated.
        /// </summary>
        private void ProcessSystemResultItems(IEnumerable<ScalarDataItem> resultItems, CancellationToken cancellationToken)
        {
            if (calculatePrimaryAxisVariable)
            {
                this.SetPrimaryAxisBasedOnRate(resultItems, cancellationToken);
            }
          
            foreach (var item in resultItems)
            {
                cancellationToken.ThrowIfCancellationRequested();

                var tags = ResultTagCollection.FromString(item.Description);
                int caseId;
                if (this.IsCase(tags, out caseId))
                {
                    this.ProcessCase(caseId, item.GetCaseName(), tags, item);
                    continue;
                }
                this.ProcessOtherSystemResult(tags, item);
            }
        }

        /// <summary>
        /// An item counts as GLR only when its computed variable key equals that of stocktank GOR
        /// at outlet.
        /// </summary>
        protected virtual bool IsGLRVariable(ScalarDataItem scalarDataItem)
        {
            var key = ComputeVariableKey(scalarDataItem);
            return key.Equals(OutputVariables.StocktankGORAtOutlet.VariableKey);
        }

        /// <summary>
        /// With nothing assigned, the getter falls back to gas flow rate at outlet. Assigning any
        /// value, even null, marks the default as set and disables detection.
        /// </summary>
        public virtual IOutputVariable DefaultFlowRateVariable
        {
            get { return _defaultFlowRateVariable ?? OutputVariables.GasFlowrateatOutlet; }
            set
            {
                _defaultFlowRateVariable = value;
                _defaultFlowRateVariableSet = true;
            }
        }
        /// <summary>
        /// The GLR value at drawdown pressure is used to detect if the rate axis is in GLR or STFL. 
        /// Ideally we want the primary axis variable to be the same as the executor in case user do not change the variable type of axis in tile property setting.
        ///
        /// If the GLR value is greater than the gassiness transtional value(which is 1781 defined by compWellfile), then, the flow rate type should be gas. 
        /// Otherwise, the flow rate type should be stock liquid, which is same as the original behavior.
        /// 
        /// </summary>
        protected virtual void SetPrimaryAxisBasedOnRate(IEnumerable<DataItem> resultItems,
             CancellationToken cancellationToken)
        {
            if (_defaultFlowRateVariableSet)
            {
                return;
            }
            // The loop does not stop at the first GLR item, so the last GLR value in the sequence
            // decides the variable.
            foreach (var item in resultItems)
            {
                cancellationToken.ThrowIfCancellationRequested();
                
                var scalarValueItem = item as ScalarDataItem;
                if (scalarValueItem != null && IsGLRVariable(scalarValueItem))
                {
                    _defaultFlowRateVariableSet = true;
                    // A NaN GLR selects gas. A value of exactly 1781 selects stock-tank liquid,
                    // while 1781.5 selects gas.
                    if(double.IsNaN(scalarValueItem.DoubleValue))
                    {
                        _defaultFlowRateVariable = OutputVariables.GasFlowrateatOutlet;
                    }
                    else if (scalarValueItem.DoubleValue <= 1781)
                    {
                        _defaultFlowRateVariable = OutputVariables.StocktankLiquidFlowrateatOutlet;
                    }
                    else
                    {
                        _defaultFlowRateVariable = OutputVariables.GasFlowrateatOutlet;
                    }
                }
            }
        }

        private void ProcessNodeResultItems(Result result, IEnumerable<ScalarDataItem> resultItems,
            CancellationToken cancellationToken)
        {
            // Single throws unless the node result has exactly one involved entity. All its items
            // are keyed to that entity.
            var ie = result.InvolvedEntities.Single();
            foreach (var item in resultItems)
            {
                cancellationToken.ThrowIfCancellationRequested();

                // The tuple's description and entity id become the node's profile key and node
                // key.
                var node = this.nodeMap.GetOrAdd(GetNodeKey(item, ie), x => this.OnNodeDiscovered(x.Item1, x.Item2));
                node.AddValue(this.ProcessNodeVariable(item), item);
            }
        }

        private static Tuple<string, string> GetNodeKey(ScalarDataItem scalarDataItem, InvolvedEntity entity)
        {
            return new Tuple<string, string>(scalarDataItem.Description, entity.EntityId);
        }

        /// <summary>
        /// The new case is enqueued to every stream before it is stored, so the streams receive it
        /// ahead of its values.
        /// </summary>
        protected virtual ResultCase OnCaseDiscovered(int caseId, string caseName, string caseTag)
        {
            var @case = new ResultCase(caseId, caseName, caseTag);
            foreach (var stream in this.GetStreams())
                stream.EnqueueCase(@case);
            return @case;
        }

        private ResultNode OnNodeDiscovered(string profileKey, string nodeKey)
        {
            var node = new ResultNode(profileKey, nodeKey, null);
            foreach (var stream in this.GetStreams())
                stream.EnqueueNode(node);
            return node;
        }

        /// <summary>
        /// Called only for a key not yet in profileMap. The isUpdating flag chooses between the
        /// updated and the added notification for every stream.
        /// </summary>
        private ResultProfile OnProfileDiscovered(string profileKey, int profileId, string profileName, bool isUpdating)
        {
            var toolTip = UpdateToolTip(profileName);
            var profile = new ResultProfile(profileKey, profileId, profileName, toolTip);
            foreach (var stream in this.GetStreams())
            {
                if (isUpdating)
                    stream.EnqueueProfileUpdated(profile);
                else
                    stream.EnqueueProfileAdded(profile);
            }

            return profile;
        }

        /// <summary>
        /// Returns the resource key of the stored variable info. A new variable key is enqueued to
        /// the streams as a case variable.
        /// </summary>
        private string ProcessCaseVariable(ScalarDataItem scalarDataItem)
        {
            var key = ComputeVariableKey(scalarDataItem);
            return this.caseVariableMap.GetOrAdd(key,
                x =>
                    OnVariableDiscovered(x, scalarDataItem, (i, j, k) => i.EnqueueCaseVariable(j, k))).VariableResourceKey;
        }

        /// <summary>
        /// Same as ProcessCaseVariable, but it keeps its own map and enqueues new variables as node
        /// variables.
        /// </summary>
        private string ProcessNodeVariable(ScalarDataItem scalarDataItem)
        {
            var key = ComputeVariableKey(scalarDataItem);
            return this.nodeVariableMap.GetOrAdd(key,
                x =>
                    OnVariableDiscovered(x, scalarDataItem, (i, j, k) => i.EnqueueNodeVariable(j, k))).VariableResourceKey;
        }
    }
}
