namespace Velroren.Production.Engineering.Model.StandardDomain {
	using System.CodeDom.Compiler;
	using System.Diagnostics.CodeAnalysis;
	using System.Resources;
	
	
	/// <summary>
	///    A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	public partial class CoreResourceStrings {
		
		/// <summary>
		///   Looks up a localized string similar to Tubing {0} layout defines equipment outside of {1} measured depth..
		/// </summary>
		public static string Validation_Well_DistComp_Equip_Overlap {
			get {
				return ResourceManager.GetString("Validation_Well_DistComp_Equip_Overlap", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Pattern is missing a fluidlink in {0}..
		/// </summary>
		public static string Validation_Well_Fluidlink {
			get {
				return ResourceManager.GetString("Validation_Well_Fluidlink", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Geothermal survey data must define a value for the top node..
		/// </summary>
		public static string Validation_Well_GeothermalSurvey_FirstNodeNeedsValue {
			get {
				return ResourceManager.GetString("Validation_Well_GeothermalSurvey_FirstNodeNeedsValue", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Geothermal survey data must define a value for the bottom node..
		/// </summary>
		public static string Validation_Well_GeothermalSurvey_LastNodeNeedsValue {
			get {
				return ResourceManager.GetString("Validation_Well_GeothermalSurvey_LastNodeNeedsValue", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Pattern has loop created by branch {0}..
		/// </summary>
		public static string Validation_Well_Looped_Branches {
			get {
				return ResourceManager.GetString("Validation_Well_Looped_Branches", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Pattern is missing a {0} consumer profile and the well type is not condensate gas with null stream properties in {1}..
		/// </summary>
		public static string Validation_Well_Not_Solvable {
			get {
				return ResourceManager.GetString("Validation_Well_Not_Solvable", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Surface pipelines {0} layout defines equipment outside of {1} measured depth..
		/// </summary>
		public static string Validation_Well_SurfaceEquipment {
			get {
				return ResourceManager.GetString("Validation_Well_SurfaceEquipment", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Pattern requires a wellstream outlet node in {0}..
		/// </summary>
		public static string Validation_Well_SurfaceEquipment_NoWellstreamOutlet {
			get {
				return ResourceManager.GetString("Validation_Well_SurfaceEquipment_NoWellstreamOutlet", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Surface pipelines {0} layout defines more than one wellstream outlet node..
		/// </summary>
		public static string Validation_Well_SurfaceEquipment_WellstreamOutlet {
			get {
				return ResourceManager.GetString("Validation_Well_SurfaceEquipment_WellstreamOutlet", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Surface pipelines {0} layout defines more than one wellstream outlet node of boundary constraint rate type..
		/// </summary>
		public static string Validation_Well_SurfaceEquipment_WellstreamOutlet_BC {
			get {
				return ResourceManager.GetString("Validation_Well_SurfaceEquipment_WellstreamOutlet_BC", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Model tuning parameter {0} is not set in well ({1})..
		/// </summary>
		public static string Validation_WellCalibration_CalibrationParameter {
			get {
				return ResourceManager.GetString("Validation_WellCalibration_CalibrationParameter", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Constant C and Slope n cannot be combined with Tubing Overall HTC or Frictional Multiplier..
		/// </summary>
		public static string Validation_WellCalibration_CannotCombineConstantCAndSlopeN {
			get {
				return ResourceManager.GetString("Validation_WellCalibration_CannotCombineConstantCAndSlopeN", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Maximum initial parameter factor must be between {0} and {1}..
		/// </summary>
		public static string Validation_WellCalibration_Max_Initial_Parameter_Factor {
			get {
				return ResourceManager.GetString("Validation_WellCalibration_Max_Initial_Parameter_Factor", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Maximum tuning factor &lt;= {0} to calibrate..
		/// </summary>
		public static string Validation_WellCalibration_Max_Ten_TuningFactor_Calibrate {
			get {
				return ResourceManager.GetString("Validation_WellCalibration_Max_Ten_TuningFactor_Calibrate", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Minimum initial parameter factor must be between {0} and {1}..
		/// </summary>
		public static string Validation_WellCalibration_Min_Initial_Parameter_Factor {
			get {
				return ResourceManager.GetString("Validation_WellCalibration_Min_Initial_Parameter_Factor", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Calibration requires gauge MD in well ({0})..
		/// </summary>
		public static string Validation_WellCalibration_Missing_Gauge_MD {
			get {
				return ResourceManager.GetString("Validation_WellCalibration_Missing_Gauge_MD", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Calibration requires gauge data (temperature, pressure or both) in well ({0})..
		/// </summary>
		public static string Validation_WellCalibration_Missing_Gauge_Parameter {
			get {
				return ResourceManager.GetString("Validation_WellCalibration_Missing_Gauge_Parameter", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Multiple active artificial lifts is not supported in well ({0}).
		/// </summary>
		public static string Validation_WellCalibration_MultipleActiveArtificialLift {
			get {
				return ResourceManager.GetString("Validation_WellCalibration_MultipleActiveArtificialLift", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to No tuning factors to calibrate in well ({0})..
		/// </summary>
		public static string Validation_WellCalibration_No_TuningFactor_Calibrate {
			get {
				return ResourceManager.GetString("Validation_WellCalibration_No_TuningFactor_Calibrate", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to There are no active tests/calibration data in well ({0})..
		/// </summary>
		public static string Validation_WellCalibration_NoActive_TestData {
			get {
				return ResourceManager.GetString("Validation_WellCalibration_NoActive_TestData", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Calibration requires at least one measured temperature gauge data for {0}..
		/// </summary>
		public static string Validation_WellCalibration_Requires_AtLeast_Measured_Temperature {
			get {
				return ResourceManager.GetString("Validation_WellCalibration_Requires_AtLeast_Measured_Temperature", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Lift curves cannot be generated for {0} unless {1} has a value in well ({2})..
		/// </summary>
		public static string Validation_WellCalibration_TestParameter {
			get {
				return ResourceManager.GetString("Validation_WellCalibration_TestParameter", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Oil, Gas or Liquid Rate is required for Calibration/well test operation..
		/// </summary>
		public static string Validation_WellCalibrationOperation {
			get {
				return ResourceManager.GetString("Validation_WellCalibrationOperation", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Oil, Gas or Liquid Rate is required for Curves operation..
		/// </summary>
		public static string Validation_WellCurvesOperation {
			get {
				return ResourceManager.GetString("Validation_WellCurvesOperation", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to VLP curves should be generated for {0} &lt;= {1}&gt;&gt;{2} for sensitivity analysis in well ({3})..
		/// </summary>
		public static string Validation_WellCurveSourceSensitivity {
			get {
				return ResourceManager.GetString("Validation_WellCurveSourceSensitivity", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Cannot re-optimize well at anything above or at the target rate. Set a lower design rate or switch to another optimization target to overrule optimization..
		/// </summary>
		public static string Validation_WellProducingAboveOrAtDesginRate {
			get {
				return ResourceManager.GetString("Validation_WellProducingAboveOrAtDesginRate", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Inconsistent MD/TVD/Inc/Azim measurements in well ({0})..
		/// </summary>
		public static string Validation_WellTrajectory_Measurements {
			get {
				return ResourceManager.GetString("Validation_WellTrajectory_Measurements", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Inclination {0} deg{1}at {2} m MD of this well hits the limit of {3} deg!.
		/// </summary>
		public static string Validation_WellTrajectory_MeasurementsLimitExceeded {
			get {
				return ResourceManager.GetString("Validation_WellTrajectory_MeasurementsLimitExceeded", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Pattern has zone violation in &quot;{0}&quot;..
		/// </summary>
		public static string Validation_Zone {
			get {
				return ResourceManager.GetString("Validation_Zone", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to It is not possible to connect wellstream from {0} to {1}. {0} and {1} are from different zone connection pattern.
		/// </summary>
		public static string Validation_Zonelink {
			get {
				return ResourceManager.GetString("Validation_Zonelink", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Borehole diameter should be larger than the outer diameter of the casing or tubing. Check borehole diameter.
		/// </summary>
		public static string ValidationBoreholeDiameterWithCasingOD {
			get {
				return ResourceManager.GetString("ValidationBoreholeDiameterWithCasingOD", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Borehole diameter should be larger than the diameter of the tubing. Check borehole diameter.
		/// </summary>
		public static string ValidationBoreholeDiameterWithOpenHole {
			get {
				return ResourceManager.GetString("ValidationBoreholeDiameterWithOpenHole", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Distance to outer boundary must be larger than or equal to borehole diameter..
		/// </summary>
		public static string ValidationDistanceToOuterBoundary {
			get {
				return ResourceManager.GetString("ValidationDistanceToOuterBoundary", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Minimum Total Gas is not allowed with Fixed Gas. Please uncheck Fixed Gas..
		/// </summary>
		public static string ValidationMinProdGasObjectiveFuncAndFixedGasNotAllowed {
			get {
				return ResourceManager.GetString("ValidationMinProdGasObjectiveFuncAndFixedGasNotAllowed", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Minimum Total Gas is not allowed with Fixed Total Gas. Please uncheck Fixed Total Gas..
		/// </summary>
		public static string ValidationMinTotalGasObjectiveFuncAndFixedGasNotAllowed {
			get {
				return ResourceManager.GetString("ValidationMinTotalGasObjectiveFuncAndFixedGasNotAllowed", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Initial value of {0} should be within the range of {1} and {2}..
		/// </summary>
		public static string ValidationOptimizerInitValueWithinRange {
			get {
				return ResourceManager.GetString("ValidationOptimizerInitValueWithinRange", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Upper bounds should be larger than the minimum choke size..
		/// </summary>
		public static string ValidationOptimizerMaxChokeSize {
			get {
				return ResourceManager.GetString("ValidationOptimizerMaxChokeSize", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Upper bounds should be larger than the minimum ESP frequency..
		/// </summary>
		public static string ValidationOptimizerMaxEspFreq {
			get {
				return ResourceManager.GetString("ValidationOptimizerMaxEspFreq", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Upper bounds should be larger than the minimum gas lift..
		/// </summary>
		public static string ValidationOptimizerMaxGaslift {
			get {
				return ResourceManager.GetString("ValidationOptimizerMaxGaslift", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Upper bounds should be larger than the minimum PCP Speed..
		/// </summary>
		public static string ValidationOptimizerMaxPcpSpeed {
			get {
				return ResourceManager.GetString("ValidationOptimizerMaxPcpSpeed", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to {0} is not allowed with Fixed Rate. Please uncheck Fixed Rate in Solved Parameters tab..
		/// </summary>
		public static string ValidationOptimizerMaxRateAndFixedRateNotAllowed {
			get {
				return ResourceManager.GetString("ValidationOptimizerMaxRateAndFixedRateNotAllowed", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Lower bounds should be smaller than the maximum choke size..
		/// </summary>
		public static string ValidationOptimizerMinChokeSize {
			get {
				return ResourceManager.GetString("ValidationOptimizerMinChokeSize", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Lower bounds should be smaller than the maximum ESP frequency..
		/// </summary>
		public static string ValidationOptimizerMinEspFreq {
			get {
				return ResourceManager.GetString("ValidationOptimizerMinEspFreq", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Lower bounds should be smaller than the maximum gas lift..
		/// </summary>
		public static string ValidationOptimizerMinGasLift {
			get {
				return ResourceManager.GetString("ValidationOptimizerMinGasLift", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Lower bounds should be smaller than the maximum PCP Speed..
		/// </summary>
		public static string ValidationOptimizerMinPcpSpeed {
			get {
				return ResourceManager.GetString("ValidationOptimizerMinPcpSpeed", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Interval with the same perforation density, roughness, subtensions and center depth already exists. Please change perforation density, roughness, subtensions or center depth..
		/// </summary>
		public static string ValidationPerforationAlreadyExists {
			get {
				return ResourceManager.GetString("ValidationPerforationAlreadyExists", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Spacing between fractures should be more than 30m..
		/// </summary>
		public static string ValidationSpacingBetweenFractures {
			get {
				return ResourceManager.GetString("ValidationSpacingBetweenFractures", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Production audit is currently running. Please cancel it first..
		/// </summary>
		public static string ValidationWellOptimizer {
			get {
				return ResourceManager.GetString("ValidationWellOptimizer", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Damping threshold should between 0 and 1..
		/// </summary>
		public static string ValidationWellOptimizerDampingThreshold {
			get {
				return ResourceManager.GetString("ValidationWellOptimizerDampingThreshold", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Failure tolerance should be larger than 0..
		/// </summary>
		public static string ValidationWellOptimizerFailureTolerance {
			get {
				return ResourceManager.GetString("ValidationWellOptimizerFailureTolerance", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to There is at least one well or well model or pattern group with the same name..
		/// </summary>
		public static string ValidationWellOptimizerGroupNames {
			get {
				return ResourceManager.GetString("ValidationWellOptimizerGroupNames", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Minimum Power is not allowed with Fixed Power. Please uncheck Fixed Power..
		/// </summary>
		public static string ValidationWellOptimizerMinPowerAndFixedPowerNotAllower {
			get {
				return ResourceManager.GetString("ValidationWellOptimizerMinPowerAndFixedPowerNotAllower", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Cannot combine Maximize Oil-Gas Ratio target with gas-assisted artificial lift. Please switch to a different optimization target and then turn on gas lift..
		/// </summary>
		public static string ValidationWellOptimizerObjectiveFuncChokeWithGL {
			get {
				return ResourceManager.GetString("ValidationWellOptimizerObjectiveFuncChokeWithGL", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Production target &apos;{0}&apos; is not allowed with fixed gas (from Test Data). Please uncheck &apos;Fixed Gas&apos;..
		/// </summary>
		public static string ValidationWellOptimizerObjectiveFuncFixedLiquidNotAllowedMin {
			get {
				return ResourceManager.GetString("ValidationWellOptimizerObjectiveFuncFixedLiquidNotAllowedMin", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Cannot combine Maximize Oil-Gas Ratio target with Fixed Oil and Gas rate. Please check the optimization target or remove the fixed rate..
		/// </summary>
		public static string ValidationWellOptimizerObjectiveFuncFixedOilGasRateNeeded {
			get {
				return ResourceManager.GetString("ValidationWellOptimizerObjectiveFuncFixedOilGasRateNeeded", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Cannot combine Maximize Oil-Liquid Ratio target with Fixed Oil and Liquid rate. Please check the optimization target or remove the fixed rate..
		/// </summary>
		public static string ValidationWellOptimizerObjectiveFuncFixedOilLiquidRateNeeded {
			get {
				return ResourceManager.GetString("ValidationWellOptimizerObjectiveFuncFixedOilLiquidRateNeeded", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Cannot optimize to target &apos;{0}&apos; with none of the command rates fixed..
		/// </summary>
		public static string ValidationWellOptimizerObjectiveFuncFixedRateNeeded {
			get {
				return ResourceManager.GetString("ValidationWellOptimizerObjectiveFuncFixedRateNeeded", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to There&apos;s a problem with the input conditions for optimization target. Please review your setting..
		/// </summary>
		public static string ValidationWellOptimizerOptimizationTarget {
			get {
				return ResourceManager.GetString("ValidationWellOptimizerOptimizationTarget", resourceCulture);
			}
		}
	}
}
