/*
 * Injection-point variant: an active injector requires a flow rate and never a pressure, an
 * inactive one requires nothing, and its flow direction is never editable.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation.Controls;

namespace Velroren.Production.Engineering.Simulation.SystemPerformance {
    public class SystemPerformanceInjectorBoundaryPairViewModel : SystemPerformanceBoundaryPairViewModel {
        public SystemPerformanceInjectorBoundaryPairViewModel(BoundaryPair dataSource) : base(SystemPerformanceEquipmentEnumType.InjectionPoint, dataSource) {
        }

        /// <summary>
        /// Makes IsPressureFlowrateRequirementMet check only FlowRate, and gives the injector
        /// flow-rate message as the reason.
        /// </summary>
        public override PressureFlowrateRequirement PressureFlowrateRequirement {
            get {
                if (DataSource.IsActive) { return PressureFlowrateRequirement.RequireFlowrate; }

                return PressureFlowrateRequirement.RequireNone;
            }
        }

        public override bool IsPressureRequired {
            get {
                return false;
            }
        }

        public override bool IsFlowDirectionTypeEnabled {
            get { return false; }
        }
    }
}
