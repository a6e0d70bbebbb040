/*
 * Describes named equipment with three added-rate values tagged as gas, liquid and mass, an
 * untagged Adder and Scaler, a FlowRateType for the adder and a flag for multiplier use. Every
 * number defaults to NaN in DefaultValue metadata.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplMultiplierAdder : IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplMultiplierAdder>
    {
        /// <summary>
        /// The three Added properties differ only in their unit tags, and each of them defaults to
        /// NaN.
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double AddedGas
        { get; set; }

        [UnitMeasurement("Liquid_Flowrate")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double AddedLiquid
        { get; set; }

        [UnitMeasurement("Mass_Flowrate")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double AddedMass
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double Adder
        { get; set; }

        /// <summary>
        /// AdderRateType defaults to LiquidFlowRate, which is also the default FlowRateType in
        /// IImplNodalAnalysisLimits and IImplPQCurve.
        /// </summary>
        [System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.FlowRateType.LiquidFlowRate)]
        FlowRateType AdderRateType
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double Scaler
        { get; set; }

        /// <summary>
        /// UseAsMultiplier defaults to false while Scaler defaults to NaN, and any arithmetic done
        /// with a NaN Scaler yields NaN until a real value is set.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        System.Boolean UseAsMultiplier
        { get; set; }

    }
}
