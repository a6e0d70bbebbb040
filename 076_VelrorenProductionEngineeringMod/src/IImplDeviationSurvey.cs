/*
 * Declares one survey point as a model item holding elevation, horizontal and measured distance,
 * and an index.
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
  public partial interface IImplDeviationSurvey : IImplModelItem, System.IEquatable<IImplDeviationSurvey>
  {
    //~ Public/internal properties ---------------------------------------------

    [DefaultValue(double.NaN)]
    [UnitMeasurement("Elevation")]
    double Elevation { get; set; }
    
[DefaultValue(double.NaN)]
    [UnitMeasurement("Distance")]
    double HorizontalDistance { get; set; }
    
/// <summary>
/// Index is a string here, while IImplDataItem declares an int Index; the two are different members
/// and cannot be compared directly.
/// </summary>
[DefaultValue("")]
    string Index { get; set; }
    
/// <summary>
/// MeasuredDistance and HorizontalDistance share the Distance unit tag; nothing here requires one
/// to exceed the other.
/// </summary>
[DefaultValue(double.NaN)]
    [UnitMeasurement("Distance")]
    double MeasuredDistance { get; set; }
  }
}
