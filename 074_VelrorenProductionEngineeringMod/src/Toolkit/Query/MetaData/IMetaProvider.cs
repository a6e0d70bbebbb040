namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Provides access to the meta entities defined withing a meta data provider.
    /// </summary>
    public interface IMetaProvider
    {
        /// <summary>
        /// The name of the model
        /// </summary>
        string MetaName { get; }

        /// <summary>
        /// The version for the meta data.
        /// </summary>
        string MetaVersion { get; }

        /// <summary>
        /// Gets the meta version short.
        /// </summary>
        /// <value>
        /// The meta version short.
        /// </value>
        string MetaVersionShort { get; }

        /// <summary>
        /// Returns a list of all entities included in this meta information.
        /// </summary>
        /// <returns>The list of meta entities.</returns>
        IEntityMeta[] GetAllEntities();

        /// <summary>
        /// Returns the meta entity for a named domain included in this 
        /// meta information.
        /// </summary>
        /// <param name="entityName">The non-empty entity name.</param>
        /// <returns>The meta entity for `entityName` or NULL.</returns>
        IEntityMeta GetNamedEntity(string entityName);

        /// <summary>
        /// Returns the meta entity for a named base entity included in this 
        /// meta information that does not inherit from anyone else.
        /// </summary>
        /// <param name="entityName">The non-empty entity name.</param>
        /// <returns>The meta entity for `entityName` or NULL.</returns>
        IEntityMeta GetBaseEntity(string entityName);
    }
}
