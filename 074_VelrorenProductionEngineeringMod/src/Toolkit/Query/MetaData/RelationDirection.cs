namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Indicates the direction of a relation.
    /// </summary>
    public enum RelationDirection
    {
        /// <summary>
        /// The relation is defined on the entity it is defined in ("forward").
        /// </summary>
        Forward = 0,
        /// <summary>
        /// The relation is defined on the related entity ("reverse").
        /// </summary>
        Reverse = 1,
    }
}
