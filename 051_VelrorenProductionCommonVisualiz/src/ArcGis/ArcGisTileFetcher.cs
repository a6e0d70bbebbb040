/*
 * Downloads one tile image per request from an ArcGIS service. Each Fetch builds the tile url from
 * a fresh querier result, sends the request through the web request strategy and turns the
 * response stream into an image. Failures go to the optional reporter with the host id and are
 * then rethrown unchanged, so callers still see them.
 */
using System;
using System.IO;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    /// <summary>
    ///     Fetches an image from the ArcGIS Server.
    /// </summary>
    internal sealed class ArcGisTileFetcher : ITileFetcher
    {
        internal readonly IWebRequestStrategy WebRequestStrategy;
        internal readonly IImageFactory ImageFactory;
        internal readonly IWebRequestExceptionReporter ExceptionReporter;
        internal readonly IArcGisTileServerInfoQuerier ServerInfoQuerier;
        internal readonly Id Id;

        internal ArcGisTileFetcher(IArcGisTileServerInfoQuerier serverInfoQuerier, IImageFactory imageFactory, IWebRequestStrategy webRequestStrategy, Id id = new Id(), IWebRequestExceptionReporter exceptionReporter = null)
        {
            ServerInfoQuerier = serverInfoQuerier;
            ImageFactory = imageFactory;
            WebRequestStrategy = webRequestStrategy;
            Id = id;
            ExceptionReporter = exceptionReporter;
        }

        /// <summary>
        ///     Fetches the image for the given tile.
        /// </summary>
        public IImageWrapper Fetch(TileRequest tileRequest)
        {
            // Built outside the try, so an exception from the querier is not reported; it simply
            // propagates.
            var queryUrl = GetTileQueryUrl(tileRequest);
            try
            {
                using (var webResponse = WebRequestStrategy.Request(queryUrl))
                using (var stream = webResponse.GetResponseStream())
                {
                    // A null response stream yields a null image instead of an exception.
                    return stream != null ? ImageFactory.Create(stream) : null;
                }
            }
            catch (Exception e)
            {
                if (ExceptionReporter != null)
                    ExceptionReporter.ReportException(Id, e);
                // A bare throw keeps the original exception and its stack trace.
                throw;
            }
        }

        /// <summary>
        /// The path order is level, then row, then column. With Layer 3, Row 10 and Column 7 the
        /// path is U/tile/3/10/7, followed by ?token=T when a token is set.
        /// </summary>
        private string GetTileQueryUrl(TileRequest tileRequest)
        {
            var serverInfo = ServerInfoQuerier.Query();
            if (!String.IsNullOrEmpty(serverInfo.Token))
            {
                return String.Format("{0}/tile/{1}/{2}/{3}?token={4}",
                    serverInfo.Url, tileRequest.Layer, tileRequest.Row, tileRequest.Column, serverInfo.Token);
            }
            return String.Format("{0}/tile/{1}/{2}/{3}",
                serverInfo.Url, tileRequest.Layer, tileRequest.Row, tileRequest.Column);
        }
    }
}
