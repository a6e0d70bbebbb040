/*
 * Declares the settable inputs of a gas-lift design run as a contract for a single-branch
 * operation. Every member is a plain get/set property with no behaviour of its own. Each property
 * carries a DefaultValueAttribute, and most numeric ones also carry a UnitMeasurement tag.
 * Designers and serializers read DefaultValueAttribute as metadata only, and it assigns nothing.
 * This is the largest of the four gas-lift operation contracts, and every property of the dip
 * contract appears here with the same default and unit tag. The contracts inherit nothing from one
 * another, so a changed attribute has to be repeated in each interface that declares the property.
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
    /// Implementers must supply Equals(IImplGLDesignOperation). Most numeric defaults are NaN, and
    /// NaN == NaN is false, so an equality that compares doubles with == treats two untouched
    /// instances as different. double.Equals treats two NaNs as equal.
    /// </summary>
    public interface IImplGLDesignOperation : IImplSingleBranchOperation, IEquatable<IImplGLDesignOperation>
    {
        #region Public Properties

        /// <summary>
        /// A NaN default here and throughout gives a double no declared number. Any ordered or ==
        /// comparison with NaN yields false, so code checking for the default must use
        /// double.IsNaN.
        /// </summary>
        [UnitMeasurement("Interval_Length")]
        [DefaultValue(Double.NaN)]
        double BracketingSpacing
        {
            get;
            set;
        }

        /// <summary>
        /// The empty-string default is metadata only. A string property that an implementation
        /// never assigns is null in C#, so readers of Company, Department, Field and the other
        /// strings should allow for null as well.
        /// </summary>
        [DefaultValue("")]
        string Company
        {
            get;
            set;
        }

        [DefaultValue("")]
        string Department
        {
            get;
            set;
        }

        [DefaultValue("")]
        string DesignEngineer
        {
            get;
            set;
        }

        /// <summary>
        /// An unassigned enum field holds the member whose value is 0. IpoSurfaceClose and the
        /// other enum defaults in this interface therefore hold only if the implementation assigns
        /// them, unless the named member happens to be 0.
        /// </summary>
        [DefaultValue(DesignMethodType.IpoSurfaceClose)]
        DesignMethodType DesignMethodType
        {
            get;
            set;
        }

        [DefaultValue(DesignSpacingType.NewSpacing)]
        DesignSpacingType DesignSpacingType
        {
            get;
            set;
        }

        /// <summary>
        /// DischargeCoefficient has no UnitMeasurement tag, and neither do SurfaceOffset,
        /// TransferFactorpProd or TransferFactorpProdpInj. None of them is tied to a unit category.
        /// </summary>
        [DefaultValue(Double.NaN)]
        double DischargeCoefficient
        {
            get;
            set;
        }

        [DefaultValue("")]
        string Field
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

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double KickoffPressure
        {
            get;
            set;
        }

        [UnitMeasurement("True_Vertical_Depth")]
        [DefaultValue(Double.NaN)]
        double LiquidLevelTop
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

        /// <summary>
        /// LoadingDP, LocatingDpValve, OperatingValveDP, MinSurfaceClosePD, SurfaceClosePD and
        /// SurfaceOffsetDP are tagged Pressure, while MinValveInjectionDP is tagged
        /// Differential_Pressure. Editing a tag moves the value into another unit category.
        /// </summary>
        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double LoadingDP
        {
            get;
            set;
        }

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double LocatingDpValve
        {
            get;
            set;
        }

        [DefaultValue("")]
        string Manufacturer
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

        /// <summary>
        /// Shares the Tube_Wall_Thickness tag with PortSize and ValveSize, so all three fall in the
        /// same unit category.
        /// </summary>
        [UnitMeasurement("Tube_Wall_Thickness")]
        [DefaultValue(Double.NaN)]
        double MinPortDiamaeter
        {
            get;
            set;
        }

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double MinSurfaceClosePD
        {
            get;
            set;
        }

        [UnitMeasurement("Liquid_Flowrate")]
        [DefaultValue(Double.NaN)]
        double MinUnloadingLiqRate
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

        [UnitMeasurement("Interval_Length")]
        [DefaultValue(Double.NaN)]
        double MinValveSpacing
        {
            get;
            set;
        }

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
        double OperatingProdPressure
        {
            get;
            set;
        }

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double OperatingValveDP
        {
            get;
            set;
        }

        [DefaultValue("")]
        string OperatingValveSeries
        {
            get;
            set;
        }

        [DefaultValue(OperatingValvesType.Orifice)]
        OperatingValvesType OperatingValvesType
        {
            get;
            set;
        }

        /// <summary>
        /// A false default matches the value a bool holds before assignment. For the four flags
        /// here (this one, OverrideOrificeCd, UseBracketingOption and WellAbsorbsFluid), an
        /// implementation that never sets them already agrees with the declared default.
        /// </summary>
        [DefaultValue(false)]
        bool OrificeAtOpValveLoc
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the same enum and default as TopUnloadingTempType, but the two are separate
        /// properties and are set independently.
        /// </summary>
        [DefaultValue(UnloadingTempType.Injection)]
        UnloadingTempType OtherUnloadingTempType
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

        [DefaultValue(false)]
        bool OverrideOrificeCd
        {
            get;
            set;
        }

        [UnitMeasurement("Tube_Wall_Thickness")]
        [DefaultValue(Double.NaN)]
        double PortSize
        {
            get;
            set;
        }

        /// <summary>
        /// Tagged Pressure here, whereas the generic equipment contract tags its PressureDrop with
        /// Differential_Pressure.
        /// </summary>
        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double PressureDrop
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

        [DefaultValue(ProdPressureCurveType.Model)]
        ProdPressureCurveType ProdPressCurveType
        {
            get;
            set;
        }

        /// <summary>
        /// The attribute's Type-and-string constructor converts this text into the same instant as
        /// default(DateTime). An implementation that never sets ReportDate therefore already equals
        /// its declared default.
        /// </summary>
        [DefaultValue(typeof (DateTime), "01/01/0001 00:00:00")]
        DateTime ReportDate
        {
            get;
            set;
        }

        [DefaultValue("")]
        string Series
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

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double SubtractPFromPtro
        {
            get;
            set;
        }

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double SurfaceClosePD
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

        [DefaultValue(Double.NaN)]
        double SurfaceOffset
        {
            get;
            set;
        }

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double SurfaceOffsetDP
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

        [UnitMeasurement("Temperature")]
        [DefaultValue(Double.NaN)]
        double TestRackTemperature
        {
            get;
            set;
        }

        [DefaultValue(UnloadingTempType.Injection)]
        UnloadingTempType TopUnloadingTempType
        {
            get;
            set;
        }

        [DefaultValue(TopValveLocationType.LiquidToSurface)]
        TopValveLocationType TopValveLocationType
        {
            get;
            set;
        }

        [DefaultValue(Double.NaN)]
        double TransferFactorpProd
        {
            get;
            set;
        }

        [DefaultValue(Double.NaN)]
        double TransferFactorpProdpInj
        {
            get;
            set;
        }

        [DefaultValue(TransferFactorType.PinjPprod)]
        TransferFactorType TransferFactorType
        {
            get;
            set;
        }

        [DefaultValue(TransferGradientDPType.InjectionPressure)]
        TransferGradientDPType TransferGradientDPType
        {
            get;
            set;
        }

        [DefaultValue(TransferGradientType.SurfaceOffset)]
        TransferGradientType TransferGradientType
        {
            get;
            set;
        }

        [DefaultValue(TreatTransferGradientType.OpeningPressure)]
        TreatTransferGradientType TreatTransferGradientType
        {
            get;
            set;
        }

        [UnitMeasurement("Pressure_Gradient")]
        [DefaultValue(Double.NaN)]
        double UnloadingGradient
        {
            get;
            set;
        }

        [UnitMeasurement("Pressure")]
        [DefaultValue(Double.NaN)]
        double UnloadingProdPressure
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

        [UnitMeasurement("Tube_Wall_Thickness")]
        [DefaultValue(Double.NaN)]
        double ValveSize
        {
            get;
            set;
        }

        [DefaultValue("")]
        string ValveType
        {
            get;
            set;
        }

        [DefaultValue(false)]
        bool WellAbsorbsFluid
        {
            get;
            set;
        }

        [DefaultValue("")]
        string WellName
        {
            get;
            set;
        }

        #endregion
    }
}
