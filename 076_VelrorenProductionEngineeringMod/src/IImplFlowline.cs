using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class Flowline</summary>
	public partial interface IImplFlowline: IImplEquipment, IEquatable<IImplFlowline>
	{
		/// <summary>Interface implementation for AmbientAirTemperature</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Temperature")]		 double AmbientAirTemperature
		{
			// Air, water and single ambient temperatures are held as separate fields;
			// AmbientFluidType defaults to Air and AmbientTemperatureOptions to InputSingleValue.
			get;
			set;
		}

		/// <summary>Interface implementation for AmbientFluidType</summary>
				[DefaultValue(AmbientFluidType.Air)]
		 AmbientFluidType AmbientFluidType
		{
			get;
			set;
		}

		/// <summary>Interface implementation for AmbientTemperature</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Temperature")]		 double AmbientTemperature
		{
			get;
			set;
		}

		/// <summary>Interface implementation for AmbientTemperatureOptions</summary>
				[DefaultValue(AmbientTemperatureOptions.InputSingleValue)]
		 AmbientTemperatureOptions AmbientTemperatureOptions
		{
			get;
			set;
		}

		/// <summary>Interface implementation for AmbientWaterTemperature</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Temperature")]		 double AmbientWaterTemperature
		{
			get;
			set;
		}

		/// <summary>Interface implementation for DepthAtStart</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Elevation")]		 double DepthAtStart
		{
			// DepthAtStart, ElevationDifference, PlatformHeight and SeabedDepth all share the
			// Elevation unit.
			get;
			set;
		}

		/// <summary>Interface implementation for DetailedGeographicSurveys</summary>
			
		 IDomainObjectCollection<IImplDetailedGeographicSurvey> DetailedGeographicSurveys
		{
			// There are three getter-only survey collections, for detailed, deviation and simple
			// surveys.
			get;
		}

		/// <summary>Interface implementation for DetailedModel</summary>
				[DefaultValue(false)]
		 bool DetailedModel
		{
			get;
			set;
		}

		/// <summary>Interface implementation for DeviationSurveyCalc</summary>
				[DefaultValue(DistanceType.measuredDistance)]
		 DistanceType DeviationSurveyCalc
		{
			// Default measuredDistance, the same as GeothermalSurveyIndex.
			get;
			set;
		}

		/// <summary>Interface implementation for DeviationSurveys</summary>
			
		 IDomainObjectCollection<IImplBasicDeviationSurvey> DeviationSurveys
		{
			get;
		}

		/// <summary>Interface implementation for ElevationDifference</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Elevation")]		 double ElevationDifference
		{
			get;
			set;
		}

		/// <summary>Interface implementation for EnterSurveyLength</summary>
				[DefaultValue(false)]
		 bool EnterSurveyLength
		{
			get;
			set;
		}

		/// <summary>Interface implementation for GeoSurveys</summary>
			
		 IDomainObjectCollection<IImplFlowlineGeothermalSurvey> GeoSurveys
		{
			get;
		}

		/// <summary>Interface implementation for GeothermalSurveyIndex</summary>
				[DefaultValue(DistanceType.measuredDistance)]
		 DistanceType GeothermalSurveyIndex
		{
			get;
			set;
		}

		/// <summary>Interface implementation for HorizontalDistance</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Distance")]		 double HorizontalDistance
		{
			// HorizontalDistance and MeasuredDistance both use the Distance unit.
			get;
			set;
		}

		/// <summary>Interface implementation for IsDowncomer</summary>
				[DefaultValue(false)]
		 bool IsDowncomer
		{
			get;
			set;
		}

		/// <summary>Interface implementation for IsFlipped</summary>
				[DefaultValue(false)]
		 bool IsFlipped
		{
			get;
			set;
		}

		/// <summary>Interface implementation for MeasuredDistance</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Distance")]		 double MeasuredDistance
		{
			get;
			set;
		}

		/// <summary>Interface implementation for OverrideCorrelation</summary>
			
		 IImplFlowCorrelation OverrideCorrelation
		{
			// Reference that may be null; it sits beside the OverrideCorrosion and OverrideMAOP
			// flags.
			get;
			set;
		}

		/// <summary>Interface implementation for OverrideCorrosion</summary>
				[DefaultValue(false)]
		 bool OverrideCorrosion
		{
			get;
			set;
		}

		/// <summary>Interface implementation for OverrideDeWaardCorrosionModel</summary>
			
		 IImplDeWaardCorrosionModel OverrideDeWaardCorrosionModel
		{
			// Model reference kept separately from the OverrideCorrosion flag.
			get;
			set;
		}

		/// <summary>Interface implementation for OverrideMAOP</summary>
				[DefaultValue(false)]
		 bool OverrideMAOP
		{
			get;
			set;
		}

		/// <summary>Interface implementation for OverrideMAOPModel</summary>
			
		 IImplMAOPModel OverrideMAOPModel
		{
			// Model reference kept separately from the OverrideMAOP flag.
			get;
			set;
		}

		/// <summary>Interface implementation for OverrideTpaCorrosionModel</summary>
			
		 IImplTpaCorrosionModel OverrideTpaCorrosionModel
		{
			get;
			set;
		}

		/// <summary>Interface implementation for OverrideTransferOptions</summary>
			
		 IImplHeatTransferOptions OverrideTransferOptions
		{
			get;
			set;
		}

		/// <summary>Interface implementation for PlatformHeight</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Elevation")]		 double PlatformHeight
		{
			get;
			set;
		}

		/// <summary>Interface implementation for SeabedDepth</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Elevation")]		 double SeabedDepth
		{
			get;
			set;
		}

		/// <summary>Interface implementation for Section</summary>
			
		 IImplPipe Section
		{
			get;
			set;
		}

		/// <summary>Interface implementation for ShowAsRiser</summary>
				[DefaultValue(false)]
		 bool ShowAsRiser
		{
			get;
			set;
		}

		/// <summary>Interface implementation for SimpleGeographicSurveys</summary>
			
		 IDomainObjectCollection<IImplSimpleGeographicSurvey> SimpleGeographicSurveys
		{
			get;
		}

		/// <summary>Interface implementation for SurfaceTemperature</summary>
				[DefaultValue(false)]
		 bool SurfaceTemperature
		{
			// Despite the name, a flag rather than a temperature.
			get;
			set;
		}

		/// <summary>Interface implementation for UndulationRate</summary>
				[DefaultValue(double.NaN)]
		 double UndulationRate
		{
			// Unitless and NaN until entered.
			get;
			set;
		}


		/// <summary>Interface implementation for UseDepth</summary>
				[DefaultValue(false)]
		 bool UseDepth
		{
			get;
			set;
		}

		/// <summary>Interface implementation for UseEnvironmentalData</summary>
				[DefaultValue(false)]
		 bool UseEnvironmentalData
		{
			get;
			set;
		}
		
		/// <summary>Interface implementation for UseGISData</summary>
				[DefaultValue(false)]
		 bool UseGISData
		{
			get;
			set;
		}

		/// <summary>Interface implementation for UseGlobalSettings</summary>
				[DefaultValue(false)]
		 bool UseGlobalSettings
		{
			get;
			set;
		}

		/// <summary>Interface implementation for WaterInterpolationMethod</summary>
				[DefaultValue(WaterInterpolationMethod.Interpolate)]
		 WaterInterpolationMethod WaterInterpolationMethod
		{
			// Default is WaterInterpolationMethod.Interpolate.
			get;
			set;
		}
	} //IImplFlowline
} //end of root namespace
