/*
 * Declares one point on a compressor performance curve, with flow rate, head, power and
 * efficiency, plus a settable link to an IImplCompressorCatalogData.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public interface IImplCompressorCurveData : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplCompressorCurveData>
  {
    IImplCompressorCatalogData CompressorCatalogData { get; set; }

    [UnitMeasurement("Efficiency")]
    [DefaultValue(double.NaN)]
    double Efficiency { get; set; }

    [UnitMeasurement("Surface_Gas_Flowrate")]
    [DefaultValue(double.NaN)]
    double Flowrate { get; set; }

    /// <summary>
    /// Head uses the Compressor_Head unit category, whereas IImplCurveData.Head uses Length, so the
    /// two curve types convert head differently.
    /// </summary>
    [UnitMeasurement("Compressor_Head")]
    [DefaultValue(double.NaN)]
    double Head { get; set; }

    [UnitMeasurement("Power")]
    [DefaultValue(double.NaN)]
    double Power { get; set; }
  }
}
