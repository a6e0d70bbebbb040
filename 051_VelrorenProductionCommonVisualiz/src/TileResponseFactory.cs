/*
 * Wraps a fetch outcome into a response. The image overload yields a SuccessfulResponse and the
 * exception overload a FailingResponse, each keeping the originating request.
 */
using System;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
  internal class TileResponseFactory : ITileResponseFactory
  {
    public ISuccessfulResponse Create(TileRequest request, IImageWrapper image)
    {
      return new SuccessfulResponse(request, image);
    }

    public IFailingResponse Create(TileRequest request, Exception exception)
    {
      return new FailingResponse(request, exception);
    }
  }
}
