#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplBlackOilThermalData in the schema.
	/// </summary>
	public interface IImplBlackOilThermalData : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem, 
		global::System.IEquatable<IImplBlackOilThermalData>
	{
		
		/// <summary>
		/// There are no comments for EnthalpyCalcMethod in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.EnthalpyCalculationMethod), "Method1983")]
		global::Velroren.Production.Engineering.Model.StandardDomain.EnthalpyCalculationMethod EnthalpyCalcMethod
		{
			// Default is the Method1983 member of EnthalpyCalculationMethod, named by string.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for GasConductivity in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Thermal_Conductivity")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double GasConductivity
		{
			// Conductivities use the Thermal_Conductivity unit for gas, oil and water alike; all
			// default to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for GasHeatCapacity in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Heat_Capacity")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double GasHeatCapacity
		{
			// Heat capacities use the Heat_Capacity unit for gas, oil and water alike; all default
			// to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for LatentHeatOfVaporization in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Heat_Per_Mass")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double LatentHeatOfVaporization
		{
			// Unit is Heat_Per_Mass. Defaults to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for OilConductivity in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Thermal_Conductivity")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double OilConductivity
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for OilHeatCapacity in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Heat_Capacity")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double OilHeatCapacity
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for WaterConductivity in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Thermal_Conductivity")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double WaterConductivity
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for WaterHeatCapacity in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Heat_Capacity")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double WaterHeatCapacity
		{
			get;
			set;
		}
	}
}
#pragma warning restore 1591
