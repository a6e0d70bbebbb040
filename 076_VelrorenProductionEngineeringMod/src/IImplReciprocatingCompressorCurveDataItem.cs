/*
 * Holds one point on a reciprocating compressor curve: a gas flow rate, the efficiency and power
 * at that rate, and a suction pressure. Each value is tagged with its unit category and declares
 * NaN as its default. The point reaches its parent curve through ReciprocatingCompressorCurveData.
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
	public interface IImplReciprocatingCompressorCurveDataItem : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplReciprocatingCompressorCurveDataItem>
	{
		[UnitMeasurement("Efficiency")]
		[DefaultValue(double.NaN)]
		double Efficiency
		{
			get;
			set;
		}

		[UnitMeasurement("Gas_Flowrate")]
		[DefaultValue(double.NaN)]
		double Flowrate
		{
			get;
			set;
		}

		[UnitMeasurement("Power")]
		[DefaultValue(double.NaN)]
		double Power
		{
			get;
			set;
		}

		IImplReciprocatingCompressorCurveData ReciprocatingCompressorCurveData
		{
			get;
			set;
		}

		/// <summary>
		/// Kept on each point, separate from the parent curve's own Pressure field, and both use
		/// the Pressure unit category.
		/// </summary>
		[UnitMeasurement("Pressure")]
		[DefaultValue(double.NaN)]
		double SuctionPressure
		{
			get;
			set;
		}
	}
}
