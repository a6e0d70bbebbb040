namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
	#region using

	using System;
	using System.Collections.Generic;
	using Velroren.Production.Common.Diagnostics;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
	using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;

	#endregion

	/// <summary>
	/// Interface for a well calibration result manager
	/// </summary>
	public interface IWellCalibrationResultManager : IWellCalibrationNormalizedResultsProvider
	{		
		/// <summary>
		/// Raised as each engine case completes, carrying that case's arguments, so listeners can
		/// read its results before the whole run ends.
		/// </summary>
		event EventHandler<CaseFinishedEventArgs> CaseFinished;

		/// <summary>
		/// Raised when normalized factors change; listeners should re-read them through
		/// GetNormalizedFactor rather than cache earlier values.
		/// </summary>
		event EventHandler<EventArgs> NormalizedFactorUpdated;
		
		/// <summary>
		/// Raised once the whole calibration run has ended, after the last CaseFinished.
		/// </summary>
		event EventHandler<EventArgs> RunFinished;

		/// <summary>
		/// True while the engine run is still in progress; results read meanwhile may be partial.
		/// </summary>
		bool IsRunning { get; }

		/// <summary>
		/// The execution whose results this manager holds.
		/// </summary>
		TaskExecution TaskExecution { get; }

		/// <summary>
		/// returns the scalar results belonging to the parameter testName (e.g. full, gaslift)
		/// </summary>
		/// <param name="testName">the name of the test</param>
		/// <returns>itself (WellCalibrationScalarResults) if the parameter testName is full or filtered. Otherwise, return the optimized filtered/full values.</returns>
		WellCalibrationScalarResults this[string testName] { get; }

		/// <summary>
		/// Returns all tests field who is at least one scalar result, that is, filtered, full and all optimized (first, second, third,...) tests.
		/// </summary>
		IEnumerable<string> TestNames { get; }

		/// <summary>
		/// A filtered list of test names, containing only the unconverged optimized tests and filtered and full test results.
		/// </summary>
		/// <returns>filtered list of test names</returns>
		IEnumerable<string> UnConvergedTestNames();

		/// <summary>
		/// A filtered list of test names, containing only the converged optimized tests and filtered and full test results.
		/// </summary>
		/// <returns>filtered list of test names</returns>
		IEnumerable<string> ConvergedTestNames();

		/// <summary>
		/// Profile results for one test name, keyed the same way as the indexer and TestNames.
		/// </summary>
		WellCalibrationProfileResults GetProfileResults(string testName);

		/// <summary>
		/// Normalized factor for one test name, refreshed whenever NormalizedFactorUpdated is
		/// raised.
		/// </summary>
		double GetNormalizedFactor(string testName);

		/// <summary>
		/// Broadcasts the cases loaded.
		/// </summary>
		void BroadcastCurrentLoadedCases();
	}
}
