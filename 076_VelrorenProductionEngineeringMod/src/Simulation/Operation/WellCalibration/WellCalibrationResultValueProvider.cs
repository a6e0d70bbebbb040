namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
	using System.Collections.Generic;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration;

    /// <summary>
	/// interface for value provider used to retrieve result after a completion calibration run
	/// </summary>
	public interface IWellCalibrationResultValueProvider
	{
		/// <summary>
		/// Keyword writer holding the test data used for this run.
		/// </summary>
		ICalibrationTestDataKeywordWriter TestData { get; }

		/// <summary>
		/// Name of the calibration test whose results are read; it is the key used against
		/// ResultsManager.
		/// </summary>
		string TestName { get; }

		/// <summary>
		/// True when the run completed successfully; the value getters below depend on a successful
		/// run.
		/// </summary>
		bool Success { get; }

		/// <summary>
		/// True when results are present for TestName; check it before reading any values.
		/// </summary>
		bool HasData { get; }

		/// <summary>
		/// True when the run is a normalized run, so calibrated values come from the normalized
		/// results.
		/// </summary>
		bool IsNormalizedRun { get; }

		/// <summary>
		/// The calibration operation that owns this run.
		/// </summary>
		WellCalibrationOperation Operation { get; }

		/// <summary>
		/// The execution the results were produced by.
		/// </summary>
		TaskExecution TaskExecution { get; }

		/// <summary>
		/// Result manager that supplies the scalar and profile results read by this provider.
		/// </summary>
		IWellCalibrationResultManager ResultsManager { get; }

		/// <summary>
		/// The Optimized Keywords' Map for the run
		/// </summary>
		IReadOnlyDictionary<string, string> OptKeywordsMap { get; }

		/// <summary>
		/// The list of Optimized parameters of the model
		/// </summary>
		IEnumerable<string> AvailableParameterKeys { get; }

		/// <summary>
		/// The WellCalibrationOptKeywordMap
		/// </summary>
		WellCalibrationOptKeywordMap WellCalibrationOptKeywordMap { get; }

		/// <summary>
		/// Add a new keywordMap to the existing one
		/// </summary>
		void AddOptKeywordsMap(WellCalibrationOptKeywordMap optMap);

		/// <summary>
		/// Get the property value at a depth
		/// </summary>
		double GetValueAtDepth(string propertyKey, double referenceDepth);

		/// <summary>
		/// Get the property value of a piece of equipment with input equipment name
		/// </summary>
		double GetValueForEquipmentName(string propertyKey, string equipmentName);


		/// <summary>
		/// Get the value after calibration of a piece of equipment in completion calibration with input equipment name
		/// </summary>
		double GetCalibratedValueForEquipmentName(string propertyKey, string equipmentName);

		/// <summary>
		/// Get the elevation at the pressure node at the reference depth in the result profiles
		/// </summary>
		double GetElevationAtDepth(double referenceDepth);

		/// <summary>
		/// Get the elevation of an equipment by its equipment name
		/// </summary>
		double GetElevationForEquipmentName(string equipmentName);

		/// <summary>
		/// Get the optimized parameter values of input parameter. An example of optimized parameter is Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.WellCalibrationRoughnessMultiplier.OptimizedMultiplier
		/// </summary>
		/// <param name="propertyKey">The optimized parameter key</param>
		double[] GetOptimizedParameterValue(string propertyKey);

		/// <summary>
		/// Get the normalized value of any domain object display property at a depth
		/// For example, the normalized value of optimized parameter OptimizedMultiplier.OptimizedMultiplier.
		/// </summary>
		double GetCalibratedValueAtDepth(string propertyKey, double referenceDepth);

        /// <summary>
        /// Loads Species Properties and calls PopulateImplView() of the run iff it is not.
        /// </summary>
        /// <returns>True, if this call populated Implview</returns>
        bool PopulateResults();
	}

	/// <summary>
	/// Interface for a calibration scalar result value
	/// </summary>
	public interface IWellCalibrationScalarResult
	{
		#region Properties

		/// <summary>
		/// Gets the name of the scalar result
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the value of the scalar result when its type is double
		/// </summary>
		double DoubleValue { get; }

		/// <summary>
		/// Gets the value of the scalar result when its type is int
		/// </summary>
		int IntegerValue { get; }

		/// <summary>
		/// Gets the measurement of the value
		/// </summary>
		string ItemValueMeasurement { get; }

		/// <summary>
		/// Gets the type of the item
		/// </summary>
		string ItemType { get; }

		/// <summary>
		/// Gets the dictionary key
		/// </summary>
		string DictionaryKey { get; }

		/// <summary>
		/// Gets the value of the scalar result when its type is string
		/// </summary>
		string StringValue { get; }

		/// <summary>
		/// Gets the measurement of the scalar result
		/// </summary>
		string Measurement { get; }

		/// <summary>
		/// Gets a value indicating whether the scalar result's type is double
		/// </summary>
		bool IsDouble { get; }

		#endregion
	}

	/// <summary>
	/// Interface for a well calibration view model
	/// </summary>
	public interface IWellCalibrationViewModel
	{
		/// <summary>
		/// Test name whose results this view model shows; UpdateNormalizedViewModels refreshes the
		/// normalized values for it.
		/// </summary>
		string ResultTestName { get; }

		/// <summary>
		/// Updates the view model with the latest normalized results
		/// </summary>
		void UpdateNormalizedViewModels();
	}
}
