namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Provides a global registry of meta data providers.
    /// </summary>
    public interface IMetaProviderService
    {
        /// <summary>
        /// Gets the provider for the provided assembly .
        /// </summary>
        /// <param name="assemblyName">The assembly for which the meta data provider is required.</param>
        /// <returns>The meta data provider registered for this assembly or null if no provider was found.</returns>
        IMetaProvider GetProvider(string assemblyName);

        /// <summary>
        /// Adds the directory hint to the registry. With this, new assemblies can be added to
        /// the resolution scheme.
        /// </summary>
        /// <param name="hintDirectory">The directory where the provided assemblies are to be found.</param>
        void AddDirectoryHint(string hintDirectory);

        /// <summary>
        /// Removes the directory hint from the registry.
        /// </summary>
        /// <param name="hintDirectory">The directory to be removed.</param>
        void RemoveDirectoryHint(string hintDirectory);
    }
}
