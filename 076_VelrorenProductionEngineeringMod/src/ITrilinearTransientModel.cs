/*
 * Declares a contract of read-write settings and no methods: flags, one integer count, a
 * calculation type, and doubles grouped by prefix into hydraulic fracture, inner reservoir and
 * outer reservoir values, plus boundary distance, thickness and time. Any checks on these values
 * belong to implementations.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface ITrilinearTransientModel {
    bool CalcSkin { get; set; }
    /// <summary>
    /// Takes one of three IprCalculationType values: ConstantPressure, ConstantRate or FORECAST.
    /// </summary>
    IprCalculationType CalculationType { get; set; }
    double DistanceToBoundary { get; set; }
    double HydraulicFracCompressibility { get; set; }
    double HydraulicFracHalf { get; set; }
    double HydraulicFracPerm { get; set; }
    double HydraulicFracPorosity { get; set; }
    double HydraulicFracWidth { get; set; }
    double InnerResCompressibility { get; set; }
    double InnerResPerm { get; set; }
    double InnerResPorosity { get; set; }
    bool IsGasModel { get; set; }
    int NumHydraulicFrac { get; set; }
    double OuterResCompressibility { get; set; }
    double OuterResPerm { get; set; }
    double OuterResPorosity { get; set; }
    double ReservoirThickness { get; set; }
    double Time { get; set; }
    bool UseVogelBelowBubblePoint { get; set; }
    bool UseVogelWaterCutCorrection { get; set; }
  }
}
