using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;

namespace Velroren.Production.Engineering.Model.Infrastructure.Data
{
    /// <summary>
    /// Defines the interfaces for NuDataSourceManager.
    /// </summary>
    public interface INuDataSourceManager : IDurableIdResolver
    {
        /// <summary>
        /// Occurs when the save is completed
        /// </summary>
        event global::System.EventHandler Saved;

        /// <summary>
        /// Occurs when the save has been requested and can be vetoed
        /// </summary>
        event CancelEventHandler Saving;

        /// <summary>
        /// Event that fires when the NuDataSource collection changes
        /// </summary>
        event CollectionChangeEventHandler SourcesCollectionChanged;

        /// <summary>
        /// returns the NuDataSource corresponding to the specified ID
        /// </summary>
        /// <param name="sourceId">sourceId for which the NuDataSource is to be returned</param>
        /// <returns>NuDataSource whose ID is specified</returns>
        INuDataSource GetSource(string sourceId);

        /// <summary>
        /// Adds the specified NuDataSource to this manager
        /// </summary>
        /// <param name="source">The source to be added</param>
        void AddSource(INuDataSource source);

        /// <summary>
        /// Removes the specified data source from this manager
        /// </summary>
        /// <param name="source">The source to be removed</param>
        void RemoveSource(INuDataSource source);

        /// <summary>
        /// ReadOnly collection of NuDataSources that this manager holds
        /// </summary>
        ReadOnlyCollection<INuDataSource> Sources { get; }

        /// <summary>
        /// Sets the workspace that data sources belongs to.
        /// </summary>
        /// <param name="workspace">The workspace that data source belongs to.</param>
        void SetWorkspace(INuWorkspace workspace);
    }
}
