/*
 * Deleted-points event that carries only the visual id, which is assigned once in the constructor.
 */
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    internal sealed class PointsDeleted : IPointsDeleted
    {
        public Id VisualId { get; private set; }

        public PointsDeleted(Id visualId)
        {
            VisualId = visualId;
        }
    }
}
