/*
 * Looks up a visual of a requested type by identifier within a given visual context.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    public interface IResolver
    {
        bool TryResolve<T>(IVisualContext context, Id id, out T instance) where T : class, IReadOnlyVisual;
    }
}
