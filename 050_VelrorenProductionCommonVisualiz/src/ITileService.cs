/*
 * Accepts batches of tile requests and publishes successful responses through an observable
 * output.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface ITileService
    {
        void RequestTiles(IEnumerable<TileRequest> requests);

        IObservable<ISuccessfulResponse> Output { get; }
    }
}
