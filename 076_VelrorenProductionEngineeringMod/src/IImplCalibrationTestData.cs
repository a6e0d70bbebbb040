#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplCalibrationTestData in the schema.
	/// </summary>
	public interface IImplCalibrationTestData : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem, 
		global::System.IEquatable<IImplCalibrationTestData>
	{
		
		/// <summary>
		/// There are no comments for GasViscosity in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_Viscosity")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double GasViscosity
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for GasZFactor in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double GasZFactor
		{
			// GasZFactor, OFVF and Weight use the Dimensionless unit.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for GOR in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double GOR
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for OFVF in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double OFVF
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for OilDensity in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Density")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double OilDensity
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for OilViscosity in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Oil_Viscosity")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double OilViscosity
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Pressure in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Pressure")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double Pressure
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Weight in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Dimensionless")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double Weight
		{
			// Defaults to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for SinglePointCalibration in the schema.
		/// </summary>
		IImplSinglePointCalibration SinglePointCalibration
		{
			// Settable reference to an IImplSinglePointCalibration.
			get;
			set;
		}
	}
}
#pragma warning restore 1591
