/*
 * Gives tooltips a read-only view of a ModelCalibrationOperation, passing each query straight
 * through to the wrapped operation.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Results.ModelCalibration;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    public class ModelCalibrationOperationTooltipInformationFacadeImpl : IModelCalibrationOperationTooltipInformationFacade
    {
        private readonly ModelCalibrationOperation operation;

        public ModelCalibrationOperationTooltipInformationFacadeImpl(ModelCalibrationOperation operation)
        {
            this.operation = operation;
        }

        public bool SupportsPhaseRatioOverride()
        {
            return operation.SupportsPhaseRatioOverride();
        }

        public IEnumerable<IImplBoundaryPairFacade> BoundaryConditions
        {
            get
            {
                // Runs lazily and builds a new BoundaryPairFacadeImpl per pair on every
                // enumeration, so each pass reflects the operation's current boundary list.
                foreach (var boundaryPair in operation.BoundaryConditions)
                {
                    yield return new BoundaryPairFacadeImpl(boundaryPair);
                }
            }
        }

        public FlowRateType FlowRateType {
            get
            {
                return operation.FlowRateType;
            }
        }

        public GasOilRatioType GetGasOilRatioType()
        {
            // Passes null as the argument; how the operation treats null decides the returned
            // type.
            return operation.GetGasOilRatioType(null);
        }
    }
}
