/*
 * Declares an equipment location on IImplEquipmentLocation bounded by a top and a bottom measured
 * depth.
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
  public partial interface IImplDownholeLocation : IImplEquipmentLocation, System.IEquatable<IImplDownholeLocation>
  {
    //~ Public/internal properties ---------------------------------------------

    [DefaultValue(double.NaN)]
    [UnitMeasurement("Measured_Depth")]
    double BottomMeasuredDepth { get; set; }
    
/// <summary>
/// Both depths share the Measured_Depth tag and default to NaN; nothing here requires
/// TopMeasuredDepth to be at most BottomMeasuredDepth.
/// </summary>
[DefaultValue(double.NaN)]
    [UnitMeasurement("Measured_Depth")]
    double TopMeasuredDepth { get; set; }
  }
}
