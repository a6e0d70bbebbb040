/*
 * Read-only view of one named calibration test, grouping its measured test points with the
 * parameter factors that apply to it.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    public interface ICalibrationTestDataResponse {
        string Name { get; }
        string TestObjectId { get; }
        /// <summary>
        /// The date is a plain string, so any parsing is left to the caller.
        /// </summary>
        string Date { get; }
        bool IsActive { get; }
        string Comments { get; }
        IEnumerable<ICalibrationTestPointResponse> TestDataPoints { get; }
        IEnumerable<ICalibrationParameterFactorResponse> ParameterFactors { get; }
    }
}
