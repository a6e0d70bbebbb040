using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Provides access to a `Relation` element in the meta data.
    /// </summary>
    public interface IRelationMeta : IPropertyMeta
    {
        /// <summary>
        /// Returns the relation type.
        /// </summary>
        RelationType RelationType { get;  }

        /// <summary>
        /// Returns `Forward` if this relation has been defined explicitely
        /// in the reflecting entity's list of relations. Returns `Reverse`
        /// if this relation has been deduced as an inverse relation from
        /// the referenced entity. 
        /// </summary>
        /// <remarks>
        /// The Reverse ends are not particularly useful in query handling.
        /// Normally, we would only query the forward ends. However, they
        /// are useful when specifying relation paths, so prefer ForwardRelations
        /// accordingly.
        /// </remarks>
        RelationDirection Direction { get; }

        /// <summary>
        /// Returns the relation cardinality.
        /// </summary>
        RelationCardinality Cardinality { get; }
        
        /// <summary>
        /// Returns the name of the base relation from which this
        /// relation is derived.
        /// </summary>
        string BaseType { get; }

        /// <summary>
        /// The foreign or domain entity.
        /// </summary>
        IEntityMeta DomainEntity { get; }

        /// <summary>
        /// The inverse relation.
        /// </summary>
        IRelationMeta Inverse { get; }

        /// <summary>
        /// An array of attributs that belong to this relation.
        /// </summary>
        string[] AttributeNames { get; }

        /// <summary>
        /// A list of attributes that belong to this relation.
        /// This differs from `AttributeNames` because the attribute objects
        /// are returned. These are the real destinations of this relation.
        /// </summary>
        IList<IPropertyMeta> ImplementationAttributes { get; }
    }
}
