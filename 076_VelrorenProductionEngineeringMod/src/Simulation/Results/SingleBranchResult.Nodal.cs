/*
 * Builds nodal analysis results from the simulation result store. Base single-branch results are
 * read first, then flowpath details and system parameters. Flowpath details items become cases
 * keyed by sequence count, and other system items become curves whose points are keyed by curve
 * point index. Each new curve, case or variable is queued on every stream from GetStreams, and the
 * streams announce them later as batched events. Before each batch is routed, the default flow
 * rate axis is chosen once, either from the trilinear gas settings or from gas-liquid ratio
 * values.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class NodalAnalysisResult : SingleBranchResult<NodalAnalysisResultStream>, IProfileResultSource
    {
        private const string CaseGroupPrefix = "CaseGroup #";
        private const string CaseGroupNameKey = "CaseGroupName";

        /// <summary>
        /// Returns (trilinear gas active, oil completion flag), reading only the first scalar item
        /// of each result. With no configuration result the answer is (false, false). If the
        /// configuration scalar is true but there is no parameters result, the answer is (true,
        /// false). If both scalars are true, the answer is (true, true).
        /// </summary>
        public static (bool, bool) IsGasCompletionInTrilinearMode(TaskExecution taskExecution, IResultService resultService)
        {
            var systemResults = resultService.GetResults(taskExecution);
            var systemConfigurationResult = systemResults.FirstOrDefault(r => r.ResultType == WeflEquipmentDataResultConstants.SystemConfigurationResultType);

            if (systemConfigurationResult == null)
            {
                return (false, false);
            }

            var trilinearGasActive = systemConfigurationResult.ResultItems.OfType<ScalarDataItem>().FirstOrDefault();

            // A missing item, a non-boolean item or a false value all count as inactive, so the
            // cast is reached only for boolean values.
            if (trilinearGasActive == null || !trilinearGasActive.IsBoolean || !(bool)trilinearGasActive.Value)
            {
                return (false, false);
            }

            var systemParametersResult = systemResults.FirstOrDefault(r => r.ResultType == WeflEquipmentDataResultConstants.SystemParametersResultType);

            if (systemParametersResult == null)
            {
                return (true, false);
            }

            var oilCompletionCore = systemParametersResult.ResultItems.OfType<ScalarDataItem>().FirstOrDefault();

            // The null-conditional comparison treats a missing item and a non-boolean item alike,
            // and both give (true, false).
            if (oilCompletionCore?.IsBoolean != true)
            {
                return (true, false);
            }

            return (true, (bool)oilCompletionCore.Value);
        }

        /// <summary>
        /// Static query criteria shared by all instances; GetResults uses them to pull flowpath
        /// details and system parameters by result type.
        /// </summary>
        [UsedImplicitly]
        private static readonly ResultAccessor.QueryCriteria FlowpathDetailsCriteria = new ResultAccessor.QueryCriteria
        {
            ResultType = new QueryConstraint<string>(FlowpathDetailsResultConstants.ResultType)
        };

        [UsedImplicitly]
        private static readonly ResultAccessor.QueryCriteria SystemParametersCriteria = new ResultAccessor.QueryCriteria
        {
            ResultType = new QueryConstraint<string>(WeflEquipmentDataResultConstants.SystemParametersResultType)
        };

        /// <summary>
        /// Until a value is assigned, the stocktank gas variable is reported as the default flow
        /// rate axis.
        /// </summary>
        public override IOutputVariable DefaultFlowRateVariable => _defaultFlowRateVariable ?? OutputVariables.StocktankGasatNApoint;

        /// <summary>
        /// The plot type is only stored for the IProfileResultSource.PlotType property; every other
        /// argument goes to the base class.
        /// </summary>
        public NodalAnalysisResult(TaskExecution task, IResultService resultService, IOutputVariableCatalogService outputVariableCatalogService, int maxStreams, DefaultProfilePlot plotType = DefaultProfilePlot.Default, ESPSubOperationType subOperationType = ESPSubOperationType.None)
            : base(task, resultService, outputVariableCatalogService, maxStreams, subOperationType)
        {
            _plotType = plotType;
        }

        #region Curves and Cases

        /// <summary>
        /// Curves and cases are keyed by sequence count, and the two variable maps are keyed by
        /// computed variable key. GetOrAdd on these concurrent maps yields a single stored entry
        /// per key.
        /// </summary>
        private readonly ConcurrentDictionary<int, ResultCurve> _curves = new ConcurrentDictionary<int, ResultCurve>();
        private readonly ConcurrentDictionary<string, ResultVariableInfo> _curveVariables = new ConcurrentDictionary<string, ResultVariableInfo>();
        private readonly ConcurrentDictionary<int, ResultCase> _cases = new ConcurrentDictionary<int, ResultCase>();
        private readonly ConcurrentDictionary<string, ResultVariableInfo> _caseVariables = new ConcurrentDictionary<string, ResultVariableInfo>();

        /// <summary>
        /// Only the curve map is reset here; cases and both variable maps keep their entries.
        /// </summary>
        protected override void ClearQueues()
        {
            base.ClearQueues();
            _curves.Clear();
        }

        /// <summary>
        /// The base call is made only to fill caseId, and its return value is dropped. An item
        /// counts as a case only when its SequenceCount tag equals 1, and a missing tag reads as
        /// -1, which gives false.
        /// </summary>
        protected override bool IsCase(ResultTagCollection tags, out int caseId)
        {
            base.IsCase(tags, out caseId);
            return tags.GetValueOrDefault(CommonResultConstants.SequenceCount, -1) == 1;
        }

        /// <summary>
        /// Lazy sequence that yields base results first, then flowpath details, then system
        /// parameters, each query getting the same cancellation token.
        /// </summary>
        protected override IEnumerable<Result> GetResults(CancellationToken cancellationToken)
        {
            foreach (var result in base.GetResults(cancellationToken))
            {
                yield return result;
            }

            foreach (var result in QueryResults(FlowpathDetailsCriteria, EmptyUnstructredCriteria, cancellationToken))
            {
                yield return result;
            }

            foreach (var result in QueryResults(SystemParametersCriteria, EmptyUnstructredCriteria, cancellationToken))
            {
                yield return result;
            }
        }

        /// <summary>
        /// Flowpath details results contribute only their scalar items; ProcessResultItems relies
        /// on this when it casts each item.
        /// </summary>
        protected override IEnumerable<DataItem> GetResultItems(Result result)
        {
            if (IsFlowpathDetailsResult(result))
            {
                return result.GetScalarItems(EmptyUnstructredCriteria);
            }

            return base.GetResultItems(result);
        }

        /// <summary>
        /// Every batch first gets a chance to fix the axis variable. Flowpath details items are
        /// then turned into cases, and all other results go to the base processing.
        /// </summary>
        protected override void ProcessResultItems(Result result, IEnumerable<DataItem> resultItems, CancellationToken cancellationToken, bool isUpdating)
        {
            // Needed for point curve
            SetPrimaryAxisBasedOnRate(resultItems, cancellationToken);

            if (IsFlowpathDetailsResult(result))
            {
                // The cast in foreach would throw for a non-scalar item; GetResultItems returns
                // only scalar items for these results.
                foreach (ScalarDataItem scalarDataItem in resultItems)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    // Case tags such as sequence count and case name are parsed from the item's
                    // Description text.
                    var tags = ResultTagCollection.FromString(scalarDataItem.Description);
                    ProcessCaseResult(tags, scalarDataItem);
                }
            }
            else
            {
                base.ProcessResultItems(result, resultItems, cancellationToken, isUpdating);
            }
        }

        /// <summary>
        /// An item matches when its computed key equals either the variable key or the name of the
        /// stocktank GLR variable.
        /// </summary>
        protected override bool IsGLRVariable(ScalarDataItem scalarDataItem)
        {
            // should be safe to only care about this variable working in local units
            // but in case of issues, could enable looking at both local and oilfield variables
            var variableKey = ComputeVariableKey(scalarDataItem);

            return (variableKey.Equals(OutputVariables.StocktankGLRAtNAPoint.VariableKey)
                    || (variableKey.Equals(OutputVariables.StocktankGLRAtNAPoint.Name)));
        }

        /// <summary>
        /// Runs until the flag is set and returns at once after that. In trilinear mode the oil
        /// completion flag picks the variable directly: true gives gas and false gives liquid.
        /// Otherwise the GLR items decide, with case items (SequenceCount 1) preferred over all GLR
        /// items. If any chosen value counts as yielding oil, the liquid variable is used, else the
        /// gas variable. For example, GLRs 500 and 3000 give liquid, and 2000 with NaN gives gas.
        /// </summary>
        protected override void SetPrimaryAxisBasedOnRate(IEnumerable<DataItem> resultItems, CancellationToken cancellationToken)
        {
            if (_defaultFlowRateVariableSet)
            {
                return;
            }

            // IResultService is resolved through ServiceDirectory on every call while the flag is
            // still unset.
            var result = IsGasCompletionInTrilinearMode(task, ServiceDirectory.GetService<IResultService>());

            if (result.Item1)
            {
                DefaultFlowRateVariable = result.Item2 ? OutputVariables.StocktankGasatNApoint : OutputVariables.StocktankLiquidatNApoint;
                return;
            }

            var derivedGasLiquidRatioVariables = resultItems.OfType<ScalarDataItem>().Where(IsGLRVariable).ToList();

            // Could not find variable in results
            if (!derivedGasLiquidRatioVariables.Any())
            {
                return;
            }

            var resultsWithXAxisValues = derivedGasLiquidRatioVariables.Where(IsCaseItem).ToList();

            if (resultsWithXAxisValues.Any())
            {
                DefaultFlowRateVariable = resultsWithXAxisValues.Any(IsGlrYieldingOilValue)
                                              ? OutputVariables.StocktankLiquidatNApoint
                                              : OutputVariables.StocktankGasatNApoint;
            }
            else
            {
                DefaultFlowRateVariable = derivedGasLiquidRatioVariables.Any(IsGlrYieldingOilValue)
                                              ? OutputVariables.StocktankLiquidatNApoint
                                              : OutputVariables.StocktankGasatNApoint;
            }
        }

        /// <summary>
        /// Reuses the overridden IsCase rule on the item's tags, so only SequenceCount 1 counts.
        /// </summary>
        private bool IsCaseItem(ScalarDataItem scalarDataItem)
        {
            return IsCase(ResultTagCollection.FromString(scalarDataItem.Description), out _);
        }

        private static bool IsFlowpathDetailsResult(Result result)
        {
            return string.Equals(result.ResultType, FlowpathDetailsResultConstants.ResultType, StringComparison.InvariantCulture);
        }

        /// <summary>
        /// Items are kept when their sub-operation tag is None or equals this result's
        /// SubOperationType. A missing tag reads as -1, is cast to the enum, and goes through the
        /// same test.
        /// </summary>
        protected override void ProcessOtherSystemResult(ResultTagCollection tags, ScalarDataItem scalarDataItem)
        {
            var subOperationType = (ESPSubOperationType)tags.GetValueOrDefault(OperationTagConstants.SubOperationType, -1);

            if (subOperationType != ESPSubOperationType.None && subOperationType != SubOperationType)
            {
                return;
            }

            // One curve exists per sequence count, and the case name tag is read only when that
            // curve is first created. Items without a sequence count all share the curve keyed -1.
            var resultCurve = _curves.GetOrAdd(tags.GetValueOrDefault(CommonResultConstants.SequenceCount, -1), x => CreateNewResultCurve(x, tags[CommonResultConstants.CaseName]));
            var curveIndex = tags.GetValueOrDefault(WeflEquipmentDataResultConstants.CurvePointIndex, -1);
            var variableKey = AddVariable(scalarDataItem);
            // The value is stored under the variable's resource key at the point for curveIndex,
            // which AddPointIfNone supplies.
            resultCurve.AddPointIfNone(curveIndex).AddValue(variableKey, scalarDataItem);
        }

        /// <summary>
        /// Negative GLRs for a downhole gas well are fine.  Example, 100 scf of gas is produced
        /// but 0.0 bbl of oil.  This result will be -100/0.0 = -Infinity.
        /// A GLR below 1781 (15000/8.42) is taken as yielding oil.
        /// </summary>
        private static bool IsGlrYieldingOilValue(ScalarDataItem x)
        {
            // The comparison is strict and NaN is excluded: 1780 counts as yielding oil, while
            // 1781 and NaN do not. Negative Infinity also compares below the cutoff, so it counts
            // as yielding oil.
            return !double.IsNaN(x.DoubleValue) && x.DoubleValue < GLR_MAX_OIL_CUTOFF;
        }
        private const double GLR_MAX_OIL_CUTOFF = 1781;

        /// <summary>
        /// The new curve is queued on each stream that GetStreams returns at this moment, so their
        /// CurvesAdded events report it on the next notification pass.
        /// </summary>
        private ResultCurve CreateNewResultCurve(int resultSequenceId, string caseName)
        {
            var resultCurve = new ResultCurve(resultSequenceId, caseName);

            foreach (var stream in GetStreams())
            {
                stream.EnqueueCurve(resultCurve);
            }

            return resultCurve;
        }

        /// <summary>
        /// Works like CreateNewResultCurve but queues the case through EnqueueLiquidLoadingCase.
        /// </summary>
        private ResultCase CreateNewResultCase(int resultSequenceId, string caseName, string comments)
        {
            var resultCase = new ResultCase(resultSequenceId, caseName, comments);

            foreach (var stream in GetStreams())
            {
                stream.EnqueueLiquidLoadingCase(resultCase);
            }

            return resultCase;
        }

        /// <summary>
        /// On the first sight of a computed key, OnVariableDiscovered receives a callback that
        /// queues the variable on each stream as a curve variable. The return value is the stored
        /// VariableResourceKey, not the computed key.
        /// </summary>
        private string AddVariable(ScalarDataItem tagValue)
        {
            var variable = _curveVariables.GetOrAdd(ComputeVariableKey(tagValue), x => OnVariableDiscovered(x, tagValue, (stream, key, info) => stream.EnqueueCurveVariable(key, info)));
            return variable.VariableResourceKey;
        }

        /// <summary>
        /// One case exists per sequence count. A missing case name becomes an empty string, and the
        /// comments come from the item's result the first time that case is created.
        /// </summary>
        private void ProcessCaseResult(ResultTagCollection scalarCaseTags, ScalarDataItem scalarDataItem)
        {
            var sequenceCount = scalarCaseTags.GetValueOrDefault(CommonResultConstants.SequenceCount, -1);
            var caseName = scalarCaseTags[CommonResultConstants.CaseName] ?? string.Empty;
            var resultCase = _cases.GetOrAdd(sequenceCount, _ => CreateNewResultCase(sequenceCount, caseName, scalarDataItem.Result.Comments));

            var variableKey = AddLiquidLoadingVariable(scalarDataItem);
            ProcessCaseValue(resultCase, variableKey, scalarDataItem);
        }

        /// <summary>
        /// Case variables live in a map separate from curve variables, so the same key is announced
        /// once as a curve variable and once as a liquid loading variable.
        /// </summary>
        private string AddLiquidLoadingVariable(ScalarDataItem tagValue)
        {
            var variable = _caseVariables.GetOrAdd(ComputeVariableKey(tagValue), x => OnVariableDiscovered(x, tagValue, (stream, key, info) => stream.EnqueueLiquidLoadingVariable(key, info)));
            return variable.VariableResourceKey;
        }

        #endregion

        #region IProfileResultSource Implementation

        /// <summary>
        /// Explicit interface members forward to the class's own loading state, stream and profile
        /// update methods.
        /// </summary>
        bool IProfileResultSource.IsLoading => IsLoading;

        private readonly DefaultProfilePlot _plotType;

        DefaultProfilePlot IProfileResultSource.PlotType => _plotType;

        public bool IsYAxisInverted => false;

        /// <summary>
        /// The interface flag is ignored and false is always passed on.
        /// </summary>
        void IProfileResultSource.BeginUpdateProfiles(IEnumerable<ResultProfile> profilesToUpdate, bool ignored)
        {
            BeginUpdateProfiles(profilesToUpdate, false);
        }

        /// <summary>
        /// The caller gets the stream as the interface type and must dispose the returned object to
        /// release it.
        /// </summary>
        IDisposable IProfileResultSource.GetStream(out IProfileResultStream stream)
        {
            var disposable = GetStream(out NodalAnalysisResultStream resultStream);
            stream = resultStream;
            return disposable;
        }

        #endregion IProfileResultSource Implementation
    }
}
