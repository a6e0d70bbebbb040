#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplCalibrationFactorData in the schema.
	/// </summary>
	public interface IImplCalibrationFactorData : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem, 
		global::System.IEquatable<IImplCalibrationFactorData>
	{
		
		/// <summary>
		/// There are no comments for Factor in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double Factor
		{
			// Factor, Max and Min are Dimensionless and default to NaN; comparisons against unset
			// Min or Max are always false.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Max in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double Max
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Min in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double Min
		{
			get;
			set;
		}
	}
}
#pragma warning restore 1591
