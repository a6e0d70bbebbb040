/*
 * Sets the base contract for model items by combining IDomainObjectImpl and INuIdentifiable. It
 * redeclares Id and the insert and update audit members with new to attach UnitMeasurement and
 * DefaultValue metadata.
 */
using System;
using System.ComponentModel;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplModelItem : IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>
	{

		/// <summary>
		/// Id defaults to Int32.MinValue rather than zero, and both audit dates default to
		/// DateTime.MinValue. The audit members use the NA unit category.
		/// </summary>
		[UnitMeasurement("No_Unit"), DefaultValue(Int32.MinValue)]
		new Int32 Id { get; set; }

		[UnitMeasurement("NA"), DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
		new DateTime InsertDate { get; set; }

		[UnitMeasurement("NA"), DefaultValue("")]
		new String InsertUser { get; set; }

		[UnitMeasurement("NA"), DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
		new DateTime UpdateDate { get; set; }

		[UnitMeasurement("NA"), DefaultValue("")]
		new String UpdateUser { get; set; }
	}
}
