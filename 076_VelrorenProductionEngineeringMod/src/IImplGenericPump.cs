/*
 * Extends the pump contract with one route property whose declared default is
 * GenericPumpRoute.Adiabatic. That default holds only if an implementation assigns it or Adiabatic
 * is the enum's zero member.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

    public interface IImplGenericPump : IImplPump, IEquatable<IImplGenericPump>
    {
      
        [DefaultValue(GenericPumpRoute.Adiabatic)]
        GenericPumpRoute GenericPumpRoute { get; set; }
    }
}
