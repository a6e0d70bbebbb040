/*
 * Declares catalog data for a compressor: a head factor, a minimum and maximum flow rate, and a
 * collection of IImplCompressorCurveData points forming its performance curve.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public interface IImplCompressorCatalogData : IImplBaseCatalogPumpData, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplBaseCatalogPumpData>, IEquatable<IImplCompressorCatalogData>
  {
    [DefaultValue(double.NaN)]
    double HeadFactor { get; set; }

    /// <summary>
    /// MaxFlowRate and MinFlowRate share the Surface_Gas_Flowrate category with
    /// IImplCompressorCurveData.Flowrate, so the limits and the curve points are in the same units.
    /// </summary>
    [UnitMeasurement("Surface_Gas_Flowrate")]
    [DefaultValue(double.NaN)]
    double MaxFlowRate { get; set; }

    [UnitMeasurement("Surface_Gas_Flowrate")]
    [DefaultValue(double.NaN)]
    double MinFlowRate { get; set; }

    /// <summary>
    /// The curve collection has only a getter, so points are added or removed through the
    /// collection rather than by replacing it.
    /// </summary>
    IDomainObjectCollection<IImplCompressorCurveData> PerformanceCurve { get; }
  }
}
