/*
 * Pairs a tile request with the exception raised while handling it, so a caller can tell which
 * tile failed and why.
 */
using System;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
  /// <summary>
  /// Public implementation.
  /// </summary>
  internal class FailingResponse : IFailingResponse
  {
    public Exception Exception { get; private set; }
    public TileRequest Request { get; private set; }

    public FailingResponse(TileRequest request, Exception exception)
    {
      Exception = exception;
      Request = request;
    }
  }
}
