/*
 * Declares one point on a pump curve, with flow rate, head, power, efficiency and torque. It also
 * holds references to three catalog types: IImplESPCatalogData, IImplGenericPumpCatalogData and
 * IImplPCPCatalogData.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public interface IImplCurveData : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplCurveData>
  {
    [UnitMeasurement("Efficiency")]
    [DefaultValue(double.NaN)]
    double Efficiency { get; set; }

    /// <summary>
    /// The three catalog references are independent settable properties, so the interface does not
    /// stop more than one of them from being set at once.
    /// </summary>
    IImplESPCatalogData ESPCatalogData { get; set; }

    /// <summary>
    /// Flowrate uses Liquid_Flowrate and Head uses Length, unlike IImplCompressorCurveData, whose
    /// flow rate and head use Surface_Gas_Flowrate and Compressor_Head.
    /// </summary>
    [UnitMeasurement("Liquid_Flowrate")]
    [DefaultValue(double.NaN)]
    double Flowrate { get; set; }

    IImplGenericPumpCatalogData GenericPumpCatalogData { get; set; }

    [UnitMeasurement("Length")]
    [DefaultValue(double.NaN)]
    double Head { get; set; }

    IImplPCPCatalogData PCPCatalogData { get; set; }

    [UnitMeasurement("Power")]
    [DefaultValue(double.NaN)]
    double Power { get; set; }

    [UnitMeasurement("Torque")]
    [DefaultValue(double.NaN)]
    double Torque { get; set; }
  }
}
