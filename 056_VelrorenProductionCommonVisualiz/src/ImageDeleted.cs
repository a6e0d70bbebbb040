/*
 * Event that carries only the id of an image layer reported as deleted.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using Primitives;

    internal class ImageDeleted : IImageDeleted
    {
        public Id Id { get; private set; }

        public ImageDeleted(Id id)
        {
            Id = id;
        }
    }
}
