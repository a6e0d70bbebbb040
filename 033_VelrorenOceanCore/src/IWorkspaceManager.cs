using System;
using System.Collections.ObjectModel;

namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Defines an interface for providing methods for operating on <see cref="IDataSource"/>
  /// instances in the context of a <see cref="IWorkspace"/>.
  /// </summary>
  public interface IWorkspaceManager
  {
    /// <summary>
    /// Gets the <see cref="IWorkspace"/> for this instance.
    /// </summary>
    ReadOnlyCollection<IWorkspace> Workspaces { get; }

    /// <summary>
    /// Gets the <see cref="IDataSourceManager"/> for the specified <see cref="IWorkspace"/>.
    /// </summary>
    /// <param name="workspace"></param>
    /// <exception cref="Exception">
    /// Thrown when <paramref name="workspace" /> is not currently managed by this instance.
    /// </exception>
    /// <returns></returns>
    IDataSourceManager GetDataSourceManager(IWorkspace workspace);

    /// <summary>
    /// Adds a new <see cref="IWorkspace"/> to this instance.
    /// </summary>
    /// <param name="workspace">The <see cref="IWorkspace"/> to add.</param>
    /// <param name="isPrimaryWorkspace">a bool specifying if the workspace needs to be set as primary, true for yes, false for no.</param>
    /// <param name="exceptions">
    /// Collection of <see cref="Exception"/> instances collected while adding. This collection is always encapsulated by a <see cref="AddWorkspaceException"/>.
    /// </param>
    /// <exception cref="Exception">
    /// Thrown when <see cref="IWorkspace"/> has not been added to <see cref="IWorkspaceManager"/>.
    /// </exception>
    void AddWorkspace(IWorkspace workspace, bool isPrimaryWorkspace, out ReadOnlyCollection<Exception> exceptions);

    /// <summary>
    /// Removes the <see cref="IWorkspace"/> from this instance.
    /// </summary>
    /// <param name="workspace">The <see cref="IWorkspace"/> to remove.</param>
    /// <param name="exceptions">
    /// Collection of <see cref="Exception"/> instances issued while removing. This collection is always encapsulated by a <see cref="RemoveWorkspaceException"/>.
    /// </param>
    void RemoveWorkspace(IWorkspace workspace, out ReadOnlyCollection<Exception> exceptions);

    /// <summary>
    /// Setups the <see cref="IWorkspaceManager"/> inside the given <see cref="SystemFactory"/> 
    /// </summary>
    /// <param name="factory">The <see cref="SystemFactory"/> to setup this instance.</param>
    void Setup(SystemFactory factory);

    /// <summary>
    /// Turns the <see cref="Droid"/> into an object in instance of the <see cref="IWorkspace"/>
    /// </summary>
    /// <param name="workspace">The <see cref="IWorkspace"/> specifying the context of the command.</param>
    /// <param name="droid">The <see cref="Droid"/> encapsulating some textual information for an object.</param>
    /// <returns>An instance of the object.</returns>
    object Resolve(IWorkspace workspace, Droid droid);

    /// <summary>
    /// Checks wether an open workspace can be closed
    /// </summary>
    /// <param name="workspace">The <see cref="IWorkspace"/> specifying the context of the command.</param>
    /// <param name="exceptions">
    /// Collection of <see cref="Exception"/> instances issued by dependant modules. This collection is always encapsulated by a <see cref="CanCloseException"/>.
    /// </param>
    /// <returns>true once the workspace can be closed safely, false if the workspace cannot be closed due to underlying open todos.
    /// In the latter case, the exceptions collection will always contain one <see cref="Exception"/> instance capturing the details
    /// of why the workspace could not be closed</returns>
    bool CanCloseWorkspace(IWorkspace workspace, out ReadOnlyCollection<Exception> exceptions);

    /// <summary>
    /// Resets this instance to the default state.
    /// </summary>
    void Reset();

  }
}
