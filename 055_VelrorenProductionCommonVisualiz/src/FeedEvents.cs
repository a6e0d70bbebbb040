using System;

namespace Velroren.Production.Common.Visualization.Model
{
    // The feeds of the model and the events they publish; an update and a deletion of each kind
    // share the kind's event interface.

    public interface INodeFeedEvent : IFeedEvent
    {
    }

    public interface INodeDeleted : INodeFeedEvent
    {
    }

    public interface IClusterFeedEvent : IFeedEvent
    {
    }

    public interface IClusterDeleted : IClusterFeedEvent
    {
    }

    public interface IAnnotationFeedEvent : IFeedEvent
    {
    }

    public interface IAnnotationDeleted : IAnnotationFeedEvent
    {
    }

    public interface ICommentFeedEvent : IFeedEvent
    {
    }

    public interface ICommentDeleted : ICommentFeedEvent
    {
    }

    public interface ILegendFeedEvent : IFeedEvent
    {
    }

    public interface ILegendDeleted : ILegendFeedEvent
    {
    }

    public interface IConnectionDeleted : IConnectionFeedEvent
    {
    }

    public interface IImageDeleted : IImageFeedEvent
    {
    }

    public interface IPointsDeleted : IPointsFeedEvent
    {
    }

    public interface IPolygonDeleted : IPolygonFeedEvent
    {
    }

    public interface ITileDeleted : ITileFeedEvent
    {
    }

    public interface IAnnotationFeed : IFeed<IAnnotationFeedEvent>
    {
    }

    public interface IClusterFeed : IFeed<IClusterFeedEvent>
    {
    }

    public interface ICommentFeed : IFeed<ICommentFeedEvent>
    {
    }

    public interface IConnectionFeed : IFeed<IConnectionFeedEvent>
    {
    }

    public interface IImageFeed : IFeed<IImageFeedEvent>
    {
    }

    public interface ILegendFeed : IFeed<ILegendFeedEvent>
    {
    }

    public interface IPointsFeed : IFeed<IPointsFeedEvent>
    {
    }

    public interface IPolygonFeed : IFeed<IPolygonFeedEvent>
    {
    }

    public interface ITileFeed : IFeed<ITileFeedEvent>
    {
    }

    public interface IPinFeed : IFeed<IPinAdded>, IDisposable
    {
    }
}
