namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Specifies the type of the entity.
    /// </summary>
    public enum EntityType
    {
        /// <summary>
        /// Abstract entities are never instantiated.
        /// </summary>
        Abstract = 0,
        /// <summary>
        /// Copy entities are copies of another entity.
        /// </summary>
        Copy = 1,
        /// <summary>
        /// It is an extension entity.
        /// </summary>
        Extension = 2,
        /// <summary>
        /// An external entity is external to the EPDM.
        /// </summary>
        External = 3,
        /// <summary>
        /// A database table.
        /// </summary>
        Table = 4,
        /// <summary>
        /// A database view.
        /// </summary>
        View = 5,
    }
}
