/*
 * Describes one row of a calibration matching-quality table: a named quantity with its unit, a
 * measured value, and original, calibrated and normalized values, each beside its difference.
 */
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    public interface IMatchingQualityRowResponse
    {
        string Name { get; }
        string Unit { get; }
        /// <summary>
        /// Null means the row has no such value.
        /// </summary>
        double? Measured { get; }
        double? OriginalModel { get; }
        double? OriginalModelDiff { get; }
        double? Calibrated { get; }
        double? CalibratedDiff { get; }
        double? Normalized { get; }
        double? NormalizedDiff { get; }
        IStrictOption<IVariableInfo> Variable { get; }
    }
}
