/*
 * Declares an option on IImplDoubleOptionBase that adds minimum and maximum bounds plus type and
 * unit names as strings.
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
  public partial interface IImplDefaultOption : IImplDoubleOptionBase, System.IEquatable<IImplDefaultOption>
  {
    //~ Public/internal properties ---------------------------------------------

    [DefaultValue(double.NaN)]
    double MaxValue { get; set; }
    
/// <summary>
/// No ordering of MinValue, Value and MaxValue is enforced. With a NaN bound, a check such as Value
/// &gt;= MinValue is false even for Value 5, because every comparison with NaN is false.
/// </summary>
[DefaultValue(double.NaN)]
    double MinValue { get; set; }
    
[DefaultValue("")]
    string TypeName { get; set; }
    
[DefaultValue("")]
    string UnitMeasurementName { get; set; }
  }
}
