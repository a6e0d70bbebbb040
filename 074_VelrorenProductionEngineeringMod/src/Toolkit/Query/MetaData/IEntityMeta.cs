namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Provides access to an `Entity` element in the meta data.
    /// </summary>
    public interface IEntityMeta : INamedMeta
    {
        /// <summary>
        ///  Returns the name of the entity.
        ///  </summary>
        string EntityName { get; }

        /// <summary>
        ///  Returns the name of the submodel to which the
        ///  entity belongs.
        ///  </summary>
        string Submodel { get; }

        /// <summary>
        ///  Returns the meta data provider from which this
        ///  meta element has been read.
        ///  </summary>
        IMetaProvider Provider { get; }

        /// <summary>
        /// Returns the base entity or NULL.
        /// </summary>
        IEntityMeta BaseType { get; }

        /// <summary>
        /// Returns the immediate type of the entity.
        /// </summary>
        EntityType EntityType { get; }

        /// <summary>
        /// Returns TRUE if the entity is an abstract entity.
        /// </summary>
        bool IsAbstract { get; }

        /// <summary>
        /// Returns the scope of the entity.
        /// </summary>
        EntityScope Scope { get; }

        /// <summary>
        /// Returns the immediate base entities.
        /// </summary>
        IEntityMeta[] BaseTypes { get; }

        /// <summary>
        /// Returns the immediate sub-entities.
        /// </summary>
        IEntityMeta[] SubTypes { get; }

        /// <summary>
        /// Returns the property names that are defined as primary keys.
        /// </summary>
        /// <remarks>
        /// The primary keys are always non-removed attributes and are returned in the
        /// same order as they are declared in the entity. This means that the ordering
        /// reflects the concatination order of key attributes for the `Address` relation
        /// of this entity. It must be the user's responsibility to actually get this done
        /// right.
        /// </remarks>
        string[] PrimaryKeys { get; }

        /// <summary>
        /// Returns the natural key properties.
        /// </summary>
        IPropertyMeta[][] NaturalKeyProperties { get; }

        /// <summary>
        /// Returns an array of extensions that are linked to this
        /// entity.
        /// </summary>
        IEntityMeta[] Extensions { get; }

        /// <summary>
        /// Returns the base entity of this extension entity.
        /// </summary>
        IEntityMeta ExtensionOf { get; }

        /// <summary>
        /// Returns the name of the link used for
        /// this extension.
        /// </summary>
        string ExtensionLink { get; }

        /// <summary>
        /// Returns the property of the given name.
        /// </summary>
        /// <remarks>
        /// Attribute and Relation properties are considered together.
        /// The search name match is case insensitive.
        /// </remarks>
        /// <param name="name">Non-empty string.</param>
        /// <returns>The property meta data object or NULL.</returns>
        IPropertyMeta GetProperty(string name);

        /// <summary>
        /// Returns all properties grouped by their declaring entity,
        /// beginning with the properties of the most generic
        /// `ContainingEntity` if `inherited` is set to TRUE.
        /// </summary>
        /// <remarks>
        /// Attribute and Relation properties are considered together.
        /// </remarks>
        /// <param name="inherited">Specifies whether to return inherited properties or not.</param>
        /// <returns>The list of properties.</returns>
        IPropertyMeta[] GetAllProperties(bool inherited);

        /// <summary>
        /// Returns all mandatory attribute properties of this entity and all
        /// inherited entities, beginning with the most generic `ReflectingEntity`.
        /// </summary>
        /// <remarks>
        /// Removed attributes are not returned.
        /// </remarks>
        /// <returns>The vector of meta attributes.</returns>
        IPropertyMeta[] AllMandatoryAttributes { get; }

        /// <summary>
        /// Returns all mandatory relation properties of this entity
        /// and all inherited entities, beginning with the
        /// most generic base entity.
        /// </summary>
        /// <remarks>
        /// Removed attributes are not returned.
        /// </remarks>
        /// <returns>The vector of meta relations.</returns>
        IRelationMeta[] AllMandatoryRelations { get; }

        /// <summary>
        /// Checks whether this entity is the same as or is derived from
        /// the given base entity.
        /// </summary>
        /// <param name="baseClass">The base entity.</param>
        /// <returns>True if `baseClass` is a base entity or equals `this`, false otherwise.</returns>
        bool IsSubclassOf(IEntityMeta baseClass);

        /// <summary>
        /// Returns the inverse relation properties of this entity.
        /// </summary>
        IRelationMeta[] InverseRelations { get; }

        /// <summary>
        /// An array of all custom attribute names, or an empty array.
        /// </summary>
        string[] CustomAttributes { get; }
    }
}
