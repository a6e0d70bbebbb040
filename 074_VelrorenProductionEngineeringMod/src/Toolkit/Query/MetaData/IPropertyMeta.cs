namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Provides access to a property in the meta data, i.e either an
    /// attribute or a relation.
    /// </summary>
    public interface IPropertyMeta : INamedMeta
    {
        /// <summary>
        /// Returns the entity in which this attribute or relation
        /// property has been defined.
        /// </summary>
        IEntityMeta ReflectingEntity { get; }

        /// <summary>
        /// Returns the immediate containing entity of this attribute or relation
        /// property.
        /// </summary>
        /// <remarks>
        /// This is preferable to `ReflectingEntity`. It always returns the
        /// entity that actually declares this element as opposed to the
        /// latter which returns the entity in which this element was granted
        /// the property.
        /// </remarks>
        IEntityMeta ContainingEntity { get; }

        /// <summary>
        /// Returns the primitive database data type of this attribute property.
        /// </summary>
        string DataType { get; }

        /// <summary>
        /// An array of all custom attribute names, or an empty array.
        /// </summary>
        string[] CustomAttributes { get; }

        /// <summary>
        /// Encoding to be used (ASCII or UNICODE) for string properties.
        /// </summary>
        global::System.Text.Encoding StringEncoding { get; }

        /// <summary>
        /// The maximum length of the value of a string property
        /// </summary>
        int MaxLength { get; }

        /// <summary>
        /// Returns TRUE if this attribute or relation is a mandatory property.
        /// </summary>
        bool IsMandatory { get; }

        /// <summary>
        /// Returns TRUE when this attribbute or relation property is
        /// a primary key.
        /// </summary>
        bool IsNatural { get; }

        /// <summary>
        /// Returns TRUE when this attribute or relation property is
        /// an automatically assigned primary key.
        /// </summary>
        bool IsAutoAssigned { get; }

        /// <summary>
        /// Returns the key type of this attribute.
        /// </summary>
        string KeyType { get; }
        /// <summary>
        /// Returns if the attribute is read-only, write once or anyway
        /// changeable.
        /// </summary>
        ChangeableType Changeable { get; }

        /// <summary>
        /// Returns a string specifying the default value of this attribute.
        /// </summary>
        /// <example>
        /// TRUE, FALSE, CURRENT_DATE etc.
        /// </example>
        string DefaultValueExpression { get; }

        /// <summary>
        /// An array of "passthrough attributes", expressions to be
        /// appended to CREATE TABLE statements in order to create
        /// the corresponding table.
        /// </summary>
        string PassthroughAttributes { get; }

        /// <summary>
        /// Specifies the measurement category for an attribute used by
        /// a PPFM Domain Model.
        /// </summary>
        string Measurement { get; }

        /// <summary>
        /// Specifies the measurement unit for an attribute used by
        /// a PPFM Domain Model.
        /// </summary>
        string Unit { get; }

        /// <summary>
        /// Returns true if this attribute or relation is marked for removal.
        /// </summary>
        /// <remarks>
        /// The meta information of removed properties will be listed but
        /// definitely flagged as being removed. Their role is to describe
        /// the existence of database colums that may exist but are no longer
        /// used by entities.
        /// </remarks>
        bool IsRemoved { get; }
    }
}
