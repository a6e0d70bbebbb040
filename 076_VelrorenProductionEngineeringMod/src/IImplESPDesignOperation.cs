using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class ESPDesignOperation</summary>
	public partial interface IImplESPDesignOperation: IImplSingleBranchOperation, IEquatable<IImplESPDesignOperation>
	{
		/// <summary>Interface implementation for DesignFrequency</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Frequency")]		 double DesignFrequency
		{
			// Paired with PumpBaseFrequency; both use the Frequency unit.
			get;
			set;
		}

		/// <summary>Interface implementation for DesignProductionRate</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Liquid_Flowrate")]		 double DesignProductionRate
		{
			get;
			set;
		}

		/// <summary>Interface implementation for FlowrateFactor</summary>
				[DefaultValue(double.NaN)]
		 double FlowrateFactor
		{
			get;
			set;
		}

		/// <summary>Interface implementation for GasSeparatorEfficiency</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Percent")]		 double GasSeparatorEfficiency
		{
			// Tagged Percent here, whereas IImplESP uses Efficiency for the same name, so values
			// move between them only through unit conversion.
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

		/// <summary>Interface implementation for OutletPressure</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Pressure")]		 double OutletPressure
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

		/// <summary>Interface implementation for PumpBaseFrequency</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Frequency")]		 double PumpBaseFrequency
		{
			get;
			set;
		}

		/// <summary>Interface implementation for PumpCatalogData</summary>
			
		 IImplESPCatalogData PumpCatalogData
		{
			// Catalogue data for the pump being designed; it may be null until one is chosen.
			get;
			set;
		}

		/// <summary>Interface implementation for PumpDepth</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Measured_Depth")]		 double PumpDepth
		{
			// Measured_Depth is a distance along the well path, not a vertical depth.
			get;
			set;
		}

		/// <summary>Interface implementation for PumpDiameter</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Inside_Diameter")]		 double PumpDiameter
		{
			get;
			set;
		}

		/// <summary>Interface implementation for PumpManufacturer</summary>
				[DefaultValue("")]
		 string PumpManufacturer
		{
			get;
			set;
		}

		/// <summary>Interface implementation for PumpMaxFlowRate</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Liquid_Flowrate")]		 double PumpMaxFlowRate
		{
			get;
			set;
		}

		/// <summary>Interface implementation for PumpMinFlowRate</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Liquid_Flowrate")]		 double PumpMinFlowRate
		{
			get;
			set;
		}

		/// <summary>Interface implementation for PumpModel</summary>
				[DefaultValue("")]
		 string PumpModel
		{
			get;
			set;
		}

		/// <summary>Interface implementation for PumpNumberStages</summary>
				[DefaultValue(int.MinValue)]
		[UnitMeasurementAttribute("Dimensionless")]		 int PumpNumberStages
		{
			// The only integer field here with a Dimensionless unit tag; int.MinValue marks it as
			// unset.
			get;
			set;
		}

		/// <summary>Interface implementation for PumpOperatingFrequency</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Frequency")]		 double PumpOperatingFrequency
		{
			get;
			set;
		}

		/// <summary>Interface implementation for PumpReference</summary>
				[DefaultValue("")]
		 string PumpReference
		{
			// Empty string by default, like the other pump identity strings.
			get;
			set;
		}

		/// <summary>Interface implementation for PumpSeries</summary>
				[DefaultValue("")]
		 string PumpSeries
		{
			get;
			set;
		}

		/// <summary>Interface implementation for ReplacePumps</summary>
				[DefaultValue(false)]
		 bool ReplacePumps
		{
			// Default false.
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
			get;
			set;
		}
	} //IImplESPDesignOperation
} //end of root namespace
