using System;
using System.Collections.Generic;

namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Defines an interface for providing access to an underlying <see cref="IDataSource"/>.
  /// </summary>
  public interface IWorkspace : IDescriptionSource
  {
    /// <summary>
    /// Adds a state object to this instance.
    /// </summary>
    /// <param name="state">The state object.</param>
    void AddWorkspaceState(object state);

    /// <summary>
    /// Removes a state object from this instance.
    /// </summary>
    /// <param name="state">The state object.</param>
    void RemoveWorkspaceState(object state);

    /// <summary>
    /// Gets a <see cref="Guid"/> for uniquely identifying this instance.
    /// </summary>
    Guid Guid { get; }

    /// <summary>
    /// Gets the default <see cref="IDataSource"/> for this instance.
    /// </summary>
    IDataSource DefaultSource { get; }

    /// <summary>
    /// Finds objects of specified type or implementation through regular workspace IDataSource tree
    /// </summary>
    /// <typeparam name="T">The type to find.</typeparam>
    /// <returns>An enumberable collection of objects</returns>
    IEnumerable<T> Find<T>() where T : class;
  }
}
