/*
 * Describes the pump equipment named PCP. It covers a catalog data reference, coefficients and
 * factors, geometry, speeds, rates, power values, a gas separator and flags that switch
 * corrections and modes on. Every number defaults to NaN and every flag to false in DefaultValue
 * metadata, so an instance built from declared defaults has no working values until they are
 * filled in.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplPCP : IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplPCP>
    {
        /// <summary>
        /// BaseSpeed and OperatingSpeed share the Motor_Speed tag.
        /// </summary>
        [UnitMeasurement("Motor_Speed")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double BaseSpeed
        { get; set; }

        /// <summary>
        /// CasingID, Diameter and RodDiameter all carry the Inside_Diameter tag, including the two
        /// whose names do not say inside diameter.
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double CasingID
        { get; set; }

        /// <summary>
        /// CatalogData is a settable reference to an IImplPCPCatalogData, whose PerformanceCurve
        /// holds the curve points, while the scalar coefficients and factors stay on the pump
        /// itself.
        /// </summary>
        IImplPCPCatalogData CatalogData
        { get; set; }

        /// <summary>
        /// CoefficientA, CoefficientB, FlowrateFactor, HeadFactor, PowerFactor and SpeedFactor
        /// carry no unit tag.
        /// </summary>
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double CoefficientA
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double CoefficientB
        { get; set; }

        [UnitMeasurement("Inside_Diameter")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double Diameter
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double FlowrateFactor
        { get; set; }

        /// <summary>
        /// GasSeparatorEfficiency is tagged as an efficiency and is stored separately from
        /// HasGasSeparator, which starts out false.
        /// </summary>
        [UnitMeasurement("Efficiency")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double GasSeparatorEfficiency
        { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        System.Boolean HasGasSeparator
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double HeadFactor
        { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        System.Boolean IsTopDrive
        { get; set; }

        /// <summary>
        /// Manufacturer and Model are plain strings that default to empty; Model here is text,
        /// unlike the IImplModel references in other interfaces.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        System.String Manufacturer
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String Model
        { get; set; }

        /// <summary>
        /// NominalFlowRate and OperatingProductionRate both carry the Liquid_Flowrate tag.
        /// </summary>
        [UnitMeasurement("Liquid_Flowrate")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double NominalFlowRate
        { get; set; }

        [UnitMeasurement("Liquid_Flowrate")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double OperatingProductionRate
        { get; set; }

        [UnitMeasurement("Motor_Speed")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double OperatingSpeed
        { get; set; }

        /// <summary>
        /// Power is a value tagged as power, while UsePower and PowerCorrection are separate flags
        /// that both default to false.
        /// </summary>
        [UnitMeasurement("Power")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double Power
        { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        System.Boolean PowerCorrection
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double PowerFactor
        { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        System.Boolean RecombineGas
        { get; set; }

        [UnitMeasurement("Inside_Diameter")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double RodDiameter
        { get; set; }

        /// <summary>
        /// SlipFactor is tagged Dimensionless, unlike the other factors on this pump, which carry
        /// no tag at all.
        /// </summary>
        [UnitMeasurement("Dimensionless")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double SlipFactor
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double SpeedFactor
        { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        System.Boolean UsePower
        { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        System.Boolean UseViscosityCorrection
        { get; set; }

    }
}
