namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
	#region using

	using System;

	#endregion

	/// <summary>
	/// This interface provides normalized results of a test
	/// </summary>
	public interface IWellCalibrationNormalizedResultsProvider : IDisposable
	{
		/// <summary>
		/// Indicate wether the resultManager is disposed
		/// </summary>
		bool IsDisposed { get; }

		/// <summary>
		/// this method provides normalized result information of a test. At present we provide scalar result and profile result. 
		/// scalar results provided is the normalized pressure loses.
		/// </summary>
		WellCalibrationScalarResults GetNormalizedResults(string testName);

		/// <summary>
		/// Determines whether normalized profile results exist for testName
		/// </summary>
		bool HasNormalizedProfileResults(string testName);
	}
}
