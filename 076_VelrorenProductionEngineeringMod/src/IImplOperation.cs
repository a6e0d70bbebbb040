/*
 * Describes the shape shared by operations: the model and study an operation belongs to, a context
 * item, its boundary conditions, rate constraints and sensitivity variables, an option collection,
 * and the pressure and temperature condition that flow rates refer to. The network simulation and
 * nodal analysis operations in this document build on it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplOperation : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplOperation>
    {
        /// <summary>
        /// BoundaryConditions, RateConstraints and SensitivityList have no setter and are edited in
        /// place, while Options is a settable reference to a whole IImplOptionCollection that can
        /// be swapped.
        /// </summary>
        IDomainObjectCollection<IImplBoundaryPair> BoundaryConditions
        { get; }

        /// <summary>
        /// Context is typed as the general IImplModelItem, so any model item fits here.
        /// </summary>
        IImplModelItem Context
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String Description
        { get; set; }

        /// <summary>
        /// FlowRateCondition defaults to StockTank, and the condition pressure and temperature that
        /// follow it carry their own unit tags and default to NaN.
        /// </summary>
        [System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.FlowRateCondition.StockTank)]
        FlowRateCondition FlowRateCondition
        { get; set; }

        [UnitMeasurement("Pressure")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double FlowRateConditionPressure
        { get; set; }

        [UnitMeasurement("Temperature")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double FlowRateConditionTemperature
        { get; set; }

        IImplModel Model
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String Name
        { get; set; }

        [System.ComponentModel.DefaultValue("")]
        System.String OperationID
        { get; set; }

        IImplOptionCollection Options
        { get; set; }

        IDomainObjectCollection<IImplRateConstraintItem> RateConstraints
        { get; }

        IDomainObjectCollection<IImplSensitivityVariable> SensitivityList
        { get; }

        IImplStudy Study
        { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        System.Boolean UsePhaseRatio
        { get; set; }

    }
}
