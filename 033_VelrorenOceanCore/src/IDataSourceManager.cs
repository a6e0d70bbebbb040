using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Defines an interface for classes that manage the opening and
  /// closing of <see cref="IDataSource"/>.
  /// </summary>
  public interface IDataSourceManager : IDroidResolver
  {
    /// <summary>
    /// Occurs when the data sources have been saved and saving of <see cref="Saved"/>.
    /// </summary>
    event EventHandler Saved;

    /// <summary>
    /// Occurs when the data sources are about to be saved.
    /// </summary>
    event CancelEventHandler Saving;

    /// <summary>
    /// Occurs when <see cref="Sources"/> is changed.
    /// </summary>
    event CollectionChangeEventHandler SourcesCollectionChanged;

    /// <summary>
    /// Gets the <see cref="IDataSource"/> for the specified <see cref="IDataSource"/> identifier.
    /// </summary>
    /// <param name="sourceId">The identifier of <see cref="IDataSource"/> to get.</param>
    /// <returns>Instance of <see cref="IDataSource"/> or <b>null</b>.</returns>
    IDataSource GetSource(string sourceId);

    /// <summary>
    /// Adds a new <see cref="IDataSource"/> to this instance.
    /// </summary>
    /// <param name="source"></param>
    void AddSource(IDataSource source);

    /// <summary>
    /// Removes the <see cref="IDataSource"/> from this instance.
    /// </summary>
    /// <param name="source"><see cref="IDataSource"/>.</param>
    void RemoveSource(IDataSource source);

    /// <summary>
    /// Gets the <see cref="IDataSource"/> for this instance.
    /// </summary>
    ReadOnlyCollection<IDataSource> Sources { get; }

    /// <summary>
    /// Sets <see cref="IWorkspace"/> for this instance.
    /// </summary>
    /// <param name="workspace"><see cref="IDataSource"/> where this instance is registered.</param>
    void SetWorkspace(IWorkspace workspace);
  }
}
