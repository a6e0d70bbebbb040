#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplBoundaryPair in the schema.
	/// </summary>
	public interface IImplBoundaryPair : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplNamedItem, 
		global::System.IEquatable<IImplBoundaryPair>
	{
		
		/// <summary>
		/// There are no comments for BeanSize in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Choke_Size")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double BeanSize
		{
			// Unit is Choke_Size. Defaults to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for CasingHeadPressure in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Pressure")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double CasingHeadPressure
		{
			// Unit is Pressure, shared with the Pressure property.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for CompletionName in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		string CompletionName
		{
			// Defaults to an empty string, not null.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for ESPOperatingFrequency in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Frequency")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double ESPOperatingFrequency
		{
			// Unit is Frequency. Defaults to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for FlowDirectionType in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.FlowDirectionType), "Production")]
		global::Velroren.Production.Engineering.Model.StandardDomain.FlowDirectionType FlowDirectionType
		{
			// Default is the Production member of FlowDirectionType, named by string.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for FlowRateType in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.FlowRateType), "LiquidFlowRate")]
		global::Velroren.Production.Engineering.Model.StandardDomain.FlowRateType FlowRateType
		{
			// Default is the LiquidFlowRate member of FlowRateType, named by string.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for GasFlowRate in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_Flowrate")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double GasFlowRate
		{
			// GasFlowRate and InjectionRate both use the Gas_Flowrate unit.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for GLR in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double GLR
		{
			// GLR, GOR and GWR share the Gas_To_Liquid_Ratio unit.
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
		/// There are no comments for GWR in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double GWR
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for InjectionRate in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_Flowrate")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double InjectionRate
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for IsBottomCompletion in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool IsBottomCompletion
		{
			// IsBottomCompletion and IsSurfaceCondition both default to false.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for IsSurfaceCondition in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool IsSurfaceCondition
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for LastChanged in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(System.DateTime), "01/01/0001 00:00:00")]
		System.DateTime LastChanged
		{
			// The default is given as a string that parses to DateTime.MinValue; it depends on
			// parsing that string to land on the minimum date.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for LGR in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double LGR
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for LiquidFlowRate in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_Flowrate")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double LiquidFlowRate
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for LiquidLevel in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("True_Vertical_Depth")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double LiquidLevel
		{
			// Unit is True_Vertical_Depth. Defaults to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for MassFlowRate in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Mass_Flowrate")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double MassFlowRate
		{
			// Unit is Mass_Flowrate. Defaults to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for OGR in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double OGR
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for PCPOperatingSpeed in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Motor_Speed")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double PCPOperatingSpeed
		{
			// Unit is Motor_Speed. Defaults to NaN.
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
		/// There are no comments for UseGasRatio in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.GasOilRatioType), "GLR")]
		global::Velroren.Production.Engineering.Model.StandardDomain.GasOilRatioType UseGasRatio
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for UsePQCurve in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool UsePQCurve
		{
			// Defaults to false.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for UseWaterRatio in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.GasWaterRatioType), "WaterCut")]
		global::Velroren.Production.Engineering.Model.StandardDomain.GasWaterRatioType UseWaterRatio
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for WaterCut in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Water_Cut")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double WaterCut
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for WGR in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double WGR
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for BoundaryNode in the schema.
		/// </summary>
		IImplNamedItem BoundaryNode
		{
			// Typed as the general IImplNamedItem, so any named item can be assigned.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Operation in the schema.
		/// </summary>
		IImplOperation Operation
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for WellStreamNode in the schema.
		/// </summary>
		IImplSource WellStreamNode
		{
			// Typed as IImplSource.
			get;
			set;
		}
	}
}
#pragma warning restore 1591
