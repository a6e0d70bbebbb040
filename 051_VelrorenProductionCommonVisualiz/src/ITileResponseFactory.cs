/*
 * Wraps either a fetched image or a thrown exception in a response for the request that produced
 * it.
 */
using System;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal interface ITileResponseFactory
    {
        ISuccessfulResponse Create(TileRequest request, IImageWrapper image);
        IFailingResponse Create(TileRequest request, Exception exception);
    }
}
