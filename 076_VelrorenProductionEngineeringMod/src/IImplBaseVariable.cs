/*
 * Describes a variable bound to a property on a model item: the base object, property name and
 * owner, display name, units, and its values as a string, a range and a value-type enum.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplBaseVariable : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplBaseVariable>
	{
		IImplNamedItem BaseObject { get; set; }

		[DefaultValue("")]
		string DisplayName { get; set; }

		[DefaultValue("")]
		string PropertyName { get; set; }

		IImplModelItem PropertyOwner { get; set; }

		[DefaultValue("")]
		string UnitMeasurementName { get; set; }

		[DefaultValue("")]
		string Units { get; set; }

		[DefaultValue("")]
		string Values { get; set; }

		IImplRange ValuesRange { get; set; }

		/// <summary>
		/// sensUndefined is the declared default, so a new variable has no value type until one is
		/// set.
		/// </summary>
		[DefaultValue(SensValuesType.sensUndefined)]
		SensValuesType ValuesType { get; set; }
	}
}
