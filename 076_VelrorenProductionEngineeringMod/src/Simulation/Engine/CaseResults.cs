namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    /// <summary>
    /// What the parsing of a finished case's results gives back: the case and its status, the
    /// cumulative results (the task execution the results were written to) and the case's error text.
    /// </summary>
    public class CaseResults
    {
        public CaseResults(string operationId, int totalCases, int currentCaseId, int currentCaseStatus,
            TaskExecution cumulativeResults, string currentCaseError)
        {
            OperationId = operationId;
            TotalCases = totalCases;
            CurrentCaseId = currentCaseId;
            CurrentCaseStatus = currentCaseStatus;
            CumulativeResults = cumulativeResults;
            CurrentCaseError = currentCaseError;
        }

        public string OperationId { get; }

        public int TotalCases { get; }

        public int CurrentCaseId { get; }

        public int CurrentCaseStatus { get; }

        public TaskExecution CumulativeResults { get; }

        public string CurrentCaseError { get; }
    }
}
