using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// Represents a generic context (readonly) to a visual model.
    /// </summary>
    public interface IVisualContext
    {
        /// <summary>
        /// Retrieves the value for a given id and property (must exist).
        /// </summary>
        T Get<T>(Id id, Property<T> property);

        /// <summary>
        /// Attempts to retrieve the value (as stored in the context) for a given id and property.
        /// </summary>
        bool TryGet<T>(Id id, Property<T> property, out T value);

        /// <summary>
        /// Sets a value for a given id and property; overrides existing value or appends a new one.
        /// </summary>
        void Set<T>(Id id, Property<T> property, T value);
    }
}
