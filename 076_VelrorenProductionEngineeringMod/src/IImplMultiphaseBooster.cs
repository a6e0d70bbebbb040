/*
 * Describes a multiphase booster as named equipment that holds a set of defined parameter bags and
 * one selected bag. It also holds operating values for power, pressure, pressure differential and
 * pressure ratio, all of which default to NaN.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplMultiphaseBooster : IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplMultiphaseBooster>
    {
        /// <summary>
        /// The bags live in this collection, but SelectedParameterBag is a separate settable
        /// reference, and nothing declared here requires the selected bag to be one of them.
        /// </summary>
        IDomainObjectCollection<IImplBoosterParameterBag> DefinedParameterBags
        { get; }

        [UnitMeasurement("Power")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double Power
        { get; set; }

        [UnitMeasurement("Pressure")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double Pressure
        { get; set; }

        [UnitMeasurement("Differential_Pressure")]
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double PressureDifferential
        { get; set; }

        /// <summary>
        /// PressureRatio carries no unit tag, while Pressure and PressureDifferential carry two
        /// different pressure tags.
        /// </summary>
        [System.ComponentModel.DefaultValue(Double.NaN)]
        System.Double PressureRatio
        { get; set; }

        IImplBoosterParameterBag SelectedParameterBag
        { get; set; }

    }
}
