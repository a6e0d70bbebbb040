/*
 * Adds blocking accessors to the system analysis result for callers that read its maps directly.
 * Each accessor waits for initializationTask before returning its map. The ClearQueues override
 * does nothing, so the data is cleared only when Clear is called. Each accepted case is also put
 * in a group keyed by its own case id.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    [UsedByWebApi]
    public class SystemAnalysisResultSync : SystemAnalysisResult, IAnalysisResult, IDisposable
    {
        public SystemAnalysisResultSync(TaskExecution task, IResultService resultService, IOutputVariableCatalogService outputVariableCatalogService, int maxStreams, DefaultProfilePlot plotType = DefaultProfilePlot.Default, ESPSubOperationType subOperationType = ESPSubOperationType.None) : base(task, resultService, outputVariableCatalogService, maxStreams, plotType, subOperationType)
        {
        }

        /// <summary>
        /// An empty override, so any call to ClearQueues made elsewhere keeps the collected groups
        /// and cases.
        /// </summary>
        protected override void ClearQueues()
        {
           
        }

        public void Clear()
        {
            // This calls the SystemAnalysisResult version, which empties the group maps and the
            // base queues.
            base.ClearQueues();
        }

        public IEnumerable<KeyValuePair<string, ResultProfile>> ResultProfileMap
        {
            get
            {
                // Blocks the calling thread until initialization completes.
                this.initializationTask.Wait();
                return this.profileMap;
            }
        }

        public IEnumerable<KeyValuePair<int, ResultGroup>> GroupMap
        {
            get
            {
                this.initializationTask.Wait();
                // This is the live concurrent dictionary and not a copy, so enumerating it later
                // shows groups added since this call.
                return this.groupMap;
            }
        }

        public IEnumerable<KeyValuePair<int, ResultGroup>> CaseGroupMap
        {
            get
            {
                this.initializationTask.Wait();
                return this.caseGroupMap;
            }
        }


        public IEnumerable<KeyValuePair<Tuple<string, string>, ResultNode>> NodeMap
        {
            get
            {
                this.initializationTask.Wait();
                return this.nodeMap;
            }
        }

     


        protected override ResultCase ProcessCase(int caseId, string caseName, ResultTagCollection tags, ScalarDataItem scalarDataItem)
        {
            // The base call has already filed the case under the group index from its tags. This
            // step also files it under its own case id.
            var case_ = base.ProcessCase(caseId, caseName, tags, scalarDataItem);
            if (case_ != null)
            {
                // A new group is built on every call, but GetOrAdd keeps the one already stored.
                // For example, case 7 "A" creates group 7 named "A", and a second case 7 joins
                // that group. Groups made here are not queued on the streams.
                var caseGroup = new ResultGroup(caseId, case_.Name);
                groupMap.GetOrAdd(caseId, caseGroup).Cases.Add(case_);
            }
            return case_;
        }
    
        /// <summary>
        /// Builds the case only from the given id, name and tag.
        /// </summary>
        protected override ResultCase OnCaseDiscovered(int caseId, string caseName, string caseTag)
        {
            var ret = new ResultCase(caseId, caseName, caseTag);
            return ret;
        }
    }
}
