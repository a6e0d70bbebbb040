using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    /// <summary>
    /// Event args specific to System Performance Operation progress events
    /// </summary>
    public class SysPerformanceOperationProgressEventArgs : OperationProgressEventArgs
    {
        /// <summary>
        /// Gets the create a System Performance Operation Progress Event args
        /// </summary>
        public static SysPerformanceOperationProgressEventArgs NewProgressEvent(string operationId, int numIterations, TimeSpan executionTime,
            string message, TaskExecution resultsSoFar)
        {
            return new SysPerformanceOperationProgressEventArgs(operationId, numIterations, executionTime, message, resultsSoFar);
        }

        /// <summary>
        /// Creates a start running event args for a SysPerformanceOperation.
        /// </summary>
        public static SysPerformanceOperationProgressEventArgs StartRunningEvent(string operationId,
            IEnumerable<SystemPerformanceSensitivityValueAndCaseResultProvider> allCases, TimeSpan executionTime,
            TaskExecution resultsSoFar)
        {
            return new SysPerformanceOperationProgressEventArgs(operationId, 0, executionTime, CoreResourceStrings.SystemPerformance_StartRunningCases, resultsSoFar)
            { AllCases = allCases };
        }

        /// <summary>
        /// Event args to indicate the end of an individual case analysis.
        /// </summary>
        public static SysPerformanceOperationProgressEventArgs NewTestCaseFinishedEvent(string caseName, string operationId, int numIterations, TimeSpan executionTime, string message, TaskExecution resultsSoFar)
        {
            var ret = new SysPerformanceOperationProgressEventArgs(operationId, numIterations, executionTime, message, resultsSoFar) { CaseName = caseName, TestCaseFinished = true };
            return ret;
        }
        private SysPerformanceOperationProgressEventArgs(string operationId, int numIterations, TimeSpan executionTime, string message, TaskExecution resultsSoFar) : 
            base(operationId, numIterations, executionTime, message, resultsSoFar)
        {
        }

        /// <summary>
        /// Case name that is ended.
        /// </summary>
        public string CaseName { get; private set; }

        /// <summary>
        /// Did this case finish running? 
        /// </summary>
        public bool TestCaseFinished { get; private set; }

        /// <summary>
        /// The List of cases.  Not initialized until after StartRunningEvent.
        /// </summary>
        public IEnumerable<SystemPerformanceSensitivityValueAndCaseResultProvider> AllCases { get; private set; } 
            = Enumerable.Empty<SystemPerformanceSensitivityValueAndCaseResultProvider>();
    }
}
