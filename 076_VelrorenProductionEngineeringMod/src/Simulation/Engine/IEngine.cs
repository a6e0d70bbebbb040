using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine 
{
    /// <summary>
    /// SingleRun, Restart and MemoryResident tell RunOperation how the engine process is driven.
    /// </summary>
    public enum ExecutionMode
    {
        SingleRun, Restart, MemoryResident
    }

    /// <summary>
    /// Wraps the external engine process; Terminate asks it to stop and Dispose releases it.
    /// </summary>
    internal interface IEngineProcess : IDisposable
    {
        /// <summary>
        /// Send a signal to external engine process to shut down
        /// </summary>
        void Terminate();

        /// <summary>
        /// Runs the operation.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="opId">The op id.</param>
        /// <remarks>
        /// This call blocks until it is time to read the next operation result.
        /// </remarks>
        OperationStatus RunOperation(ExecutionMode mode, Guid opId, IEnumerable<ISensitivityVariableExtension> sensitivities, int numBranches);

        /// <summary>
        /// Occurs when on operation is finished.
        /// </summary>
        event EventHandler<OperationFinishedEventArgs> OperationFinished;

        /// <summary>
        /// Occurs when a case is finished.
        /// </summary>
        event EventHandler<CaseFinishedEventArgs> CaseFinished;

        /// <summary>
        /// Occurs when [error data received]; also used for ConsoleMessages.
        /// </summary>
        event EventHandler<DataReceivedEventArgs> EngineOutputMessageReceived;

        /// <summary>
        /// Occurs when [message received] e.g. errors, warnings, info messages.
        /// </summary>
        event EventHandler<OperationMessagesEventArgs> EngineMessageReceived;

        /// <summary>
        /// Gets or sets the operation.
        /// </summary>
        IOperationExtension Operation { get; set; }

        /// <summary>
        /// Set before RunOperation so results can be parsed while cases finish.
        /// </summary>
        ICaseResultsProvider CaseResultsProvider { get; set; }

        /// <summary>
        /// Holds the branch maps filled in during case parsing.
        /// </summary>
        ISystemPerformanceCaseResult SystemPerformanceCaseResult { get; set; }

        /// <summary>
        /// Path of the input file written for this run; the results provider reads it when parsing.
        /// </summary>
        string OperationInputFile { get; set; }

        /// <summary>
        /// The task execution that receives the stored results.
        /// </summary>
        TaskExecution Results { get; set; }

        /// <summary>
        /// Gets the System Performance error messages.
        /// </summary>
        IEnumerable<string> ErrorMessages { get; }

        /// <summary>
        /// Gets the System Performance warning messages.
        /// </summary>
        IEnumerable<string> WarningMessages { get; }

        /// <summary>
        /// Gets the System Performance info messages.
        /// </summary>
        IEnumerable<string> InfoMessages { get; }

        /// <summary>
        /// Gets the System Performance console messages.
        /// </summary>
        IEnumerable<string> ConsoleMessages { get; }
    }
}
