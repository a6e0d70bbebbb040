using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Model.Impl;

namespace Velroren.Production.Common.Visualization.Integration
{
    // The features that show a network on the canvas: each joins a feed of the model (056) to the
    // renderer that draws it (053), in its own height band (LayerZValues). The renderer is made
    // once, so the feature's owner can change its settings while it is installed.

    public class AnnotationFeature : FeedRendererFeature<IAnnotationFeed>
    {
        public AnnotationFeature(IFeedHost feedHost) : base(feedHost, new AnnotationFeed())
        {
            Renderer = new AnnotationRenderer(Band(LayerZValues.AnnotationLayerStart, LayerZValues.AnnotationLayerEnd), LayerZValues.SelectionOffset);
        }

        public AnnotationRenderer Renderer { get; }

        protected internal override IRenderer<IAnnotationFeed> CreateRenderer() => Renderer;

        internal static IHeightRange Band(float start, float end) =>
            new HeightRange(start, end - start, LayerZValues.DefaultNumOfDistinctValues);
    }

    public class CommentFeature : FeedRendererFeature<ICommentFeed>
    {
        public CommentFeature(IFeedHost feedHost) : base(feedHost, new CommentFeed())
        {
        }

        protected internal override IRenderer<ICommentFeed> CreateRenderer() =>
            new CommentRenderer(AnnotationFeature.Band(LayerZValues.CommentLayerStart, LayerZValues.CommentLayerEnd), LayerZValues.SelectionOffset);
    }

    public class ElevationPointsFeature : FeedRendererFeature<IPointsFeed>
    {
        public ElevationPointsFeature(IFeedHost feedHost) : base(feedHost, new ElevationPointsFeed())
        {
        }

        protected internal override IRenderer<IPointsFeed> CreateRenderer() => new PointRenderer(LayerZValues.ConnectionPointStart);
    }

    public class ImageFeature : FeedRendererFeature<IImageFeed>
    {
        public ImageFeature(IFeedHost feedHost) : base(feedHost, new ImageFeed())
        {
        }

        protected internal override IRenderer<IImageFeed> CreateRenderer() => new ImageRenderer(new ImageViewObjectFactory(LayerZValues.ImageLayerEnd));
    }

    /// <summary>The nodes at their geographic places, gathered into clusters.</summary>
    public class ClusteredNodeFeature : NodeFeature
    {
        public ClusteredNodeFeature(IFeedHost feedHost, bool isLabelVisible) : base(feedHost, new ClusteredNodeFeed(), isLabelVisible)
        {
        }
    }

    /// <summary>The nodes at their schematic places.</summary>
    public class SchematicNodeFeature : NodeFeature
    {
        public SchematicNodeFeature(IFeedHost feedHost, bool isLabelVisible) : base(feedHost, new SchematicNodeFeed(), isLabelVisible)
        {
        }
    }

    public abstract class NodeFeature : FeedRendererFeature<IClusterFeed>, ILabelFeature
    {
        private readonly ClusterRenderer renderer;

        protected NodeFeature(IFeedHost feedHost, IClusterFeed feed, bool isLabelVisible) : base(feedHost, feed)
        {
            renderer = new ClusterRenderer(AnnotationFeature.Band(LayerZValues.NodeLayerStart, LayerZValues.NodeLayerEnd), LayerZValues.SelectionOffset, isLabelVisible);
        }

        public ILabelRender Render => renderer;

        protected internal override IRenderer<IClusterFeed> CreateRenderer() => renderer;
    }

    /// <summary>The connections between clustered nodes.</summary>
    public class ClusteredConnectionFeature : ConnectionFeature
    {
        public ClusteredConnectionFeature(IFeedHost feedHost, bool isInternalNodesVisible, bool isProfileVisible, bool isLabelVisible)
            : base(feedHost, new ClusteredConnectionFeed(), isInternalNodesVisible, isProfileVisible, isLabelVisible)
        {
        }
    }

    /// <summary>The connections between nodes at their schematic places.</summary>
    public class SchematicConnectionFeature : ConnectionFeature
    {
        public SchematicConnectionFeature(IFeedHost feedHost, bool isInternalNodesVisible, bool isProfileVisible, bool isLabelVisible)
            : base(feedHost, new SchematicConnectionFeed(), isInternalNodesVisible, isProfileVisible, isLabelVisible)
        {
        }
    }

    public abstract class ConnectionFeature : FeedRendererFeature<IConnectionFeed>, ILabelNodesFeature
    {
        private readonly ConnectionRenderer renderer;

        protected ConnectionFeature(IFeedHost feedHost, IConnectionFeed feed, bool isInternalNodesVisible, bool isProfileVisible, bool isLabelVisible)
            : base(feedHost, feed)
        {
            renderer = new ConnectionRenderer(AnnotationFeature.Band(LayerZValues.ConnectionPointStart, LayerZValues.ConnectionPointEnd),
                LayerZValues.ConnectionLine, LayerZValues.SelectionOffset, isInternalNodesVisible, isProfileVisible, isLabelVisible);
        }

        public ILabelNodesRenderer Render => renderer;

        protected internal override IRenderer<IConnectionFeed> CreateRenderer() => renderer;
    }
}
