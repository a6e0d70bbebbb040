namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;

    /// <summary>
    /// Represents wellbore view.
    /// </summary>
    [Serializable]
	public enum WellboreView
    {
        /// <summary>
        /// Vertical view of the wellbore.
        /// </summary>
        Vertical,

        /// <summary>
        /// Trajectory view of the wellbore.
        /// </summary>
        Trajectory,

        /// <summary>
        /// Trajectory light weight view of the wellbore.
        /// </summary>
        /// <remarks>
        /// The trajectory light view is calculated the same as the trajectory view,
        /// but is not published.  
        /// </remarks>
        TrajectoryFast,

        /// <summary>
        /// 3D Trajectory view of the wellbore.
        /// </summary>
        /// <remarks>
        /// The 3D Trajectory view gives the user ability to do a 3d rotate with  opacity, brought up front or actually brought to 3D space.
        /// </remarks>
        Trajectory3D
    }
}
