using System;
using System.Collections;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  /// <summary>
  /// The <c>IEntityDefinition</c> interface defines a persistent entity, which is typically a table 
  /// within a relational database such as Oracle or Microsoft SQL Server.
  /// </summary>
  public interface IEntityDefinition : IComparable
  {
    /// <summary>
    /// Looks up an attribute by name; Attributes includes inherited ones, LocalAttributes does not.
    /// </summary>
    IAttributeDefinition GetAttribute(string name);

    IRelationship GetRelationship(string name);

    /// <summary>
    /// Tests whether this entity is, or inherits from, the given entity.
    /// </summary>
    bool IsA(IEntityDefinition entityDef);

    string[] AttributeNames { get; }

    IAttributeDefinition[] Attributes { get; }

    bool Bulk { get; }

    string Description { get; }

    IEntityKey[] ForeignKeys { get; }

    string[] LocalAttributeNames { get; }

    IAttributeDefinition[] LocalAttributes { get; }

    IRelationship[] LocalRelationships { get; }

    IModel Model { get; }

    EntityModifier Modifier { get; }

    string Name { get; }

    IEntityKey[] NaturalKeys { get; }

    IEntityDefinition Parent { get; }

    IEntityKey PrimaryKey { get; }

    IDictionary Properties { get; }

    IRelationship[] Relationships { get; }

    EntityScope Scope { get; }

    bool IsUnionSubType { get; }

    string TableName { get; }

    string Version { get; }

    IRelationship[] RestrictingRelationships { get; }

    ///<summary>
    ///  Similar to LocalRelationships but with the only difference that this list includes also relationships between 
    ///  inherited entities
    ///</summary>
    IRelationship[] NonAssocOutgoingRelationships { get; }
    /// <summary>
    /// Tells whether the named attribute is volatile.
    /// </summary>
    bool IsVolatile(string attributeName);
  }
}
