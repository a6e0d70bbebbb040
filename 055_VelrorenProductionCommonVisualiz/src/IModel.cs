using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// Gives the coordinate system that model coordinates are expressed in.
    /// </summary>
    public interface ICoordinateSystemSource
    {
        CoordinateSystem GetCoordinateSystem();
    }

    /// <summary>
    /// The visualization model: transactions and interactions on its visuals, and feeds that
    /// publish their changes.
    /// </summary>
    public interface IModel
        : IVisualHost
        , IFeedHost
        , ICoordinateSystemSource
    {
    }

    public interface ITile
        : IReadOnlyTile
        , IVisual
    {
    }

    public interface ITileLayer
        : ILayer
    {
    }
}
