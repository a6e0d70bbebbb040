using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// Represents a read-only connectivity model.
    /// </summary>
    public interface IReadOnlyModel
    {
        /// <summary>
        /// Retrieves visuals (all types)
        /// </summary>
        IEnumerable<Id> GetVisuals();

        /// <summary>
        /// Retrieves connections for a node.
        /// </summary>
        IEnumerable<Id> GetConnections(Id nodeId);

        /// <summary>
        /// Retrieves disconnections for a connection.
        /// </summary>
        IEnumerable<Id> GetDisconnections(Id connectionId);

        /// <summary>
        /// Retrieves cluster members for a given anchor identifier.
        /// </summary>
        IEnumerable<Id> GetClusterMembers(Id anchorId);

        /// <summary>
        /// Retrieves connections for a legend.
        /// </summary>
        IEnumerable<Id> GetLegendConnections(Id legendId);

        /// <summary>
        /// Attempts to resolve an object in the model using specified an identifier.
        /// </summary>
        bool TryResolve<T>(Id id, out T resolvedObject) where T : class, IReadOnlyVisual;

        /// <summary>
        /// Attempts to resolve a value within the model using an identifier and a specific property.
        /// </summary>
        bool TryGet<T>(Id id, Property<T> property, out T value);

        /// <summary>
        /// Removes the previous snapshot of the model.
        /// </summary>
        void RemovePreviousSnapshot();
    }
}
