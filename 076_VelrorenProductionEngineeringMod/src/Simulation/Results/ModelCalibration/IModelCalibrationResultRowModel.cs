/*
 * Describes one row of model calibration results as read-only values: holdup and friction factors
 * for vertical and horizontal flow, a U-value multiplier, heat transfer methods with override
 * flags, correlation names and a flag for each calibrated item.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration
{
	/// <summary>
	/// Defines interface for calibrated value attributes
	/// </summary>
	public interface IModelCalibrationResultRowModel
	{
		/// <summary>
		/// Each of the five factors below has a matching Is...Calibrated flag further down.
		/// </summary>
		double CalibratedVerticalHoldupFactor { get; }

		double CalibratedVerticalFrictionFactor { get; }

		double CalibratedHorizontalFrictionFactor { get; }

		double CalibratedHorizontalHoldupFactor { get; }

		double CalibratedUValueMultiplier { get; }

		PipeBurialMethod FlowlineBurialMethod { get; }

		FilmCoeffMethod FlowlineFilmMethod { get; }

		FilmCoeffMethod WellFilmMethod { get; }

		bool IsFlowlineHeatTransferOptionOverridden { get; }

		bool IsWellHeatTransferOptionOverridden { get; }

		string HorizontalCorrelationName { get; }

		string VerticalCorrelationName { get; }

		/// <summary>
		/// Exposed as a single string, not as a collection.
		/// </summary>
		string BranchNodeDurableIds { get; }

		bool IsHorizontalFlowCorrelationCalibrated { get; }

		bool IsVerticalFlowCorrelationCalibrated { get; }

		bool IsHorizontalFrictionCalibrated { get; }

		bool IsHorizontalHoldupCalibrated { get; }

		bool IsVerticalFrictionCalibrated { get; }

		bool IsVerticalHoldupCalibrated { get; }

		bool IsUFactorCalibrated { get; }

		double SwapAngle { get; }
	}
}
