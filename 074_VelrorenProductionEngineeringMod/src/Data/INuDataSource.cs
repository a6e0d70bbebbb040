using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Data
{
    /// <summary>
    /// Defines the interface for a NuDataSource object
    /// </summary>
    public interface INuDataSource : IDurableIdResolver
    {
        /// <summary>
        /// Occurs when the source has changed from not dirty to dirty
        /// </summary>
        event EventHandler IsDirtyChanged;

        /// <summary>
        /// The data source ID.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// The Data Source Dirty State.
        /// </summary>
        bool IsDirty { get; }

        /// <summary>
        /// The data source implementation name (folder path, file name, etc).
        /// </summary>
        string ImplementationName { get; }

        /// <summary>
        /// Perform any work required to close the data source.
        /// </summary>       
        /// <param name="milliSecondsToWait">The time (ms) we should for any pending work to clear before closing.</param>
        void Close(int milliSecondsToWait);

        /// <summary>
        /// Perform any work required to open the data source.
        /// </summary>
        void Open();

        /// <summary>
        /// Perform a save on the data source, writing out its contents.
        /// May return before the write is completed.
        /// </summary>
        void Save();

        /// <summary>
        /// Sets the manager (PartitionCollection).
        /// </summary>
        /// <param name="dataSourceManager">The manager which manages NuDataSource objects.</param>
        void SetManager(INuDataSourceManager dataSourceManager);
    }
}
