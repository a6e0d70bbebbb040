/*
 * Immutable event data describing one finished simulation case: the operation it belongs to, the
 * case number and integer status, the run time and result added up so far, an error text, a
 * free-form context string and the sensitivity variables used. Everything is set once in a
 * constructor, and the private setters stop outside code from changing it later.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    public class CaseFinishedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Use this overload when there is no context: it leaves Context as an empty string rather
        /// than null, so handlers can read it without a null check.
        /// </summary>
        public CaseFinishedEventArgs(IOperation operation, int caseId, int caseStatus, TimeSpan cumulativeTime, TaskExecution cumulativeResult, 
            string caseError, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            Operation = operation;
            CaseId = caseId;
            CaseStatus = caseStatus;
            CumulativeExecuteTime = cumulativeTime;
            CumulativeResult = cumulativeResult;
            CaseError = caseError;
            Context = String.Empty;
            Sensitivities = sensitivities;
        }

        /// <summary>
        /// Same as the other constructor, but the caller supplies Context. Nothing here checks any
        /// argument for null; every value is stored exactly as passed.
        /// </summary>
        public CaseFinishedEventArgs(IOperation operation, int caseId, int caseStatus, TimeSpan cumulativeTime, TaskExecution cumulativeResult,
            string caseError, string context, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            Operation = operation;
            CaseId = caseId;
            CaseStatus = caseStatus;
            CumulativeExecuteTime = cumulativeTime;
            CumulativeResult = cumulativeResult;
            CaseError = caseError;
            Context = context;
            Sensitivities = sensitivities;
        }

        /// <summary>
        /// The sensitivity variables for the case, exactly as the caller passed them; this may be
        /// null if the caller passed null.
        /// </summary>
        public IEnumerable<ISensitivityVariableExtension> Sensitivities { get; private set; }

        public IOperation Operation { get; private set; }

        public int CaseId { get; private set; }

        public int CaseStatus { get; private set; }

        public TimeSpan CumulativeExecuteTime { get; private set; }

        public TaskExecution CumulativeResult { get; private set; }

        public string CaseError { get; private set; }

        public string Context { get; private set; }
    }
}
