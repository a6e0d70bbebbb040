/*
 * Fits a nodal-analysis run with no ESP into the design-operation flow of its base class, sending
 * each of its hooks to the runner's pre-nodal members.
 */
using System.Linq;

using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Subbie of <see cref="EspDesignOperationBase"/> which calls the pre nodal methods from the operation runner.
    /// </summary>
    internal class NodalAnalysisWithoutEspOperation : EspDesignOperationBase
    {
        /// <summary>
        /// Adds no state of its own; every argument goes straight to the base constructor.
        /// </summary>
        public NodalAnalysisWithoutEspOperation(ESPDesignOperation espDesignOperation, 
            IImplESPDesignOperationRunner operationRunner, EngineSettings engineSettings)
            : base(espDesignOperation, operationRunner, engineSettings)
        {
                
        }

        protected override void OnResultsPending()
        {
                OperationRunner.OnPreNodalResultsPending();
        }

        protected override void OnResults(ESPDesignResult espDesignResult)
        {
                OperationRunner.OnPreNodalResults(espDesignResult);
        }

        /// <summary>
        /// Hands the whole computation to the runner, passing the operation, engine settings and
        /// cancellation token through unchanged.
        /// </summary>
        protected  override Task<ESPDesignResult> RunOperationAsync(CancellationToken cancellationToken)
        {
                return OperationRunner.RunNodalAnalysisWithoutESPAsync(ESPDesignOperation, EngineSettings,
                    cancellationToken);
        }

    }
}
