using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Drives the ESP design steps; the pre-run callbacks mark a pending result first and then
    /// deliver it.
    /// </summary>
    public interface IImplESPDesignOperationRunner
    {
        /// <summary>
        /// Runs the design operation asynchronous with esp asynchronous.
        /// </summary>
        /// <param name="espDesignOperation">The esp design operation.</param>
        /// <param name="engineSettings">The engine settings.</param>
        /// <param name="opId">The op id.</param>
        CancellableTask RunESPDesignOperationsWithESPAsync(ESPDesignOperation espDesignOperation, EngineSettings engineSettings, System.Guid opId);
        
        /// <summary>
        /// Run the nodal analysis only if no ESP is installed.
        /// </summary>
        Task<ESPDesignResult> RunNodalAnalysisWithoutESPAsync(ESPDesignOperation espDesignOperation, EngineSettings engineSettings, CancellationToken cancellationToken);

        /// <summary>
        /// Run the pressure traverse only if no ESP is installed.
        /// </summary>
        Task<ESPDesignResult> RunPTWithoutESPAsync(ESPDesignOperation espDesignOperation, EngineSettings engineSettings, CancellationToken cancellationToken);

        /// <summary>
        /// Raised before OnPrePTResults so listeners can show a waiting state.
        /// </summary>
        void OnPrePTResultsPending();

        /// <summary>
        /// Delivers the pressure traverse result that was announced as pending.
        /// </summary>
        void OnPrePTResults(ESPDesignResult espDesignResult);

        /// <summary>
        /// Raised before OnPreNodalResults so listeners can show a waiting state.
        /// </summary>
        void OnPreNodalResultsPending();

        /// <summary>
        /// Delivers the nodal result that was announced as pending.
        /// </summary>
        void OnPreNodalResults(ESPDesignResult espDesignResult);
    }
}
