/*
 * Declares a compressor as a kind of pump, adding a stonewall-limit switch, a reciprocating flag
 * and a PumpRoute choice that defaults to routeAdiabatic.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// Because this interface extends IImplPump, an implementing class must also satisfy
  /// IEquatable&lt;IImplPump&gt; and can be passed wherever a pump is expected.
  /// </summary>
  public interface IImplCompressor : IImplPump, IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplPump>, IEquatable<IImplCompressor>
  {
    [DefaultValue(false)]
    bool HonourStonewallLimit { get; set; }

    [DefaultValue(false)]
    bool IsReciprocating { get; set; }

    [DefaultValue(PumpRoute.routeAdiabatic)]
    PumpRoute Route { get; set; }
  }
}
