/*
 * Adapts an ArcGIS map service to the ITileServerConfiguration contract. The constructor blocks on
 * a web request: it asks the querier for the url and token, fetches the service's JSON
 * description, and keeps the parsed result for the life of the object. The coordinate converters,
 * full extent and layer definitions all come from that cached description. Tile fetchers are given
 * the querier itself, so they read the url and token again for each tile.
 */
using System;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    /// <summary>
    ///     ArcGIS Server configuration.
    /// </summary>
    public sealed class ArcGisServerConfiguration : ITileServerConfiguration
    {
        /// <summary>
        /// Parsed once in the constructor and never refreshed; every later method reads from it.
        /// </summary>
        private readonly IArcGisMapServiceInfo _serverInfo;
        private readonly IWebRequestExceptionReporter _exceptionReporter;
        private readonly Id _id;
        private readonly IArcGisTileServerInfoQuerier _serverInfoQuerier;

        /// <summary>
        ///     Initializes the server configuration with the server url.
        /// </summary>
        public ArcGisServerConfiguration(IArcGisTileServerInfoQuerier serverInfoServerInfoQuerier, Id id = new Id(), IWebRequestExceptionReporter exceptionReporter = null)
            : this(serverInfoServerInfoQuerier, new WebRequestStrategy(), new DeserializationStrategy<ArcGisMapServiceInfo>(), id, exceptionReporter)
        {
        }

        /// <summary>
        /// Takes the web request and deserialization strategies as parameters, so any
        /// implementation can be supplied; the public constructor passes the standard ones.
        /// </summary>
        internal ArcGisServerConfiguration(IArcGisTileServerInfoQuerier serverInfoServerInfoQuerier, IWebRequestStrategy webRequestStrategy, IDeserializationStrategy<IArcGisMapServiceInfo> deserializationStrategy, Id id, IWebRequestExceptionReporter exceptionReporter)
        {
            _serverInfoQuerier = serverInfoServerInfoQuerier;
            _id = id;
            _exceptionReporter = exceptionReporter;
            // Runs last, after the other fields are set. A failing request or parse throws out of
            // the constructor, so no instance exists without server info.
            _serverInfo = RetrieveServerInfo(_serverInfoQuerier, webRequestStrategy, deserializationStrategy);
        }

        IModelToTileCoordinateConverter ITileServerConfiguration.GetModelToTileCoordinateConverter(CoordinateSystem modelCoordinateSystem)
        {
            // The service's wkid must be one that the model's original coordinate system supports;
            // otherwise no converter is built.
            if (!modelCoordinateSystem.OriginalCoordinateSystem.SupportWkid(_serverInfo.SpatialReference.Wkid))
            {
                throw new InvalidOperationException("Incompatible coordinate systems");
            }
            var sourceCoordinateSystem = modelCoordinateSystem.OriginalCoordinateSystem;
            // The same TilingCoordinateConverter type serves both directions; the tile-to-model
            // method builds an identical one.
            return new TilingCoordinateConverter(modelCoordinateSystem, sourceCoordinateSystem);
        }

        ITileToModelCoordinateConverter ITileServerConfiguration.GetTileToModelCoordinateConverter(CoordinateSystem modelCoordinateSystem)
        {
            if (!modelCoordinateSystem.OriginalCoordinateSystem.SupportWkid(_serverInfo.SpatialReference.Wkid))
            {
                throw new InvalidOperationException("Incompatible coordinate systems");
            }
            var sourceCoordinateSystem = modelCoordinateSystem.OriginalCoordinateSystem;
            return new TilingCoordinateConverter(modelCoordinateSystem, sourceCoordinateSystem);
        }

        public IBounds<Coordinates2D<ModelCT>> GetLayerFullExtent()
        {
            var extent = _serverInfo.FullExtent;
            // Copies the service's full extent into model coordinates as min and max corners,
            // without any transformation of the values.
            return new Bounds<Coordinates2D<ModelCT>>(new Coordinates2D<ModelCT>(extent.XMin, extent.YMin), new Coordinates2D<ModelCT>(extent.XMax, extent.YMax));
        }

        ITiledLayerDefinitionProvider ITileServerConfiguration.GetLayerDefinitionProvider()
        {
            // Each call builds a new provider from the cached info, with one layer definition per
            // level of detail.
            var info = new ArcGisInfo(_serverInfo);
            var layers = _serverInfo.TileInfo.LevelsOfDetail;
            return new ArcGisTiledLayerDefinitionProvider(info, layers);
        }

        IRateLimitingStrategy ITileServerConfiguration.GetRateLimitingStrategy()
        {
            // Returns a new strategy on each call; its wait is always zero, so requests are not
            // throttled.
            return new ArcGisRateLimitingStrategy();
        }

        ITileFetcherFactory ITileServerConfiguration.GetTileFetcherFactory(IImageFactory imageFactory)
        {
            // Passes the querier rather than a fixed url, so each tile fetch reads the current url
            // and token.
            return new ArcGisTileFetcherFactory(_serverInfoQuerier, imageFactory, _id, _exceptionReporter);
        }

        private IArcGisMapServiceInfo RetrieveServerInfo(IArcGisTileServerInfoQuerier querier, IWebRequestStrategy webRequestStrategy, IDeserializationStrategy<IArcGisMapServiceInfo> deserializationStrategy)
        {
            var requestUrl = GetInitializationUrl(querier);
            // Both the response and its stream are disposed when deserialization returns or
            // throws.
            using (var webResponse = webRequestStrategy.Request(requestUrl))
            using (var stream = webResponse.GetResponseStream())
            {
                return deserializationStrategy.Deserialize(stream);
            }
        }

        /// <summary>
        /// With Url U and Token T the result is U?f=json&amp;token=T; with a null or empty token it
        /// is U?f=json.
        /// </summary>
        private string GetInitializationUrl(IArcGisTileServerInfoQuerier querier)
        {
            var serverInfo = querier.Query();
            if (!String.IsNullOrEmpty(serverInfo.Token))
            {
                return String.Format("{0}?f=json&token={1}", serverInfo.Url, serverInfo.Token);
            }
            return String.Format("{0}?f=json", serverInfo.Url);
        }
    }
}
