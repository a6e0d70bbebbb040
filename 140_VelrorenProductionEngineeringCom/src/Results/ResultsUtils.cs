using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Results
{
    /// <summary>Reads values out of stored simulation results for the network views.</summary>
    public static class ResultsUtils
    {
        /// <summary>The data root of the open workspace; null when none is open.</summary>
        public static WorkspaceDataRoot GetWorkspaceDataRoot()
        {
            return WorkspaceDataRoot.Current;
        }

        /// <summary>The operation's latest run in its study (the last updated task execution that refers to it); null when it has not run.</summary>
        public static TaskExecution GetCurrentStudyLatestResult(this Operation operation)
        {
            var study = operation?.Study;
            if (study == null)
                return null;
            var operationId = operation.DurableId.ToString();
            return study.TaskExecutions.Where(execution => execution.ConfigurationReference == operationId)
                .OrderByDescending(execution => execution.UpdateDate).FirstOrDefault();
        }

        /// <summary>
        /// The calculated flow direction of each branch item of a network simulation's branch-set
        /// profile results. Not written: how those results store a branch's flow direction (the
        /// engine's branch result holds it as -1, 0 or 1) is in no part of the repository, so this
        /// fails rather than guessing.
        /// </summary>
        public static Dictionary<DurableId, FlowDirection> GetFlowDirections(ICollection<Result> results, string dataSourceId)
        {
            throw new NotSupportedException("Reading flow directions from branch-set profile results is not available: their storage layout is not in the repository.");
        }
    }
}
