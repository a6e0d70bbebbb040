/*
 * Holds one directed edge as plain data: a source vertex, a target vertex and the edge's
 * annotation, each set once by the constructor and readable but not settable from outside the
 * class.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    internal class VertexToVertex<TVertex, TEdgeAnnotation>
    {
        public VertexToVertex(TVertex source, TVertex target, TEdgeAnnotation edgeAnnotation)
        {
            this.Source = source;
            this.Target = target;
            this.EdgeAnnotation = edgeAnnotation;
        }

        public TVertex Source { get; private set; }

        public TVertex Target { get; private set; }

        public TEdgeAnnotation EdgeAnnotation { get; private set; }
    }
}
