/*
 * Progress snapshot for a running operation: its id, the iteration count, the elapsed time, a
 * message and the results gathered so far. All values come from the constructor and are read-only
 * afterwards.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class OperationProgressEventArgs : EventArgs
    {
        public OperationProgressEventArgs(string operationId, int numIterations,
            TimeSpan executionTime, string message, TaskExecution resultsSoFar)
        {
            OperationId = operationId;
            NumberIterations = numIterations;
            ExecutionTime = executionTime;
            Message = message;
            // Keeps the passed TaskExecution reference itself, so a receiver sees the same object
            // that the sender holds.
            CumulativeResult = resultsSoFar;
        }

        public string OperationId { get; private set; }

        public int NumberIterations { get; private set; }

        public TimeSpan ExecutionTime { get; private set; }

        public string Message { get; private set; }

        public TaskExecution CumulativeResult { get; private set; }
    }
}
