/*
 * Adds manufacturer, model, base and operating speeds and a show-power flag to a pump catalog
 * entry.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplBaseCatalogPumpData : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplBaseCatalogPumpData>
	{
		/// <summary>
		/// BaseSpeed and OperatingSpeed both carry the Motor_Speed unit tag, so they share one unit
		/// system. Both default to NaN.
		/// </summary>
		[DefaultValue(double.NaN)]
		[UnitMeasurement("Motor_Speed")]
		double BaseSpeed { get; set; }

		[DefaultValue("")]
		string Manufacturer { get; set; }

		[DefaultValue("")]
		string Model { get; set; }

		[DefaultValue(double.NaN)]
		[UnitMeasurement("Motor_Speed")]
		double OperatingSpeed { get; set; }

		[DefaultValue(false)]
		bool ShowPower { get; set; }
	}
}
