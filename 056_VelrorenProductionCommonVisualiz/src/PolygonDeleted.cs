/*
 * Deleted-polygon event that carries only the visual id, which is assigned once in the
 * constructor.
 */
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal sealed class PolygonDeleted : IPolygonDeleted
    {
        public Id VisualId { get; private set; }

        public PolygonDeleted(Id visualId)
        {
            VisualId = visualId;
        }
    }
}
