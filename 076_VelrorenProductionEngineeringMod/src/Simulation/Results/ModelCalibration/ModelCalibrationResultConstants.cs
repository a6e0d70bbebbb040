/*
 * Holds the string keys that name model calibration results and their values. They are grouped by
 * region into summary figures, calibrated factors, nodal options, initial heat transfer methods,
 * branch node ids, calibration flags and correlation names, followed by profile column names. Most
 * keys equal their constant names, but the profile names contain spaces and mixed case, so lookups
 * must use the constant rather than a retyped identifier. The file also declares the status enum
 * for calibrated results.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration
{
	/// <summary>
	/// Contains result names and extension variable constants for calibrated values
	/// </summary>
	public static class ModelCalibrationResultConstants
	{
		#region Summary results

		public const string Name = "Name";

		public const string CaseStatus = "CaseStatus";

		public const string RMSTemperature = "RMSTemperature";

		public const string RMSPressure = "RMSPressure";

		public const string RMSHoldup = "RMSHoldup";

		public const string RMSTotal = "RMSTotal";

		#endregion

		#region Calibrated Heat Transfer Values

		public const string UFactor = "UFactor";

		public const string HorizontalFriction = "HorizontalFriction";

		public const string HorizontalHoldup = "HorizontalHoldup";

		public const string VerticalFriction = "VerticalFriction";

		public const string VerticalHoldup = "VerticalHoldup";

		#endregion

		#region Calibrated Nodal Options Attributes

		public const string SwapAngle = "SwapAngle";

		#endregion

		#region Calibrated Nodal Options Unknowns

		public const string HasMeassuredData = "HasMeassuredData";

		#endregion

		#region Initial Model Values

		public const string WellFilmMethod = "WellFilmMethod";

		public const string FlowlineFilmMethod = "FlowlineFilmMethod";

		public const string FlowlineBurialMethod = "FlowlineBurialMethod";

		#endregion

		#region Branch Node data

		public const string BranchNodeDurableIds = "BranchNodeDurableIds";

		#endregion

		#region Calibration checkbox results

		/// <summary>
		/// Two parallel families of seven flags follow, the Calibrated keys and the Selected keys,
		/// with one key per factor or correlation in the same order in both families.
		/// </summary>
		public const string IsVerticalFlowCorrelationCalibrated = "IsVerticalFlowCorrelationCalibrated";

		public const string IsHorizontalFlowCorrelationCalibrated = "IsHorizontalFlowCorrelationCalibrated";

		public const string IsHorizontalFrictionCalibrated = "IsHorizontalFrictionCalibrated";

		public const string IsHorizontalHoldupCalibrated = "IsHorizontalHoldupCalibrated";

		public const string IsVerticalFrictionCalibrated = "IsVerticalFrictionCalibrated";

		public const string IsVerticalHoldupCalibrated = "IsVerticalHoldupCalibrated";

		public const string IsUFactorCalibrated = "IsUFactorCalibrated";

		public const string IsVerticalFlowCorrelationSelected = "IsVerticalFlowCorrelationSelected";

		public const string IsHorizontalFlowCorrelationSelected = "IsHorizontalFlowCorrelationSelected";

		public const string IsHorizontalFrictionSelected = "IsHorizontalFrictionSelected";

		public const string IsHorizontalHoldupSelected = "IsHorizontalHoldupSelected";

		public const string IsVerticalFrictionSelected = "IsVerticalFrictionSelected";

		public const string IsVerticalHoldupSelected = "IsVerticalHoldupSelected";

		public const string IsUFactorSelected = "IsUFactorSelected";

		#endregion

		#region Correlation name results

		public const string VerticalFlowCorrelationName = "VerticalFlowCorrelationName";

		public const string HorizontalFlowCorrelationName = "HorizontalFlowCorrelationName";

		#endregion

		/// <summary>
		/// These are profile column names, and unlike the keys above their values differ from their
		/// identifiers; for example, TotalDistance maps to text with a space between the two words.
		/// </summary>
		public const string TotalDistance = "Total Distance";
		public const string Elevation = "Elevation";
		public const string MeasuredDepth = "Measured Depth";

		/// <summary>
		/// Pressure and Temperature hold the same text as the constants of the same name in
		/// MultiphaseBoosterResultConstants, so the constant from either class matches these
		/// columns.
		/// </summary>
		public const string Pressure = "Pressure";
		/// <summary>
		/// Each simulated column is paired with a measured counterpart, for pressure, temperature
		/// and liquid holdup.
		/// </summary>
		public const string MeasuredPressure = "Measured Pressure";

		public const string Temperature = "Temperature";
		public const string MeasuredTemperature = "Measured Temperature";

		public const string LiquidHoldupFraction = "Liquid Holdup fraction";
		public const string MeasuredLiquidHoldup = "Measured liquid holdup";

		public const string ResultNamePrefix = "Flow Correlation Matching Results";

		public const string SurveyResultCaseName = "Survey data";
	}

	/// <summary>
	/// Result status of calibrated results
	/// </summary>
	public enum ModelCalibrationResultStatus
	{
		/// <summary>
		/// Initial calibration status - denotes the initial state of the calibration
		/// </summary>
		Initial,

		/// <summary>
		/// The calibration has been optimized
		/// </summary>
		Optimized,

		/// <summary>
		/// The calibration has finished but the results could not
		/// be converged to a successful solution
		/// </summary>
		Unconverged,

		/// <summary>
		/// The calibration has been finished but the Jacobian produces zero points
		/// </summary>
		IllConditioned,

		/// <summary>
		/// The calibration is optimized and successfull
		/// </summary>
		Converged,
		/// <summary>
		/// Complete and Failed carry no explicit values, so they take 5 and 6 after Converged at 4;
		/// inserting a member earlier would renumber them.
		/// </summary>
		Complete,
		Failed,
	}
}
