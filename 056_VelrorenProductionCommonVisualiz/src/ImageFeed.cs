/*
 * Publishes exactly one image event per update whose id resolves to an image layer; all other ids
 * are ignored.
 */
namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using Primitives;

    public sealed class ImageFeed : Feed<IImageFeedEvent>, IImageFeed
    {
        public override void Update(Id id, IReadOnlyModel queryable)
        {
            if (!queryable.TryResolve(id, out IReadOnlyImageLayer layer))
            {
                return;
            }

            IImageFeedEvent feedEvent;
            // A hidden layer, a missing image or bounds, or a bound corner failing IsValid2D is
            // reported as a deletion, so only drawable layers produce ImageUpdated.
            if (layer.IsDeleted || !layer.IsVisible || layer.Image == null || layer.Bounds == null ||
                !CoordinatesBounds.IsValid2D(layer.Bounds.Min) || !CoordinatesBounds.IsValid2D(layer.Bounds.Max))
            {
                feedEvent = new ImageDeleted(id);
            }
            else
            {
                feedEvent = new ImageUpdated(id, layer.Image, layer.Bounds, layer.Root);
            }
            
            PublishEvent(feedEvent);
        }
    }
}
