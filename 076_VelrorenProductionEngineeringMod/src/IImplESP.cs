using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class ESP</summary>
	public partial interface IImplESP: IImplEquipment, IEquatable<IImplESP>
	{
		/// <summary>Interface implementation for BaseFrequency</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Frequency")]		 double BaseFrequency
		{
			// A DefaultValue of NaN marks the frequency as not yet entered; any comparison against
			// NaN is false, so code reading it must test with double.IsNaN.
			get;
			set;
		}

		/// <summary>Interface implementation for CableCatalogData</summary>
			
		 IImplCableCatalogData CableCatalogData
		{
			// Reference to shared catalogue data rather than a value, so it may be null until a
			// catalogue entry is assigned.
			get;
			set;
		}

		/// <summary>Interface implementation for CableLengthBelowPump</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Length")]		 double CableLengthBelowPump
		{
			get;
			set;
		}

		/// <summary>Interface implementation for CasingID</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Inside_Diameter")]		 double CasingID
		{
			// Tagged with the same Inside_Diameter measurement as Diameter, so both convert
			// through one unit family.
			get;
			set;
		}

		/// <summary>Interface implementation for CatalogData</summary>
			
		 IImplESPCatalogData CatalogData
		{
			get;
			set;
		}

		/// <summary>Interface implementation for CoefficientA</summary>
				[DefaultValue(double.NaN)]
		 double CoefficientA
		{
			// No unit attribute, so no unit conversion is applied to this coefficient.
			get;
			set;
		}

		/// <summary>Interface implementation for CoefficientB</summary>
				[DefaultValue(double.NaN)]
		 double CoefficientB
		{
			get;
			set;
		}

		/// <summary>Interface implementation for Diameter</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Inside_Diameter")]		 double Diameter
		{
			get;
			set;
		}

		/// <summary>Interface implementation for ESPMotorCatalogData</summary>
			
		 IImplESPMotorCatalogData ESPMotorCatalogData
		{
			get;
			set;
		}

		/// <summary>Interface implementation for FlowrateFactor</summary>
				[DefaultValue(double.NaN)]
		 double FlowrateFactor
		{
			// Unitless like HeadFactor and PowerFactor, so the value is stored and read without
			// conversion.
			get;
			set;
		}

		/// <summary>Interface implementation for GasSeparatorEfficiency</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Efficiency")]		 double GasSeparatorEfficiency
		{
			// Measured as Efficiency here, while the design operation tags the same quantity as
			// Percent, so copying between them crosses two unit families.
			get;
			set;
		}

		/// <summary>Interface implementation for HasGasSeparator</summary>
				[DefaultValue(false)]
		 bool HasGasSeparator
		{
			get;
			set;
		}

		/// <summary>Interface implementation for HeadFactor</summary>
				[DefaultValue(double.NaN)]
		 double HeadFactor
		{
			get;
			set;
		}

		/// <summary>Interface implementation for IsPowerCorrectionCalculated</summary>
				[DefaultValue(false)]
		 bool IsPowerCorrectionCalculated
		{
			get;
			set;
		}

		/// <summary>Interface implementation for Manufacturer</summary>
				[DefaultValue("")]
		 string Manufacturer
		{
			// Default is the empty string, not null, for catalogue identity strings.
			get;
			set;
		}

		/// <summary>Interface implementation for MaxFlowRate</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Liquid_Flowrate")]		 double MaxFlowRate
		{
			// MinFlowRate and MaxFlowRate share the Liquid_Flowrate unit; nothing in this contract
			// makes them ordered.
			get;
			set;
		}

		/// <summary>Interface implementation for MinFlowRate</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Liquid_Flowrate")]		 double MinFlowRate
		{
			get;
			set;
		}

		/// <summary>Interface implementation for Model</summary>
				[DefaultValue("")]
		 string Model
		{
			get;
			set;
		}

		/// <summary>Interface implementation for NumberOfPoles</summary>
				[DefaultValue(int.MinValue)]
		 int NumberOfPoles
		{
			// int.MinValue serves as the "not set" default for integer counts, since an int has no
			// NaN.
			get;
			set;
		}

		/// <summary>Interface implementation for NumberStages</summary>
				[DefaultValue(int.MinValue)]
		 int NumberStages
		{
			get;
			set;
		}

		/// <summary>Interface implementation for OperatingFrequency</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Frequency")]		 double OperatingFrequency
		{
			get;
			set;
		}

		/// <summary>Interface implementation for OperatingProductionRate</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Liquid_Flowrate")]		 double OperatingProductionRate
		{
			get;
			set;
		}

		/// <summary>Interface implementation for OverrideSlippageFactor</summary>
				[DefaultValue(false)]
		 bool OverrideSlippageFactor
		{
			// Default false leaves SlippageFactor unused until the override is switched on.
			get;
			set;
		}

		/// <summary>Interface implementation for PermanentMagnetMotor</summary>
				[DefaultValue(false)]
		 bool PermanentMagnetMotor
		{
			get;
			set;
		}

		/// <summary>Interface implementation for Power</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Power")]		 double Power
		{
			get;
			set;
		}

		/// <summary>Interface implementation for PowerCorrection</summary>
				[DefaultValue(false)]
		 bool PowerCorrection
		{
			get;
			set;
		}

		/// <summary>Interface implementation for PowerFactor</summary>
				[DefaultValue(double.NaN)]
		 double PowerFactor
		{
			get;
			set;
		}

		/// <summary>Interface implementation for RecombineGas</summary>
				[DefaultValue(false)]
		 bool RecombineGas
		{
			get;
			set;
		}

		/// <summary>Interface implementation for Series</summary>
				[DefaultValue("")]
		 string Series
		{
			get;
			set;
		}

		/// <summary>Interface implementation for SlippageFactor</summary>
				[DefaultValue(double.NaN)]
		 double SlippageFactor
		{
			get;
			set;
		}

		/// <summary>Interface implementation for UsePower</summary>
				[DefaultValue(false)]
		 bool UsePower
		{
			// UsePower and PowerCorrection are separate flags, each defaulting to false.
			get;
			set;
		}

		/// <summary>Interface implementation for UseStageByStageCalc</summary>
				[DefaultValue(false)]
		 bool UseStageByStageCalc
		{
			get;
			set;
		}

		/// <summary>Interface implementation for UseViscosityCorrection</summary>
				[DefaultValue(false)]
		 bool UseViscosityCorrection
		{
			get;
			set;
		}

		/// <summary>Interface implementation for ViscosityCorrectionType</summary>
				[DefaultValue(ViscosityCorrectionFactors.None)]
		 ViscosityCorrectionFactors ViscosityCorrectionType
		{
			// Default ViscosityCorrectionFactors.None pairs with UseViscosityCorrection defaulting
			// to false.
			get;
			set;
		}
	} //IImplESP
} //end of root namespace
