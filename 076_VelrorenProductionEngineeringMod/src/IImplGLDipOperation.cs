/*
 * Declares the inputs of a gas-lift dip run as a single-branch operation contract of get/set
 * properties with default and unit metadata. Each of its thirteen properties also appears in the
 * design contract with the same default and unit tag. The response contract repeats all of them
 * except NitrogenCorrectionType. No base interface links the three, so a tag or default changed in
 * one must be changed by hand in the others to keep them aligned.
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
    /// Implementers must supply Equals(IImplGLDipOperation). The NaN defaults on most doubles mean
    /// == comparisons never match an untouched value, while double.Equals does.
    /// </summary>
    public interface IImplGLDipOperation : IImplSingleBranchOperation, IEquatable<IImplGLDipOperation>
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

        /// <summary>
        /// NitrogenCorrectionType is the one property that separates this contract from the
        /// response contract. It defaults to DakSutton, as in the design contract.
        /// </summary>
        [DefaultValue(NitrogenTemperatureCorrectionType.DakSutton)]
        NitrogenTemperatureCorrectionType NitrogenCorrectionType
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

        [DefaultValue(false)]
        bool UseBracketingOption
        {
            get;
            set;
        }

        #endregion
    }
}
