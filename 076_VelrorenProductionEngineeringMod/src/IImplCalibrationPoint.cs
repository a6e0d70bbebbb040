#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplCalibrationPoint in the schema.
	/// </summary>
	public interface IImplCalibrationPoint : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem, 
		global::System.IEquatable<IImplCalibrationPoint>
	{
		
		/// <summary>
		/// There are no comments for Pressure in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Pressure")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double Pressure
		{
			// Pressure and Temperature default to NaN and carry the Pressure and Temperature
			// units.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Temperature in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double Temperature
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Value in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double Value
		{
			// Value has no unit attribute and defaults to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Collection in the schema.
		/// </summary>
		IImplCalibrationCollection Collection
		{
			// Settable back-reference to the owning IImplCalibrationCollection.
			get;
			set;
		}
	}
}
#pragma warning restore 1591
