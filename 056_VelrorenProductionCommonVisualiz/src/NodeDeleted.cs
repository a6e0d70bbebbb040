/*
 * Event carrying only the id of a deleted node, set once in the constructor.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using Primitives;

    public sealed class NodeDeleted : INodeDeleted
    {
        public Id Id { get; private set; }

        public NodeDeleted(Id inId)
        {
            this.Id = inId;
        }
    }
}
