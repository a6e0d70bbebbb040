using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Model.Impl;

namespace Velroren.Production.Common.Visualization.Integration
{
    // The features that show the map's own layers under the network: base map tiles, pins, and the
    // points, lines and shapes of shapefile layers. Each joins a feed of the model (056) to the
    // renderer that draws it (053), as the network features do.

    public class PinFeature : FeedRendererFeature<IPinFeed>
    {
        public PinFeature(IFeedHost feedHost) : base(feedHost, new PinFeed())
        {
        }

        protected internal override IRenderer<IPinFeed> CreateRenderer() => new PinRenderer(new PinViewObjectFactory());
    }

    public class TileFeature : FeedRendererFeature<ITileFeed>
    {
        public TileFeature(IFeedHost feedHost) : base(feedHost, new TileFeed())
        {
        }

        protected internal override IRenderer<ITileFeed> CreateRenderer() => new TileRenderer(new ImageViewObjectFactory(LayerZValues.ImageLayerStart));
    }

    public class PolygonPointsFeature : FeedRendererFeature<IPolygonFeed>
    {
        public PolygonPointsFeature(IFeedHost feedHost) : base(feedHost, new PolygonPointsFeed())
        {
        }

        protected internal override IRenderer<IPolygonFeed> CreateRenderer() => new PolygonPointRenderer();
    }

    public class PolylinesFeature : FeedRendererFeature<IPolygonFeed>
    {
        public PolylinesFeature(IFeedHost feedHost) : base(feedHost, new PolylinesFeed())
        {
        }

        protected internal override IRenderer<IPolygonFeed> CreateRenderer() => new PolylineRenderer();
    }

    public class PolygonShapesFeature : FeedRendererFeature<IPolygonFeed>
    {
        public PolygonShapesFeature(IFeedHost feedHost) : base(feedHost, new PolygonShapesFeed())
        {
        }

        protected internal override IRenderer<IPolygonFeed> CreateRenderer() => new PolygonShapeRenderer();
    }
}
