/*
 * Named, versioned data model. It lists its entities, entity groups and relationship names, and
 * finds entities and groups by name.
 */
using System;
using System.Security.Principal;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IModel : IComparable
  {
    IEntityDefinition GetEntity(string name);

    IEntityGroup GetEntityGroup(string groupName);

    /// <summary>
    /// The GetRelationships overloads take no filter, one entity, or a source and a target entity,
    /// each given either as a definition or by name.
    /// </summary>
    IRelationship[] GetRelationships();

    IRelationship[] GetRelationships(IEntityDefinition entity);

    IRelationship[] GetRelationships(string entityName);

    IRelationship[] GetRelationships(IEntityDefinition sourceEntity, IEntityDefinition targetEntity);

    IRelationship[] GetRelationships(string sourceEntityName, string targetEntityName);

    IEntityDefinition[] Entities { get; }

    string[] EntityGroupNames { get; }

    IEntityGroup[] EntityGroups { get; }
    IIdentity[] EntityIdentities { get; }

    string Name { get; }

    string[] RelationshipNames { get; }

    string Version { get; }

  }
}
