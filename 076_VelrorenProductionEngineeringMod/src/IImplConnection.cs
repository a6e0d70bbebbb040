/*
 * Declares a connection between two equipment items, holding a start and an end equipment with a
 * port number for each, the IImplNetwork it belongs to, and a read-only collection of measurement
 * points.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public interface IImplConnection : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplConnection>
  {
    IImplEquipment EndEquipment { get; set; }

    /// <summary>
    /// Both port numbers default to int.MinValue, which lies below any non-negative port index, so
    /// an unassigned port can be told apart from port 0.
    /// </summary>
    [DefaultValue(int.MinValue)]
    int EndPort { get; set; }

    IDomainObjectCollection<IImplMeasurementPoint> Measurements { get; }

    IImplNetwork Network { get; set; }

    IImplEquipment StartEquipment { get; set; }

    [DefaultValue(int.MinValue)]
    int StartPort { get; set; }
  }
}
