namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Specifies a relation type.
    /// </summary>
    public enum RelationType
    {
        /// <summary>
        /// Both related entities can exist independently.
        /// </summary>
        Assoc = 0,
        /// <summary>
        /// A cascade relation indicates that the related entity must either
        /// be part of the composite entity or exclusively related to it.
        /// </summary>
        Cascade = 1,
        /// <summary>
        /// It is defined by application Meta model only, without corresponding
        /// definitions in the database. Can have 1 or Many cardinality.
        /// Mandatoriness will always be false and DataType must be empty.
        /// Is used prime for control logic (and not versioning of composites).
        /// </summary>
        Control = 2,
        /// <summary>
        /// It is similar to cascade but is one-to-many only and has ordering
        /// information associated with it. The enable/disable attribute will
        /// be defined on every list to enable or disable all entries of a
        /// named list.
        /// </summary>
        List = 3,
        /// <summary>
        /// It is similar to cascade, but without any database constraint or
        /// delete rule.
        /// The original item is to be detected in the database agent layer when
        /// deleting the parent object.
        /// </summary>
        Nullify = 4,
        /// <summary>
        /// No delete rule specified, default behaviour.
        /// </summary>
        Restrict = 5,
        /// <summary>
        /// Cascade delete restricted to abstract entities
        /// </summary>
        CascadeAbstract = 6
    }
}
