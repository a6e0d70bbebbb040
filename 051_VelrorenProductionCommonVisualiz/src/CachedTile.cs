/*
 * Extends a successful tile response with the model-space bounds and the view root that the tile
 * is drawn under. It also carries a settable Id, which the repository fills in once the model tile
 * exists.
 */
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
  /// <summary>
  /// Public implementation.
  /// </summary>
  internal class CachedTile : SuccessfulResponse, ICachedTile
  {
    private Id _id;

    public CachedTile(ISuccessfulResponse response,
        Bounds<Coordinates2D<ModelCT>> bounds, IViewObject root)
      : base(response.Request, response.Image)
    {
      Bounds = bounds;
      Root = root;
    }

    public Bounds<Coordinates2D<ModelCT>> Bounds { get; private set; }
    public IViewObject Root { get; private set; }

    public Id Id { get { return _id; } set { _id = value; } }
  }
}
