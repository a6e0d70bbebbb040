/*
 * Event with private setters that carries an image layer's id, image, model-space bounds and root
 * object; ImageFeed builds it only when the layer passes its visibility and bounds checks.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using Primitives;

    public sealed class ImageUpdated : IImageUpdated
    {
        public object Root { get; private set; }
        public Id Id { get; private set; }

        public IImageWrapper Image { get; private set; }

        public IBounds<Coordinates2D<ModelCT>> Bounds { get; private set; }

        public ImageUpdated(Id id, IImageWrapper image, IBounds<Coordinates2D<ModelCT>> bounds, object root)
        {
            Id = id;
            Image = image;
            Bounds = bounds;
            Root = root;
        }
    }
}
