namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
    
    /// <summary>
    /// Service for starting and monitoring operations.
    /// </summary>
    public interface IOperationService
    {
        #region Methods
        
        /// <summary>
        /// Runs the given operation on the Operation Engine, and asynchronously returns its results.
        /// The method returns a task while the operation runs on the Operation Engine.
        /// </summary>
        /// <param name="parameters">BuildDataForOperationExecution, BuildDataForEngineRun and RestartModel parameters.</param>
        /// <returns>A <see cref="Task"/> representing the asynchronous execution of the operation.</returns>
        Task RunAsync(RunOperationParameters parameters);

        /// <summary>
        /// Stops the specified operation, if it is running.
        /// </summary>
        /// <param name="operation"> Operation that to be stopped. </param>
        /// <returns>True if the operation stopped, false otherwise.</returns>
        bool Stop(IOperationExtension operation);
        
        /// <summary>
        /// Restarts the specified operation.
        /// </summary>
        /// <param name="operation"> Operation that to be restarted. </param>
        /// <param name="engineSettings">EngineSetting used to start an Operation.</param>
        void Restart(IOperationExtension operation, EngineSettings engineSettings);
        #endregion
        
        #region Events
        /// <summary>
        /// Raised when an operation ends; the arguments carry its final status.
        /// </summary>
        event EventHandler<OperationStatusEventArgs> OperationFinished;
        
        /// <summary>
        /// Progress updates raised while the operation runs.
        /// </summary>
        event EventHandler<OperationProgressEventArgs> OperationProgress;
        
        event EventHandler<OperationLogDataEventArgs> EngineLogReceived;
        
        /// <summary>
        /// Engine log lines and operation messages arrive through separate events.
        /// </summary>
        event EventHandler<OperationMessagesEventArgs> OperationMessageReceived;
        #endregion

        /// <summary>
        /// Shuts the service down; do not start further runs after this.
        /// </summary>
        void Close();
    }
}
