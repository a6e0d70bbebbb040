namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
    /// <summary>
    /// Specifies the type of reference to a table in a query.
    /// </summary>
    public enum TableReferenceType
    {
        /// <summary>
        /// A reference to a joined table.
        /// </summary>
        JOINED_TABLE_REFERENCE = 0,
        /// <summary>
        /// A simple reference to a table.
        /// </summary>
        SIMPLE_TABLE_REFERENCE = 1,
        /// <summary>
        /// A constrained reference to a table.
        /// </summary>
        CONSTRAINED_TABLE_REFERENCE = 2,
        /// <summary>
        /// A child table reference.
        /// </summary>
        CHILD_TABLE_REFERENCE = 3
    }
}
