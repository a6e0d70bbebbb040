/*
 * Declares the smallest completion contract in this set: a model item whose only own member is a
 * settable IImplFluidLink reference, alongside equality for IImplModelItem and for itself.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  public interface IImplCompletionModel : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplCompletionModel>
  {
    IImplFluidLink FluidLink { get; set; }
  }
}
