using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The System Analysis operation describes a setting for an Operating Point Task.
    /// The Operating Point Task can be executed on all sources and lift lines in the
    /// visible network.
    /// </summary>
    public interface IImplSystemAnalysisOperation : IImplSingleBranchOperation
    {
        /// <summary>
        /// Property <c>FlowRateType</c> 
        /// </summary>
        [DefaultValue(FlowRateType.LiquidFlowRate)]
        FlowRateType FlowRateType { get; set; }

        /// <summary>
        /// Pipe outlet flowrate if <c>FlowRateType</c> property is set to
        /// <c>FlowRateType.GasVolRate</c>
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        [DefaultValue(double.NaN)]
        double GasFlowRate { get; set; }

        /// <summary>
        /// Inlet pressure of the system network target
        /// </summary>
        [UnitMeasurement("Pressure")]
        [DefaultValue(double.NaN)]
        double InletPressure { get; set; }

        /// <summary>
        /// Pipe outlet flowrate if <c>FlowRateType</c> property is set to
        /// <c>FlowRateType.LiquidFlowRate</c>
        /// </summary>
        [UnitMeasurement("Liquid_Flowrate")]
        [DefaultValue(double.NaN)]
        double LiquidFlowRate { get; set; }

        /// <summary>
        /// Pipe outlet mass flowrate if <c>FlowRateType</c> property is set to
        /// <c>FlowRateType.MassFlowRate</c>
        /// </summary>
        [UnitMeasurement("Mass_Flowrate")]
        [DefaultValue(double.NaN)]
        double MassFlowRate { get; set; }

        /// <summary>
        /// Outlet pressure of the system network target
        /// </summary>
        [UnitMeasurement("Pressure")]
        [DefaultValue(double.NaN)]
        double OutletPressure { get; set; }

        /// <summary>
        /// Property <c>SensitivityMethod</c> to identify the method used when performing sensitivities 
        /// on the system analysis operation
        /// </summary>
        [DefaultValue(SystemSensitivityMethod.Permuted)]
        SystemSensitivityMethod SensitivityMethod { get; set; }
    }
}
