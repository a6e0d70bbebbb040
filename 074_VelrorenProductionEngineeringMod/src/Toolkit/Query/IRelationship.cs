/*
 * Relationship between a source entity and a target entity in a model. Each end has a cardinality
 * and a key, and the relationship has a type, an associative flag, the inverse relationship's name
 * and extra properties.
 */
using System.Collections;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IRelationship
  {
    bool Associative { get; }

    string Description { get; }

    string InverseRelationshipName { get; }

    IModel Model { get; }

    string Name { get; }

    IDictionary Properties { get; }

    RelationshipType RelationshipType { get; }

    Cardinality SourceCardinality { get; }

    IEntityDefinition SourceEntity { get; }

    IEntityKey SourceEntityKey { get; }

    Cardinality TargetCardinality { get; }

    IEntityDefinition TargetEntity { get; }

    IEntityKey TargetEntityKey { get; }

  }
}
