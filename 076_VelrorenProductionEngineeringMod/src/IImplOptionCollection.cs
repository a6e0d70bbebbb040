/*
 * Holds a set of options with a numeric Id and audit fields recording who inserted and updated it
 * and when. Unlike the other interfaces in this document, it does not extend IImplModelItem and
 * builds only on IDomainObjectImpl and INuIdentifiable.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplOptionCollection : IDomainObjectImpl, INuIdentifiable, IEquatable<IImplOptionCollection>
    {
        /// <summary>
        /// Id defaults to Int32.MinValue rather than 0 in metadata, so a stored 0 still differs
        /// from the declared default.
        /// </summary>
        [UnitMeasurement("No_Unit")]
        [System.ComponentModel.DefaultValue(Int32.MinValue)]
        System.Int32 Id
        { get; set; }

        /// <summary>
        /// The date defaults are written as strings that DefaultValueAttribute converts to DateTime
        /// through the type's converter, and the result equals DateTime.MinValue.
        /// </summary>
        [UnitMeasurement("NA")]
        [System.ComponentModel.DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
        DateTime InsertDate
        { get; set; }

        [UnitMeasurement("NA")]
        [System.ComponentModel.DefaultValue("")]
        System.String InsertUser
        { get; set; }

        IDomainObjectCollection<IImplOption> Options
        { get; }

        [UnitMeasurement("NA")]
        [System.ComponentModel.DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
        DateTime UpdateDate
        { get; set; }

        [UnitMeasurement("NA")]
        [System.ComponentModel.DefaultValue("")]
        System.String UpdateUser
        { get; set; }


    }
}
