/*
 * One survey station of a well trajectory: measured and true vertical depth, inclination, azimuth
 * and maximum dog-leg severity, linked back to its WellTrajectory.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ITrajectoryMeasurement
	{
		double Azimuth { get; set; }

		double Inclination { get; set; }

		double MaxDogLegSeverity { get; set; }

		double MeasuredDepth { get; set; }

		double TrueVerticalDepth { get; set; }

		WellTrajectory WellTrajectory { get; set; }
	}
}
