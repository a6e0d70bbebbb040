using Velroren.Production.Engineering.EngineService.Client_CLR;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.EngineService.Simulation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// Hands out optimizer services on engine processes and stops them.
    /// </summary>
    public interface IEngineServiceClrClient
    {
        /// <summary>
        /// Task to obtain the engine service.
        /// Blocking: If no process is defined, a new process is created.
        /// Blocking: As the EngineService CLR is not thread safe, the access methods for a single process are synchronized.
        /// </summary>
        IWellOptimizerService GetWellOptimizerService(string simulationModel, uint numberOfProcesses, string debugNumbers, IEnginePathProviderService enginePathProvider, IEnumerable<AttachmentFile> attachments, Action processCreatedAction);

        /// <summary>
        /// Stops the default process if it exists.
        /// </summary>
        void Stop();

        /// <summary>
        /// Stops all processes, even the ones defined by the parameters.
        /// </summary>
        void StopAll();
    }
}
