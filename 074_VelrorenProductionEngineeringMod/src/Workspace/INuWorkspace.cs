using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Workspace
{
    /// <summary>
    /// Provides an interface to query for a workspace object and data sources.
    /// </summary>
    public interface INuWorkspace
    {
        /// <summary>
        /// Adds the workspace state.
        /// </summary>
        /// <param name="state">The state.</param>
        void AddWorkspaceState(object state);

        /// <summary>
        /// Removes the workspace state.
        /// </summary>
        /// <param name="state">The state.</param>
        void RemoveWorkspaceState(object state);

        /// <summary>
        /// Unique Id of a workspace
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        /// The default data source for the workspace.
        /// </summary>
        INuDataSource DefaultSource { get; }

        /// <summary>
        /// This property is TRUE when the workspace is being closed.
        /// </summary>
        bool IsClosing { get; }

        /// <summary>
        /// Invoke this method when closing a workspace in order to ensure that all
        /// other objects are notified.
        /// </summary>
        /// <returns>A <see cref="IDisposable"/></returns>
        IDisposable StartClosing();

        /// <summary>
        /// Query the workspace for all states that are available. This assumes that the 
        /// workspace has been fitted with states and that they are stored somewhere.
        /// </summary>
        /// <typeparam name="T">Interface of the state to find</typeparam>
        /// <returns>List of states</returns>
        IEnumerable<T> Find<T>() where T : class;
    }
}
