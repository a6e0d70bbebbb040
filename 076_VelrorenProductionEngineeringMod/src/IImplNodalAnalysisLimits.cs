/*
 * Holds the limits a nodal analysis uses. It has flags that turn inflow and outflow limiting on,
 * point counts for each side, maximum rates tagged as gas, liquid and mass, a MaxFlowRateType and
 * a maximum outflow pressure.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplNodalAnalysisLimits : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNodalAnalysisLimits>
    {
        /// <summary>
        /// InflowPoints and OutflowPoints are typed as double, not int, and default to NaN. A
        /// caller that needs a count must deal with NaN before converting, because casting NaN to
        /// int in an unchecked context gives an unspecified result.
        /// </summary>
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double InflowPoints
        { get; set; }

        /// <summary>
        /// LimitInflow and LimitOutflow both default to false in metadata, independently of
        /// whatever maximum values are stored.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        System.Boolean LimitInflow
        { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        System.Boolean LimitOutflow
        { get; set; }

        [System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.FlowRateType.LiquidFlowRate)]
        FlowRateType MaxFlowRateType
        { get; set; }

        [UnitMeasurement("Gas_Flowrate")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double MaxGasRate
        { get; set; }

        [UnitMeasurement("Liquid_Flowrate")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double MaxLiquidRate
        { get; set; }

        [UnitMeasurement("Mass_Flowrate")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double MaxMassRate
        { get; set; }

        [UnitMeasurement("Pressure")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double MaxOutflowPressure
        { get; set; }

        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double OutflowPoints
        { get; set; }


    }
}
