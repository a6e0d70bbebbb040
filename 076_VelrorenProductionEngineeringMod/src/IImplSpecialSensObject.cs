using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// The numeric values and notation strings should stay fixed once data has been saved.
    /// varUndefined = 0 matches the declared default of SystemVarType. TargetInjectionRate is only
    /// used when this is varInjectionRate.
    /// </summary>
    [Serializable]
    public enum VariableType
    {
        /// <summary>
        /// The variable type is undefined
        /// </summary>
        [EnumNotation("varUndefined")] varUndefined = 0,
        /// <summary>
        /// The variable type is a gas liquid ratio
        /// </summary>
        [EnumNotation("varGLR")] varGLR = 1,
        /// <summary>
        /// The variable type is gas lift injection pressure
        /// </summary>
        [EnumNotation("varInjectionPressure")] varInjectionPressure = 2,
        /// <summary>
        /// The variable type is gas lift injection rate
        /// </summary>
        [EnumNotation("varInjectionRate")] varInjectionRate = 3
    }

    /// <summary>
    /// Every numeric setting defaults to NaN rather than zero, so an unset value cannot be confused
    /// with a real zero rate or pressure. Callers should test with double.IsNaN, because NaN never
    /// compares equal, even to itself. SensitivityType and SystemVarType default to their Undefined
    /// members until a target and variable are chosen.
    /// </summary>
    public interface IImplSpecialSensObject : IImplNamedItem, System.IEquatable<IImplSpecialSensObject>
    {
        /// <summary>
        /// Fluid to use when running sensitivities through a fluid sensitive target
        /// </summary>
        IImplFluid Fluid { get; set; }

        /// <summary>
        /// To control the maximum gas flowrate to be tested for a gas lift study in standard conditions
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        [DefaultValue(Double.NaN)]
        double GasFlowRate { get; set; }

        /// <summary>
        /// Gas specific gravity for a gas lift study
        /// </summary>
        [UnitMeasurement("Gas_Gravity")]
        [DefaultValue(Double.NaN)]
        double GasSpecificGravity { get; set; }

        /// <summary>
        /// Inlet pressure of the system network target
        /// </summary>
        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double InletPressure { get; set; }

        /// <summary>
        /// To control the associated liquid flow rate for a gas lift study
        /// </summary>
        [UnitMeasurement("Liquid_Flowrate")]
        [DefaultValue(Double.NaN)]
        double LiquidFlowRate { get; set; }

        /// <summary>
        /// To control the maximum mass rate to be tested for a gas lift study in standard conditions
        /// </summary>
        [UnitMeasurement("Mass_Flowrate")]
        [DefaultValue(Double.NaN)]
        double MassFlowRate { get; set; }

        /// <summary>
        /// The maximum injection gas flow rate
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        [DefaultValue(Double.NaN)]
        double MaximumInjectionRate { get; set; }

        /// <summary>
        /// The minimum injection gas flow rate
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        [DefaultValue(Double.NaN)]
        double MinimumInjectionRate { get; set; }

        /// <summary>
        /// The injection valve minimum differential pressure at the maximum gas flow rate
        /// </summary>
        [UnitMeasurement("Differential_Pressure")]
        [DefaultValue(Double.NaN)]
        double MinValveInjectionDP { get; set; }

        /// <summary>
        /// Outlet pressure of the system network target
        /// </summary>
        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double OutletPressure { get; set; }
        
        /// <summary>
        /// To indicate the type of the actual target referenced by the special sensitivity
        /// </summary>
        [DefaultValue(SpecialSensObjectType.Undefined)]
        SpecialSensObjectType SensitivityType { get; set; }

        /// <summary>
        /// To control the surface gas pressure for a gas lift study
        /// </summary>
        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double SurfaceGasPressure { get; set; }

        /// <summary>
        /// To control the surface gas temperature for a gas lift study
        /// </summary>
        [UnitMeasurement("Temperature")]
        [DefaultValue(Double.NaN)]
        double SurfaceGasTemperature { get; set; }

        /// <summary>
        /// To specify what is the nature of the variable being tested in
        /// a gas lift study
        /// </summary>
        [DefaultValue(VariableType.varUndefined)]
        VariableType SystemVarType { get; set; }

        /// <summary>
        /// To control the target gas flow rate for a gas lift study
        /// Only in action if the variable type is Injection Rate
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        [DefaultValue(Double.NaN)]
        double TargetInjectionRate { get; set; }
    }

}
