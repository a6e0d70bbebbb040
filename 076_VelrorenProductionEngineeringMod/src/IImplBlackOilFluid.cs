#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	
	
	/// <summary>
	/// There are no comments for Velroren.Production.Engineering.Model.StandardDomain.IImplBlackOilFluid in the schema.
	/// </summary>
	public interface IImplBlackOilFluid : 
		global::Velroren.Production.Engineering.Model.StandardDomain.IImplFluid, 
		global::System.IEquatable<IImplBlackOilFluid>
	{
		
		/// <summary>
		/// There are no comments for API in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("API_Oil_Gravity")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double API
		{
			// Unit is API_Oil_Gravity. Defaults to double.NaN, so an unset value cannot be
			// mistaken for zero and any arithmetic with it yields NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for CO2Fraction in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Mole_Fraction")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double CO2Fraction
		{
			// The mole-fraction properties CO2Fraction, COFraction, H2Fraction, H2SFraction and
			// N2Fraction all default to NaN rather than zero, so an unset fraction differs from an
			// explicit zero.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for COFraction in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Mole_Fraction")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double COFraction
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for DeadOilDensity in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Density")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double DeadOilDensity
		{
			// Unit is Density. The default is NaN; UseDeadOilDensity defaults to false.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for DeadOilTemperature1 in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Oil_Temperature")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double DeadOilTemperature1
		{
			// DeadOilTemperature1 and DeadOilTemperature2 pair with DeadOilViscosity1 and
			// DeadOilViscosity2 by their number suffix; all four default to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for DeadOilTemperature2 in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Oil_Temperature")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double DeadOilTemperature2
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for DeadOilViscosity1 in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Oil_Viscosity")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double DeadOilViscosity1
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for DeadOilViscosity2 in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Oil_Viscosity")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double DeadOilViscosity2
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for DeadOilViscosityCorr in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.DeadOilViscosityCorrelation), "BeggsAndRobinson")]
		global::Velroren.Production.Engineering.Model.StandardDomain.DeadOilViscosityCorrelation DeadOilViscosityCorr
		{
			// Default is the BeggsAndRobinson member of DeadOilViscosityCorrelation, given by name
			// as a string, so renaming that enum member breaks the default.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for GasSpecificGravity in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_Gravity")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double GasSpecificGravity
		{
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
			// GLR, GOR and GWR share the Gas_To_Liquid_Ratio unit. UseGasRatio defaults to the GLR
			// member of GasOilRatioType.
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
		/// There are no comments for H2Fraction in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Mole_Fraction")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double H2Fraction
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for H2SFraction in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Mole_Fraction")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double H2SFraction
		{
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
			// LGR, OGR and WGR share the Liquid_To_Gas_Ratio unit and default to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for LiquidViscosityCalc in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.EmulsionViscosityMethod), "KendallMonroe")]
		global::Velroren.Production.Engineering.Model.StandardDomain.EmulsionViscosityMethod LiquidViscosityCalc
		{
			// Default is the KendallMonroe member of EmulsionViscosityMethod, named by string.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for LiveOilViscosityCorr in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.LiveOilViscosityCorrelation), "BeggsAndRobinson")]
		global::Velroren.Production.Engineering.Model.StandardDomain.LiveOilViscosityCorrelation LiveOilViscosityCorr
		{
			// Default is the BeggsAndRobinson member of LiveOilViscosityCorrelation, named by
			// string.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for N2Fraction in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Mole_Fraction")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double N2Fraction
		{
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
		/// There are no comments for Richardsonkoiw in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double Richardsonkoiw
		{
			// Richardsonkoiw and Richardsonkwio carry no unit attribute and default to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for Richardsonkwio in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double Richardsonkwio
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for UndersaturatedOilViscosityCorr in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.UndersaturatedOilViscosityCorrelation), "BergmanAndSutton")]
		global::Velroren.Production.Engineering.Model.StandardDomain.UndersaturatedOilViscosityCorrelation UndersaturatedOilViscosityCorr
		{
			// Default is the BergmanAndSutton member of UndersaturatedOilViscosityCorrelation,
			// named by string.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for UndersaturatedOilViscosityParA in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double UndersaturatedOilViscosityParA
		{
			// UndersaturatedOilViscosityParA and ParB carry no unit attribute and default to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for UndersaturatedOilViscosityParB in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double UndersaturatedOilViscosityParB
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for UseBraunerUllmanEquation in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool UseBraunerUllmanEquation
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for UseDeadOilDensity in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(false)]
		bool UseDeadOilDensity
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
			// Default is GLR, named by string; this must stay a member name of GasOilRatioType.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for UserWatercutCutOff in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Water_Cut")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double UserWatercutCutOff
		{
			// Unit is Water_Cut, the same unit as WaterCut.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for UseWaterRatio in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::Velroren.Production.Engineering.Model.StandardDomain.GasWaterRatioType), "WaterCut")]
		global::Velroren.Production.Engineering.Model.StandardDomain.GasWaterRatioType UseWaterRatio
		{
			// Default is the WaterCut member of GasWaterRatioType, named by string.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for VandUserk1 in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double VandUserk1
		{
			// VandUserk1 and VandUserk2 are unitless and default to NaN.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for VandUserk2 in the schema.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double VandUserk2
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for ViscosityData in the schema.
		/// </summary>
		global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplViscosityPoint> ViscosityData
		{
			// Get-only, so callers change the collection's contents and never replace the
			// collection itself.
			get;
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
		/// There are no comments for WaterSpecificGravity in the schema.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Water_Gravity")]
		[global::System.ComponentModel.DefaultValue(double.NaN)]
		double WaterSpecificGravity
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
		/// There are no comments for CalibrationData in the schema.
		/// </summary>
		IImplBlackOilCalibration CalibrationData
		{
			// CalibrationData, EmulsionData and ThermalData are settable references with no
			// default attribute.
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for EmulsionData in the schema.
		/// </summary>
		IImplEmulsionCollection EmulsionData
		{
			get;
			set;
		}
		
		/// <summary>
		/// There are no comments for ThermalData in the schema.
		/// </summary>
		IImplBlackOilThermalData ThermalData
		{
			get;
			set;
		}
	}
}
#pragma warning restore 1591
