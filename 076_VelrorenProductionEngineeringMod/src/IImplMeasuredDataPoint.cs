/*
 * Represents one measured point along a flow path. Depth, pressure, temperature and liquid holdup
 * all default to NaN, and two back-links point to calibration operations.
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
	/// <summary>
	/// Provides an interface for MeasuredDataPoint domain objects.
	/// </summary>
	public interface IImplMeasuredDataPoint : IImplModelItem, IEquatable<IImplMeasuredDataPoint>
	{

		#region Properties

		[UnitMeasurement("Percent"), DefaultValue(Double.NaN)]
		Double LiquidHoldup { get; set; }

		[UnitMeasurement("Measured_Depth"), DefaultValue(Double.NaN)]
		Double MeasuredDepth { get; set; }

		[UnitMeasurement("Pressure"), DefaultValue(Double.NaN)]
		Double Pressure { get; set; }

		[UnitMeasurement("Temperature"), DefaultValue(Double.NaN)]
		Double Temperature { get; set; }

		#endregion Properties

		/// <summary>
		/// IImplModelCalibrationOperation keeps separate FlowlineMeasuredData and
		/// WellLevelMeasuredData collections of these points. The two properties here let a point
		/// refer back to the operation from either side.
		/// </summary>
		IImplModelCalibrationOperation FlowlineModelCalibrationOperation { get; set; }

		IImplModelCalibrationOperation WellModelCalibrationOperation { get; set; }
	}
}
