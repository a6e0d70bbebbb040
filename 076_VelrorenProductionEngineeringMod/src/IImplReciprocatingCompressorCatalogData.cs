/*
 * Extends the base pump catalog record with reciprocating-compressor limits: a maximum gas-rate
 * capacity, a minimum suction pressure, an interstage temperature and a stage count. The
 * compressor's performance curves hang off this record as a collection, and each curve points back
 * here through its ReciprocatingCompressorCatalogData property.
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
	public interface IImplReciprocatingCompressorCatalogData : IImplBaseCatalogPumpData, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplBaseCatalogPumpData>, IEquatable<IImplReciprocatingCompressorCatalogData>
	{
		[UnitMeasurement("Gas_Flowrate")]
		[DefaultValue(double.NaN)]
		double AbsMaxCapacity
		{
			get;
			set;
		}

		[UnitMeasurement("Pressure")]
		[DefaultValue(double.NaN)]
		double AbsMinSuctionPressure
		{
			get;
			set;
		}

		[UnitMeasurement("Temperature")]
		[DefaultValue(double.NaN)]
		double InterstageTemperature
		{
			get;
			set;
		}

		/// <summary>
		/// Being an int it cannot use NaN like the other fields, so int.MinValue is its declared
		/// default.
		/// </summary>
		[DefaultValue(int.MinValue)]
		int NumberStages
		{
			get;
			set;
		}

		/// <summary>
		/// Get-only, so curves are added to or removed from this collection in place rather than by
		/// assigning a new one.
		/// </summary>
		IDomainObjectCollection<IImplReciprocatingCompressorCurveData> PerformanceCurves
		{
			get;
		}
	}
}
