namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Specifies a relation cardinality.
    /// </summary>
    public enum RelationCardinality
    {
        /// <summary>
        /// Specifies a one-to-one link to the related entity.
        /// </summary>
        One = 0,
        /// <summary>
        /// Specifies a one-to-many link to the related entities.
        /// </summary>
        Many = 1,
        /// <summary>
        /// Specifies that the cardinality is not known.
        /// </summary>
        Unspecified = 2,
    }
}
