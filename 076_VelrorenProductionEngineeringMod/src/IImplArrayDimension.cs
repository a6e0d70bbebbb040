/*
 * Describes one named dimension of a tabular data item: an index, key, measurement and audit
 * fields. Its values are exposed as separate double, boolean, string and DateTime arrays. The
 * arrays have no setters, but a caller holding one can still change its elements.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplArrayDimension : IDomainObjectImpl, INuIdentifiable, IEquatable<IImplArrayDimension>
	{
		double[] DoubleValues { get; }

		bool[] BooleanValues { get; }

		[DefaultValue("")]
		string Description { get; set; }

		[DefaultValue("")]
		string DictionaryKey { get; set; }

		/// <summary>
		/// int.MinValue, not zero, is the declared default, so zero remains a usable id.
		/// </summary>
		[DefaultValue(int.MinValue)]
		[UnitMeasurement("No_Unit")]
		int Id { get; set; }

		[DefaultValue(int.MinValue)]
		int Index { get; set; }

		/// <summary>
		/// This default string parses to DateTime.MinValue.
		/// </summary>
		[DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
		[UnitMeasurement("NA")]
		DateTime InsertDate { get; set; }

		[DefaultValue("")]
		[UnitMeasurement("NA")]
		string InsertUser { get; set; }

		[DefaultValue("")]
		string Measurement { get; set; }

		[DefaultValue("")]
		string Name { get; set; }

		/// <summary>
		/// The owning tabular item; this is the only back-reference to it here.
		/// </summary>
		IImplTabularDataItem TabularDataItem { get; set; }

		string[] StringValues { get; }

		DateTime[] TimeValues { get; }

		[DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
		[UnitMeasurement("NA")]
		DateTime UpdateDate { get; set; }

		[DefaultValue("")]
		[UnitMeasurement("NA")]
		string UpdateUser { get; set; }
	}
}
