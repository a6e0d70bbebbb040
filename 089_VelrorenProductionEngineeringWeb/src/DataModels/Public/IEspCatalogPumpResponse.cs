/*
 * One pump catalog entry: identifying strings, nullable rating numbers and the curve points that
 * describe its performance.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System;
    using global::System.Collections.Generic;

    public interface IEspCatalogPumpResponse {
        string Id { get; }
        string ManufacturerName { get; }
        string Name { get; }
        string Series { get; }
        /// <summary>
        /// Each nullable number may carry no value, so callers check HasValue before using it in
        /// arithmetic.
        /// </summary>
        Nullable<double> Diameter { get; }
        Nullable<double> MinFlowrate { get; }
        Nullable<double> MaxFlowrate { get; }
        Nullable<double> Frequency { get; }
        Nullable<int> BaseStage { get; }
        Nullable<int> IsNotRecommended { get; }
        IEnumerable<IEspCurvePointResponse> CurvePoints { get; }
    }
}
