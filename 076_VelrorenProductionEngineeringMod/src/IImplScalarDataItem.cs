/*
 * Holds one scalar value in a result. It has a slot for each value kind (Boolean, double, int and
 * string), a measurement name, and a TypeCode for the kind. Each slot has its own declared
 * default: false, NaN, int.MinValue or an empty string.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplScalarDataItem : IImplUnstructureDataItem, IImplDataItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplDataItem>, IEquatable<IImplUnstructureDataItem>, IEquatable<IImplScalarDataItem>
	{
		[DefaultValue(false)]
		bool BooleanValue
		{
			get;
			set;
		}

		[DefaultValue(double.NaN)]
		double DoubleValue
		{
			get;
			set;
		}

		[DefaultValue(int.MinValue)]
		int IntegerValue
		{
			get;
			set;
		}

		[DefaultValue("")]
		string ItemValueMeasurement
		{
			get;
			set;
		}

		/// <summary>
		/// The declared default, TypeCode.Empty, names no value kind, which matches a newly created
		/// item.
		/// </summary>
		[DefaultValue(TypeCode.Empty)]
		TypeCode ItemValueType
		{
			get;
			set;
		}

		[DefaultValue("")]
		string StringValue
		{
			get;
			set;
		}
	}
}
