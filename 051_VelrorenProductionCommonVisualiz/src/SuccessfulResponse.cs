/*
 * Pairs a tile request with its fetched image. CachedTile builds on it by copying the request and
 * image from another response.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
  /// <summary>
  /// Public implementation.
  /// </summary>
  internal class SuccessfulResponse : ISuccessfulResponse
  {
    public IImageWrapper Image { get; private set; }
    public TileRequest Request { get; private set; }

    public SuccessfulResponse(TileRequest request, IImageWrapper image)
    {
      Image = image;
      Request = request;
    }
  }
}
