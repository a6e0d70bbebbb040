/*
 * Describes one tuning-parameter row: a named parameter with its unit, initial and optimized
 * values, and normalized values with their differences.
 */
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration
{
    public interface ITuningParameterRowResponse
    {
        string Name { get; }
        string Unit { get; }
        /// <summary>
        /// Null means no value.
        /// </summary>
        double? Initial { get; }
        double? Optimized { get; }
        double? OptimizedDiff { get; }
        double? Normalized { get; }
        double? NormalizedDiff { get; }
        IStrictOption<IVariableInfo> Variable { get; }
    }
}
