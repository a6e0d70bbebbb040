/*
 * One point on a pump curve: flow rate with head, efficiency and power, each possibly absent.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System;

    public interface IEspCurvePointResponse {
        string Id { get; }
        Nullable<double> Flowrate { get; }
        Nullable<double> Head { get; }
        Nullable<double> Efficiency { get; }
        Nullable<double> Power { get; }
    }
}
