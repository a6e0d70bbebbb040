/*
 * Declares the inputs of a gas-lift response run as a single-branch operation contract of get/set
 * properties with default and unit metadata. Its twelve properties match the dip contract minus
 * NitrogenCorrectionType, and each also appears in the design contract with the same attributes.
 * No shared base interface exists, so keeping defaults and unit tags consistent across these
 * contracts is done by hand.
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
    /// Implementers must supply Equals(IImplGLResponseOperation). NaN-default doubles need
    /// double.Equals or IsNaN, not ==, for two untouched instances to compare equal.
    /// </summary>
    public interface IImplGLResponseOperation : IImplSingleBranchOperation, IEquatable<IImplGLResponseOperation>
    {
        #region Public Properties

        [DefaultValue(DesignSpacingType.NewSpacing)]
        DesignSpacingType DesignSpacingType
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

        [UnitMeasurement("Liquid_Flowrate")]
        [DefaultValue(Double.NaN)]
        double LiquidProdRate
        {
            get;
            set;
        }

        [UnitMeasurement("True_Vertical_Depth")]
        [DefaultValue(Double.NaN)]
        double MaxInjectonTVD
        {
            get;
            set;
        }

        [UnitMeasurement("Differential_Pressure")]
        [DefaultValue(Double.NaN)]
        double MinValveInjectionDP
        {
            get;
            set;
        }

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double OperatingInjPressure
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

        [DefaultValue(SolutionPointType.LiquidProdRate)]
        SolutionPointType SolutionPointType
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
        /// A bool left unassigned is already false, so this flag matches its declared default
        /// without any initialisation.
        /// </summary>
        [DefaultValue(false)]
        bool UseBracketingOption
        {
            get;
            set;
        }

        #endregion
    }
}
