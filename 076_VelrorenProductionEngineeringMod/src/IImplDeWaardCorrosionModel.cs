/*
 * Declares a corrosion model item with a CalculatePH flag plus a PHValue and an Efficiency, both
 * doubles tagged Dimensionless.
 */
#pragma warning disable CS1591

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public partial interface IImplDeWaardCorrosionModel : IImplModelItem, System.IEquatable<IImplDeWaardCorrosionModel>
  {
    //~ Public/internal properties ---------------------------------------------

    [DefaultValue(false)]
    bool CalculatePH { get; set; }
    
/// <summary>
/// Efficiency and PHValue default to NaN in metadata. The interface does not tie PHValue to the
/// CalculatePH flag, so both remain settable.
/// </summary>
[DefaultValue(double.NaN)]
    [UnitMeasurement("Dimensionless")]
    double Efficiency { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Dimensionless")]
    double PHValue { get; set; }
  }
}
