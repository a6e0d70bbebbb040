using System;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Scalar value holder. ItemValueType tells which of the typed value properties holds the
	/// value.
	/// </summary>
	public interface IScalarDataItem
	{
		bool BooleanValue { get; set; }

		double DoubleValue { get; set; }
		
		/// <summary>
		/// Used for integer values. Property name avoids conflict with NuObject.Id
		/// </summary>
		int IntegerValue { get; set; }
		/// <summary>
		/// Unit of measurement for the stored value.
		/// </summary>
		string ItemValueMeasurement { get; set; }
		TypeCode ItemValueType { get; set; }

		string StringValue { get; set; }
	}
}
