using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Provides the business logic required for calculation of the artificial lift pump design in the 
    /// unified results viewer (UV15). This is business logic, removed from the sim UI and the model so that
    /// race conditions at startup can be avoided to ensure that the artificial behaviour is carried out
    /// predictably in unit tests and in scenario testing.
    /// </summary>
    public abstract partial class ESPDesignOperationLogicBase
    {
        /// <summary>
        /// <para>Performs all pre-nodal artificial lift operations.</para>
        /// <para>
        /// Each parameter of each well data entry pair allowing for the early prediction of the performance of the ESP system. 
        /// </para>
        /// </summary>
        public abstract Task PerformPreNodalOperation(
            ESPDesignOperation espDesignOperation,
            IImplESPDesignOperationRunner operationRunner,
            EngineSettings engineSettings,
            CancellationToken cancellationToken);

        /// <summary>
        /// <para>Performs all pre-PT artificial lift operations.</para>
        /// <para>This executes Pre-PT computations (Predicted performance) for each parameter of each well data entry pair.</para>
        /// </summary>
        public abstract Task PerformPrePTOperation(
            ESPDesignOperation espDesignOperation, 
            IImplESPDesignOperationRunner operationRunner,
            EngineSettings engineSettings,
            CancellationToken cancellationToken);

        /// <summary>
        /// Ensures that the outlet pressure is defined, that the lift method configuration is valid
        /// and that the boundary conditions are valid.
        /// </summary>
        /// <param name="espDesignOperation">The requested operation.</param>
        public static bool CanRunPreNodalOperation(ESPDesignOperation espDesignOperation)
        {
            // If the outlet pressure is nan, then no need to run nodal analysis.
            if (double.IsNaN(espDesignOperation.OutletPressure))
            {
                return false;
            }

            // Check if tubing and annulus flow are not ESP based lift methods
            if (!CheckLiftMethodConfiguration(espDesignOperation))
            {
                return false;
            }
            
            // Check boundary conditions
            return CheckBoundaryConditions(espDesignOperation);
        }

        /// <summary>
        /// <para>Requires the design production rate.</para>
        /// <para>
        /// Confirms that a valid lift method is selected and that the boundary conditions are valid.
        /// If they are, then we can run pre-PT.
        /// </para>
        /// </summary>
        /// <param name="espDesignOperation">The requested operation.</param>
        public static bool CanRunPrePTOperation(ESPDesignOperation espDesignOperation)
        {
            // Nan design daily rate not good.
            if (double.IsNaN(espDesignOperation.DesignProductionRate))
            {
                return false;
            }

            // If we don't have a valid lift method, we can't run pre-PT, so return false;
            // Check if tubing and annulus flow are not ESP based lift methods
            if (!CheckLiftMethodConfiguration(espDesignOperation))
            {
                return false;
            }
            
            // Check boundary conditions
            return CheckBoundaryConditions(espDesignOperation);
        }

        /// <summary>
        /// Check whether design for ESP pump is selected as lift method
        /// </summary>
        /// <returns></returns>
        private static bool CheckLiftMethodConfiguration(ESPDesignOperation espDesignOperation)
        {
            var wellHead = espDesignOperation.Producer as WellHead;

            if (wellHead == null)
            {
                return true;
            }

            // Check if tubing and annulus flow are not ESP based lift methods
            if (ESPDesignValidator.HasTubingAndAnnulusFlow(wellHead))
            {
                return false;
            }

            if (!wellHead.DefaultBorehole.IsSolvable)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reacts to particular operation changes on the artificialliftoperation. 
        /// </summary>
        /// <param name="espDesignOperation">The object making use of the artificial lift system. In practice a well.</param>
        /// <param name="operationRunner">The thing performing tehe calculation.</param>
        /// <param name="eventArgs">The aggregate event.</param>
        /// <param name="engineSettings">Engine calculation settings.</param>
        /// <param name="cancellationToken">Cancellation token to stop the operation.</param>
        public void OnESPDesignOperationChanged(
            ESPDesignOperation espDesignOperation,
            IImplESPDesignOperationRunner operationRunner,
            IImplESPDesignOperationEventArgs eventArgs,
            EngineSettings engineSettings,
            CancellationToken cancellationToken)
        {
            // Need these when we get to waiting for all
            var tasks = new List<Task>();

            // If the outlet pressure has changed, run the pre-nodal operation
            if(eventArgs.HasPropertyChanged(()=>espDesignOperation.OutletPressure) 
                && TryPerformAndLogNodalOperation(
                    espDesignOperation, 
                    operationRunner,
                    engineSettings,
                    cancellationToken,
                    out Task nodalOperation))
            {
                tasks.Add(nodalOperation);
            }

            if(eventArgs.HasPropertyChanged(()=>espDesignOperation.DesignProductionRate) 
               && TryPerformAndLogPrePtOperation(
                   espDesignOperation,
                   operationRunner,
                   engineSettings,
                   cancellationToken,
                   out Task prePtOperation))
            {
                tasks.Add(prePtOperation);
            }

            // Wait for things, we use the non-awaited version at the moment because it is only necessary
            // to execute this on the model service thread - by ensruing this we can cause the UI to refresh
            // completely if necessary. 
            Task.WaitAll(tasks.ToArray());
        }

        public void OnModelChanged(
            ESPDesignOperation espDesignOperation,
            IImplESPDesignOperationRunner operationRunner,
            EngineSettings engineSettings,
            CancellationToken cancellationToken)
        {
            // Need these when we get to waiting for all
            var tasks = new List<Task>();

            // If we can run nodal
            if(TryPerformAndLogNodalOperation(
                espDesignOperation, 
                operationRunner,
                engineSettings,
                cancellationToken,
                out Task nodalOperation))
            {
                tasks.Add(nodalOperation);
            }

            // If we can run pre-PT
            if(TryPerformAndLogPrePtOperation(
                espDesignOperation, 
                operationRunner,
                engineSettings,
                cancellationToken,
                out Task prePtOperation))
            {
                tasks.Add(prePtOperation);
            }

            // Wait for things, we use the non-awaited version at the moment because it is only necessary
            // to execute this on the model service thread - by ensruing this we can cause the UI to refresh
            // completely if necessary. 
            Task.WaitAll(tasks.ToArray());
        }

        /// <summary>
        /// Whether Boundary Conditions are valid.
        /// Returns false if no Boundary Conditions are specified.
        /// </summary>
        /// <returns></returns>
        public static bool CheckBoundaryConditions(StandardDomain.Operation espDesignOperation)
        {
            var boundaryConditions = espDesignOperation.BoundaryConditions;

            // No BC's is not ok.
            if (boundaryConditions.Count == 0)
            {
                return false;
            }

            // In non artificial lift phase ratio analysis mode, we are only expecting one valid boundary
            // condition, so confirm it's validity.
            if (!espDesignOperation.UsePhaseRatio)
            {
                bool determinedIfBoundaryConditionIsValid = false;

                foreach (var boundaryCondition in espDesignOperation.BoundaryConditions)
                {
                    determinedIfBoundaryConditionIsValid = CheckPressure(boundaryCondition) &&
                                                           CheckTemperature(boundaryCondition);

                    if (!determinedIfBoundaryConditionIsValid)
                    {
                        return false;
                    }
                }

                return determinedIfBoundaryConditionIsValid;
            }

            // In artificial lift phase ratio analysis, all boundary conditions 
            // must be valid in order to proceed.
            return boundaryConditions.All(
                boundaryCondition =>
                    CheckPressure(boundaryCondition)
                    && CheckTemperature(boundaryCondition)
                    && CheckGOR(boundaryCondition)
                    && CheckWaterCut(boundaryCondition));
        }


        private static bool CheckPressure(BoundaryPair boundary)
        {
            return !double.IsNaN(boundary.Pressure);
        }

        private static bool CheckTemperature(BoundaryPair boundary)
        {
            return !double.IsNaN(boundary.Temperature);
        }

        private static bool CheckGOR(BoundaryPair boundary)
        {
            return !double.IsNaN(boundary.GOR);
        }

        private static bool CheckWaterCut(BoundaryPair boundary)
        {
            return !double.IsNaN(boundary.WaterCut);
        }

        private bool TryPerformAndLogPrePtOperation(
            ESPDesignOperation espDesignOperation,
            IImplESPDesignOperationRunner operationRunner,
            EngineSettings engineSettings,
            CancellationToken cancellationToken,
            out Task prePtOperation)
        {
            prePtOperation = null;

            if(!ESPDesignOperationLogicBase.CanRunPrePTOperation(espDesignOperation))
            {
                LogToMessageCenter(CoreResourceStrings.ValidationASPDesignPredictionCommand_NoDesignProductionRate);
                return false;
            }

            prePtOperation = this.PerformPrePTOperation(espDesignOperation, operationRunner, engineSettings, cancellationToken);
            return true;
        }

        private bool TryPerformAndLogNodalOperation(
            ESPDesignOperation espDesignOperation,
            IImplESPDesignOperationRunner operationRunner,
            EngineSettings engineSettings,
            CancellationToken cancellationToken,
            out Task nodalOperation)
        {
            nodalOperation = null;
            if(!ESPDesignOperationLogicBase.CanRunPreNodalOperation(espDesignOperation))
            {
                LogToMessageCenter(CoreResourceStrings.ValidationASPDesignNodalCommand_NoOutletPressure);
                return false;
            }

            nodalOperation = this.PerformPreNodalOperation(espDesignOperation, operationRunner, engineSettings, cancellationToken);
            return true;
        }

        /// <summary>
        /// Determine whether we are in a state to proceed with the artificial lift operation.</summary>
        public static bool CanGenerateEngineInput(ESPDesignOperation espDesignOperation)
        {
            // If we don't have a valid lift method we can't supply sufficient information to the engine.
            return CheckLiftMethodConfiguration(espDesignOperation);
        }

        protected abstract void LogToMessageCenter(string message);
    }
}
