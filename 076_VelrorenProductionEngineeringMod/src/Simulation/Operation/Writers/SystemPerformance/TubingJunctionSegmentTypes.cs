namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
	/// <summary>
	/// Segments of the tubing around a tubing junction.
	/// </summary>
	internal enum TubingJunctionSegmentTypes
	{
		/// <summary>
		/// No segment
		/// </summary>
		None = 0,

		/// <summary>
		/// From tubing top to the tubing junction
		/// </summary>
		TubingTopToTubingJunction = 1,

		/// <summary>
		/// From the tubing junction to the tail pipe top
		/// </summary>
		TubingJunctionToTailTop = 2,

		/// <summary>
		/// From the tail pipe top to the tail pipe bottom
		/// </summary>
		TailTopToTailBottom = 3
	}
}
