/*
 * Declares the identity, naming, audit and result properties of a data item that also implements
 * INuIdentifiable and equality with other IImplDataItem instances; it holds no logic.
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
  public partial interface IImplDataItem : IDomainObjectImpl, INuIdentifiable, System.IEquatable<IImplDataItem>
  {
    //~ Public/internal properties ---------------------------------------------

    [DefaultValue("")]
    string Description { get; set; }
    
/// <summary>
/// Id and Index declare Int32.MinValue, not zero, as their metadata default, so a comparison with
/// default(int) will not match it.
/// </summary>
[DefaultValue(Int32.MinValue)]
    [UnitMeasurement("No_Unit")]
    int Id { get; set; }
    
[DefaultValue(Int32.MinValue)]
    int Index { get; set; }
    
/// <summary>
/// The DateTime default is given as a string that the DateTime type converter turns into a value
/// when the attribute is built. The audit dates and users carry the NA unit tag.
/// </summary>
[DefaultValue(typeof(System.DateTime), "01/01/0001 00:00:00")]
    [UnitMeasurement("NA")]
    System.DateTime InsertDate { get; set; }
    
[DefaultValue("")]
    [UnitMeasurement("NA")]
    string InsertUser { get; set; }
    
[DefaultValue("")]
    string ItemType { get; set; }
    
[DefaultValue("")]
    string Name { get; set; }
    
IImplResult Result { get; set; }
    
[DefaultValue(typeof(System.DateTime), "01/01/0001 00:00:00")]
    [UnitMeasurement("NA")]
    System.DateTime UpdateDate { get; set; }
    
[DefaultValue("")]
    [UnitMeasurement("NA")]
    string UpdateUser { get; set; }
  }
}
