/*
 * Holds one point of a pressure-rate curve: a pressure, three flow rates tagged as gas, liquid and
 * mass, and a settable reference back to the IImplPQCurve that owns the point.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplPQData : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplPQData>
    {
        /// <summary>
        /// All three rates default to NaN, so a point can have one rate set and the others left
        /// NaN; the unset ones must be detected with Double.IsNaN, since NaN == NaN is false.
        /// </summary>
        [UnitMeasurement("Gas_Flowrate")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double GasFlowRate
        { get; set; }

        [UnitMeasurement("Liquid_Flowrate")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double LiquidFlowRate
        { get; set; }

        [UnitMeasurement("Mass_Flowrate")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double MassFlowRate
        { get; set; }

        IImplPQCurve PQCurve
        { get; set; }

        [UnitMeasurement("Pressure")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double Pressure
        { get; set; }


    }
}
