/*
 * Operation service for ESP design: subscribing returns a disposable, cancellable actor for the
 * design run. Its three handlers match the signatures of the OperationFinished, CaseFinished and
 * EngineOutputMessageReceived events on IEngineProcess.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{   
    public interface IESPDesignOperationService : IOperationService
    {
        /// <summary>
        /// Subscribe to the output messages from the design task.
        /// </summary>
        IImplESPDesignRunAsyncActor SubscribeESPDesignOperation(ESPDesignOperation espDesignOperation, EngineSettings engineSettings, ESPDesignOperationCallbacksProvider callbacksProvider);
        void OnOperationFinished(object sender, OperationFinishedEventArgs e);
        void OnCaseFinished(object sender, CaseFinishedEventArgs e);
        void OnOutputReceived(object sender, System.Diagnostics.DataReceivedEventArgs e);
    }
}
