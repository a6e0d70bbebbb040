/*
 * Named group of entity definitions within a model, with lookup by entity name and the identities
 * tied to the entities.
 */
using System;
using System.Security.Principal;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{

  public interface IEntityGroup : IComparable
  {
    IEntityDefinition GetEntity(string name);

    IEntityDefinition[] Entities { get; }
    IIdentity[] EntityIdentities { get; }

    IModel Model { get; }

    string Name { get; }

  }
}
