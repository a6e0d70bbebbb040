using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The trajectory is a parent component of measurements along the well trajectory.
    /// The measurements along the DrillStem correspond to the actual survey points.
    /// The commonly documented 3D survey describes the DrillStem location as a
    /// function of measured depth. The inclination and azimuth are given at measured depth;
    /// while the North, East and TVD are given for the top of the DrillStems, or a specific
    /// tie-in point such as the top of casing.
    /// </summary>
    public interface IImplTrajectoryMeasurement : IImplModelItem, System.IEquatable<IImplTrajectoryMeasurement>
    {
        /// <summary>
        /// The angle between north and the deviation direction of the point.
        /// Defined clockwise.
        /// </summary>
        [UnitMeasurement("Azimuth")]
        [DefaultValue(double.NaN)] 
        double Azimuth { get; set; }

        /// <summary>
        /// Inclination measured from vertical.
        /// </summary>
        [UnitMeasurement("Inclination")]
        [DefaultValue(double.NaN)]
        double Inclination { get; set; }

        /// <summary>
        /// The dog leg severity of this point.
        /// </summary>
        [UnitMeasurement("Dog_Leg_Severity")]
        [DefaultValue(double.NaN)]
        double MaxDogLegSeverity { get; set; }

        /// <summary>
        /// The bottom hole depth measured along the well path.
        /// </summary>
        [UnitMeasurement("Measured_Depth")]
        [DefaultValue(double.NaN)]
        double MeasuredDepth { get; set; }

        /// <summary>
        /// The true vertical depth.
        /// </summary>
        [UnitMeasurement("True_Vertical_Depth")]
        [DefaultValue(double.NaN)]
        double TrueVerticalDepth { get; set; }

        /// <summary>
        /// The well trajectory to whom this trajectory point is ordered.
        /// </summary>
        IImplWellTrajectory WellTrajectory { get; set; }
    }
}
