/*
 * Records pressure, temperature and liquid holdup at a measured depth. Two
 * ModelCalibrationOperation references are held, one for the flowline and one for the well.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IMeasuredDataPoint
	{
		ModelCalibrationOperation FlowlineModelCalibrationOperation
		{
			get;
			set;
		}

		double LiquidHoldup
		{
			get;
			set;
		}

		double MeasuredDepth
		{
			get;
			set;
		}

		double Pressure
		{
			get;
			set;
		}

		double Temperature
		{
			get;
			set;
		}

		ModelCalibrationOperation WellModelCalibrationOperation
		{
			get;
			set;
		}
	}
}
