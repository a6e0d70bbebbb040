/*
 * Turns stored well calibration results into result cases and profile data for the streams this
 * result feeds. GetResults reads properties results first, then plottable profile results, then
 * whatever the base class yields, and calls Flush after each of the first two groups.
 * ProcessResultItems turns each properties result's first scalar item into a value on a result
 * case. The two caches make sure each case and each variable is announced to the streams once and
 * then reused.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

using JetBrains.Annotations;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration
{
    public class WellCalibrationResult : SingleBranchResult<WellCalibrationResultStream>, IProfileResultSource
    {
        /// <summary>
        /// Result cases keyed by the result's Description; one entry covers every properties result
        /// that shares that description.
        /// </summary>
        private readonly ConcurrentDictionary<string, ResultCase> cachedCases = new ConcurrentDictionary<string, ResultCase>();
        /// <summary>
        /// Variable info keyed by ComputeVariableKey, so repeated scalar items of the same variable
        /// reuse one resource key.
        /// </summary>
        private readonly ConcurrentDictionary<string, ResultVariableInfo> cachedVariables = new ConcurrentDictionary<string, ResultVariableInfo>();



        public WellCalibrationResult(
            TaskExecution task,
            IResultService resultService,
            IOutputVariableCatalogService outputVariableCatalogService,
            int maxStreams) :
            base(task, resultService, outputVariableCatalogService, maxStreams, ESPSubOperationType.None)
        {
        }



        /// <summary>
        /// The iterator is lazy, so each Flush runs only when the caller enumerates past that
        /// group. Properties come first so that cases exist before profile data arrives.
        /// </summary>
        protected override IEnumerable<Result> GetResults(CancellationToken cancellationToken)
        {
            foreach (var result in this.QueryResults(PropertiesQueryCriteria, EmptyUnstructredCriteria, cancellationToken))
            {
                yield return result;
            }

            this.Flush();

            foreach (var result in this.QueryResults(PlottableProfileQueryCriteria, null, cancellationToken))
            {
                yield return result;
            }

            this.Flush();

            foreach (var result in base.GetResults(cancellationToken))
            {
                yield return result;
            }
        }



        protected override void ProcessResultItems(Result result, IEnumerable<DataItem> resultItems, CancellationToken cancellationToken, bool isUpdating)
        {
            if (IsPropertiesResult(result))
            {
                // Only the first scalar item is used; a properties result with no scalar item is
                // skipped entirely.
                var scalarDataItem = resultItems.OfType<ScalarDataItem>().FirstOrDefault();
                if (scalarDataItem == null)
                {
                    return;
                }

                cancellationToken.ThrowIfCancellationRequested();

                var str = result.Description;
                var caseName = result.Description ?? string.Empty;
                // The case name and identifier come from the first result that creates the entry;
                // later results with the same description reuse that case unchanged.
                var resultCase = this.cachedCases.GetOrAdd(str, x => this.CreateResultCase(caseName, scalarDataItem.Description));

                this.ProcessCaseValue(resultCase, this.MapPropertyNameToResourceKey(scalarDataItem), scalarDataItem);
                return;
            }

            // Plottable profiles and all other result types are handled by the base class.
            if (IsPlottableProfileResult(result))
            {
                base.ProcessResultItems(result, resultItems, cancellationToken, isUpdating);
                return;
            }

            base.ProcessResultItems(result, resultItems, cancellationToken, isUpdating);
        }



        protected override IEnumerable<DataItem> GetResultItems(Result result)
        {
            if (IsPropertiesResult(result))
            {
                // The empty criteria return the result's scalar or tabular items without
                // filtering.
                return result.GetScalarItems(EmptyUnstructredCriteria);
            }

            if (IsPlottableProfileResult(result))
            {
                return result.GetTabularItems(EmptyTabularCriteria, EmptyArrayDimensionCriteria);
            }

            return base.GetResultItems(result);
        }

        /// <summary>
        /// Every case is created with id 0. Each WellCalibrationResultStream is told to queue it
        /// for test data loading.
        /// </summary>
        private ResultCase CreateResultCase(string description, string identifier)
        {
            var resultCase = new ResultCase(0, description, identifier);

            foreach (var stream in this.GetStreams().OfType<WellCalibrationResultStream>())
            {
                stream.EnqueueTestDataLoadingCase(resultCase);
            }

            return resultCase;
        }

        private string MapPropertyNameToResourceKey(ScalarDataItem dataItem)
        {
            // On the first sighting of a variable key, OnVariableDiscovered is given a callback
            // that queues profile data on a stream under the new resource key. Later calls only
            // look the key up.
            return this.cachedVariables.GetOrAdd(OperationResult<WellCalibrationResultStream>.ComputeVariableKey(dataItem), x => this.OnVariableDiscovered(x, dataItem, (stream, variableResourceKey, resultVariableInfo) => stream.EnqueueProfileData(variableResourceKey, resultVariableInfo))).VariableResourceKey;
        }

        private static bool IsPropertiesResult(Result result)
        {
            // Uses the same result type string as PropertiesQueryCriteria, so query and dispatch
            // agree.
            return string.Equals(result.ResultType, dh17u8.mf5ztghr("", 58449), StringComparison.InvariantCulture);
        }

        private static bool IsPlottableProfileResult(Result result)
        {
            // Uses the same result type string as PlottableProfileQueryCriteria.
            return string.Equals(result.ResultType, dh17u8.mf5ztghr("", 20352), StringComparison.InvariantCulture);
        }

        #region IProfileResultSource Members
        public DefaultProfilePlot PlotType
        {
            get { return DefaultProfilePlot.Default; }
        }

        public bool IsYAxisInverted
        {
            get { return false; }
        }

        /// <summary>
        /// The caller's preserveHistory is ignored; history is never preserved for these profiles.
        /// </summary>
        void IProfileResultSource.BeginUpdateProfiles(IEnumerable<ResultProfile> profileInfos, bool preserveHistory)
        {
            this.BeginUpdateProfiles(profileInfos, false);
        }

        /// <summary>
        /// Exposes the typed base stream through the profile stream interface. The caller owns the
        /// returned handle and must dispose it.
        /// </summary>
        public IDisposable GetStream(out IProfileResultStream resultStream)
        {
            var disposable = base.GetStream(out WellCalibrationResultStream typedStream);
            resultStream = typedStream;
            return disposable;
        }

        private static readonly ResultAccessor.QueryCriteria PropertiesQueryCriteria = new ResultAccessor.QueryCriteria { ResultType = new QueryConstraint<string>(dh17u8.mf5ztghr("", 58449)) };
        private static readonly ResultAccessor.QueryCriteria PlottableProfileQueryCriteria = new ResultAccessor.QueryCriteria { ResultType = new QueryConstraint<string>(dh17u8.mf5ztghr("", 20352)) };
        private static readonly TabularDataItemAccessor.QueryCriteria EmptyTabularCriteria = new TabularDataItemAccessor.QueryCriteria();
        private static readonly ArrayDimensionAccessor.QueryCriteria EmptyArrayDimensionCriteria = new ArrayDimensionAccessor.QueryCriteria();
        #endregion
    }
}
