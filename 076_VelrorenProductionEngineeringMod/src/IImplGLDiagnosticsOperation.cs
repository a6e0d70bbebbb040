/*
 * Declares the inputs of a gas-lift diagnostics run as a single-branch operation contract made
 * only of get/set properties with default and unit metadata. Six properties repeat the names,
 * defaults and unit tags of the design contract. DiagnosticsType, SurfaceGasPressure and
 * ThrottlingOption appear only here.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region

    using System;
    using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

    #endregion

    /// <summary>
    /// Implementers must supply Equals(IImplGLDiagnosticsOperation). Comparing the NaN-default
    /// doubles with == would make two untouched instances unequal.
    /// </summary>
    public interface IImplGLDiagnosticsOperation : IImplSingleBranchOperation, IEquatable<IImplGLDiagnosticsOperation>
    {
        #region Public Properties

        [DefaultValue(GLDiagnosticType.FixedPressure)]
        GLDiagnosticType DiagnosticsType
        {
            get;
            set;
        }

        [UnitMeasurement("Gas_Gravity")]
        [DefaultValue(Double.NaN)]
        double GasSpecificGravity
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the Differential_Pressure unit, as the design, dip and response operations declare this
        /// name with Differential_Pressure.
        /// </summary>
        [UnitMeasurement("Differential_Pressure")]
        [DefaultValue(Double.NaN)]
        double MinValveInjectionDP
        {
            get;
            set;
        }

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double OutletPressure
        {
            get;
            set;
        }

        [DefaultValue(PressureGradientType.FrictionElevation)]
        PressureGradientType PressureGradientType
        {
            get;
            set;
        }

        /// <summary>
        /// No other gas-lift operation contract declares SurfaceGasPressure. Its default is NaN
        /// like the other doubles.
        /// </summary>
        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double SurfaceGasPressure
        {
            get;
            set;
        }

        [UnitMeasurement("Temperature")]
        [DefaultValue(Double.NaN)]
        double SurfaceGasTemperature
        {
            get;
            set;
        }

        [UnitMeasurement("Gas_Flowrate")]
        [DefaultValue(Double.NaN)]
        double TargetInjectionRate
        {
            get;
            set;
        }

        /// <summary>
        /// The attribute does not assign Throttling.On. An implementation must set it unless On is
        /// the enum's zero member.
        /// </summary>
        [DefaultValue(Throttling.On)]
        Throttling ThrottlingOption
        {
            get;
            set;
        }

        #endregion
    }
}
