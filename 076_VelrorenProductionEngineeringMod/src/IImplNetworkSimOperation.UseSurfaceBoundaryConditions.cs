/*
 * Adds a single flag, UseSurfaceBoundaryConditions, to the operation base, and it defaults to
 * false in DefaultValue metadata. The boundary conditions themselves live in the
 * BoundaryConditions collection inherited from IImplOperation.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

	public interface IImplNetworkSimOperation : IImplOperation, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplOperation>, IEquatable<IImplNetworkSimOperation>
    {
        [System.ComponentModel.DefaultValue(false)]
        System.Boolean UseSurfaceBoundaryConditions
        { get; set; }

    }
}
