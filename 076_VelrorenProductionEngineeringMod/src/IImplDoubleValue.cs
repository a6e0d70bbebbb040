/*
 * Declares a model item pairing one double Value, NaN by default in metadata, with a reference to
 * an IImplSensitivityVariable.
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
  public partial interface IImplDoubleValue : IImplModelItem, System.IEquatable<IImplDoubleValue>
  {
    //~ Public/internal properties ---------------------------------------------

    [DefaultValue(double.NaN)]
    double Value { get; set; }
    
/// <summary>
/// Variable has no DefaultValue, so an implementer may leave it null.
/// </summary>
IImplSensitivityVariable Variable { get; set; }
  }
}
