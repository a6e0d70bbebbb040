/*
 * Sorts each processed simulation case into a case group, tells every open stream about each new
 * group, and serves the result as a source of profiles. ProcessCase reads the group index from the
 * case tags. The first case with a new index creates the ResultGroup through QueueGroupAdded,
 * which queues that group on each current stream. Later cases with the same index join the
 * existing group in groupMap. GetResults yields the branch results first, then calls Flush, then
 * yields the stored results of type "Profile".
 */
using JetBrains.Annotations;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class SystemAnalysisResult
        : SingleBranchResult<SystemAnalysisResultStream>,
          IProfileResultSource
    {
        #region Fields
        /// <summary>
        /// Tag key whose value is the case's group index; a case without this tag goes into group
        /// -1.
        /// </summary>
        private const string CaseGroup = "CaseGroup #";
        /// <summary>
        /// Tag key for the group's display name; it is read only when a group index is seen for the
        /// first time.
        /// </summary>
        private const string CaseGroupName = "CaseGroupName";
        private readonly DefaultProfilePlot _plotType;
        private readonly ConcurrentDictionary<string, ResultVariableInfo> _branchVariablesAddedQueue = new ConcurrentDictionary<string, ResultVariableInfo>();
        protected readonly ConcurrentDictionary<Int32, ResultGroup> groupMap = new ConcurrentDictionary<Int32, ResultGroup>();
        protected readonly ConcurrentDictionary<Int32, ResultGroup> caseGroupMap = new ConcurrentDictionary<Int32, ResultGroup>();
        #endregion

        #region ctor
        public SystemAnalysisResult(TaskExecution task, IResultService resultService, IOutputVariableCatalogService outputVariableCatalogService, int maxStreams, DefaultProfilePlot plotType = DefaultProfilePlot.Default, ESPSubOperationType subOperationType = ESPSubOperationType.None) : base(task, resultService, outputVariableCatalogService, maxStreams, subOperationType)
        {
            _plotType = plotType;           
        }

        #endregion

        #region overrides

        /// <summary>
        /// Also empties groupMap, so after a clear an index that comes back builds a new
        /// ResultGroup and is queued on the streams again.
        /// </summary>
        protected override void ClearQueues()
        {
            base.ClearQueues();
            _branchVariablesAddedQueue.Clear();
            groupMap.Clear();
            caseGroupMap.Clear();
        }

        /// <summary>
        /// A null result from the base means the case was not accepted, so it joins no group.
        /// </summary>
        protected override ResultCase ProcessCase(Int32 caseId, String caseName, ResultTagCollection tags, ScalarDataItem scalarDataItem)
        {
            var case_ = base.ProcessCase(caseId, caseName, tags, scalarDataItem);
            if(case_ != null)
            {
                var grouIndex = tags.GetValueOrDefault(CaseGroup, -1);
                // For example, tags {"CaseGroup #": 3, "CaseGroupName": "Wells"} create group 3
                // "Wells" the first time; a later case tagged 3 reuses it, and its name tag is not
                // read.
                var caseGroup = groupMap.GetOrAdd(grouIndex, index => QueueGroupAdded(index, tags[CaseGroupName]));
                caseGroup.Cases.Add(case_);
            }
            return case_;
        }

        /// <summary>
        /// This is an iterator, so nothing runs until it is enumerated. Flush runs only after every
        /// branch result has been yielded and before the profile query starts.
        /// </summary>
        protected override IEnumerable<Result> GetResults(CancellationToken cancellationToken)
        {
            foreach (var branchResult in base.GetResults(cancellationToken))
                yield return branchResult;
            Flush();
            foreach (var profile in QueryResults(_profileMapCriteria, EmptyUnstructredCriteria, cancellationToken))
                yield return profile;
        }

        /// <summary>
        /// Shared by all instances; it matches stored results whose ResultType is exactly
        /// "Profile".
        /// </summary>
        private static readonly ResultAccessor.QueryCriteria _profileMapCriteria = new ResultAccessor.QueryCriteria()
        {
            ResultType = new QueryConstraint<string>("Profile")
        };

        #endregion

        /// <summary>
        /// Reaches only the streams open at this moment; a stream obtained later does not receive
        /// this group through this path.
        /// </summary>
        private ResultGroup QueueGroupAdded(Int32 index, String groupName)
        {
            var ret = new ResultGroup(index, groupName);
            foreach (var stream in GetStreams())
            {
                stream.EnqueueGroup(ret);
            }

            return ret;
        }

        #region IProfileResultSource
        bool IProfileResultSource.IsLoading { get { return IsLoading; } }

        DefaultProfilePlot IProfileResultSource.PlotType => _plotType;

        /// <summary>
        /// Always false for this result type.
        /// </summary>
        public bool IsYAxisInverted => false;

        void IProfileResultSource.BeginUpdateProfiles(IEnumerable<ResultProfile> profiles, bool append)
        {
            // The caller's append flag is not forwarded; false is always passed.
            BeginUpdateProfiles(profiles, false);
        }

        /// <summary>
        /// A local of the concrete stream type is needed because an out argument cannot be
        /// converted to the interface type directly. The IDisposable from GetStream is returned
        /// unchanged.
        /// </summary>
        IDisposable IProfileResultSource.GetStream(out IProfileResultStream stream)
        {
            SystemAnalysisResultStream s;
            var d = GetStream(out s);
            stream = s;
            return d;
        }
        #endregion

    }
}
