/*
 * Turns a GIS layer view model into a map layer registered with an image or tile layer manager,
 * and builds WMS request strings sized to the service's limits. Create wraps the work so that any
 * exception is logged against the layer name and turned into an unsuccessful result with a default
 * id. Only map-service layers are handled: a WMS child is tried first, then an ArcGIS child. An
 * ArcGIS layer gets a decrypted password, a token and the service description, which decides
 * between a tiled layer and an image layer. A WMS layer fetches capabilities and passes them to
 * WmsQueryBuilder, whose MapImageSizer base limits the image size.
 */
using System;
using Velroren.Production.Engineering.GISNetwork.MapService;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Engineering.Model.Infrastructure.WebClient;
using Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis;
using Velroren.Production.Engineering.GISNetwork.Properties;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Security;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Common.Visualization.Basemaps.Impl.ImageLayers;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;

namespace Velroren.Production.Engineering.GISNetwork.Layers
{
    /// <summary>
    /// Create LayerResult object based on service.
    /// </summary>
    internal class LayerFactory : IMapLayerFactory
    {
        /// <summary>
        /// Create map layer and return the layer result.
        /// </summary>
        /// <param name="layerManager"></param>
        /// <param name="tiledLayerManager"></param>
        /// <param name="layer"></param>
        /// <param name="webClientFactory"></param>
        /// <returns></returns>
        public LayerResult Create(IImageLayerManager layerManager, ITileLayerManager tiledLayerManager, BaseLayerViewModel layer, IWebClientFactory webClientFactory)
        {
            // Exceptions from fetching, token generation or ThrowOnError stop here instead of
            // reaching the caller.
            try
            {
                return create_(layerManager, tiledLayerManager, layer, webClientFactory);
            }
            catch(Exception ex)
            {
                // The exception message passes through MessageFormatter.AddFullStop and is
                // formatted with the layer name into Resources.Text17, then logged under the
                // project category.
                NuLogger.Error(string.Format(Resources.Text17, layer.Name, MessageFormatter.AddFullStop(ex.Message)), LogCategories.Project);
                return CreateUnsuccessResult();
            }
        }

        /// <summary>
        /// Create map layer.
        /// </summary>
        /// <param name="layerManager"></param>
        /// <param name="tiledLayerManager"></param>
        /// <param name="layer"></param>
        /// <param name="webClientFactory"></param>
        /// <returns></returns>
        private static LayerResult create_(IImageLayerManager layerManager, ITileLayerManager tiledLayerManager, BaseLayerViewModel layer, IWebClientFactory webClientFactory)
        {
            // Any layer type other than MapService yields the unsuccessful result without touching
            // GISLayerProperty.
            if (layer.LayerType != LayerTypes.MapService)
            {
                return CreateUnsuccessResult();
            }
            // For map-service layers GISLayerProperty is used without a null check, so it must be
            // set.
            var gisLayer = layer.GISLayerProperty;

            // For WMS.
            var wmsLayer = gisLayer.GISWMSLayerProperty;
            if (wmsLayer != null)
            {
                return CreateWMSMapService_(layerManager, layer, webClientFactory, wmsLayer);
            }

            // For ArcGIS map server.
            var arcGISLayer = gisLayer.GISArcGISLayerProperty;
            // This is reached only when there is no WMS child; a property with neither child falls
            // through to the unsuccessful result.
            if (arcGISLayer != null)
            {
                return CreateArcGisLayer(layerManager, tiledLayerManager, layer, webClientFactory, arcGISLayer);
            }

            return CreateUnsuccessResult();
        }

        /// <summary>
        /// Create ArcGIS map layer result.
        /// </summary>
        /// <param name="layerManager"></param>
        /// <param name="tiledLayerManager"></param>
        /// <param name="layer"></param>
        /// <param name="webClientFactory"></param>
        /// <param name="arcGISLayer"></param>
        /// <returns></returns>
        internal static LayerResult CreateArcGisLayer(IImageLayerManager layerManager, ITileLayerManager tiledLayerManager, 
            BaseLayerViewModel layer, IWebClientFactory webClientFactory, GISArcGISLayerProperty arcGISLayer)
        {
            // Reverses the encryption that GISLayerCandidateFinder applies when it creates the
            // layer, using the same helper-derived key; a blank stored password becomes an empty
            // string.
            var unSecurePassword = string.IsNullOrWhiteSpace(arcGISLayer.Password) ? string.Empty :
                SecureStringUtility.ConvertToUNSecureString(DefaultCryptoServiceProvider.Decrypt(SecureStringUtility.ConvertToSecureString(arcGISLayer.Password), GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 44243)));
            var queryer = new TokenGenerator(arcGISLayer.URL, arcGISLayer.Username, unSecurePassword, webClientFactory);  
            // The token is generated once and shared by the service fetch and the query builders,
            // which also receive the generator itself.
            var token = queryer.GenerateToken();
            var mapServiceFetcher = new MapServiceClient(arcGISLayer.URL, webClientFactory);
            var mapServiceInfo = mapServiceFetcher.Fetch(token);
            // A missing service description gives the unsuccessful result. A description that
            // carries an error is thrown instead, which Create catches but direct callers of this
            // internal method do not.
            if (mapServiceInfo == null)
            {
                return CreateUnsuccessResult();
            }

            mapServiceInfo.Error?.ThrowOnError();

            // IsTiled picks the manager: tiled services go to the tile layer manager and all
            // others to the image manager. The result records which manager was used.
            if (mapServiceInfo.IsTiled())
            {
                var queryBuilder = new ArcGisTileServerInfoQuerier(arcGISLayer.URL, token, queryer, null);
                var tiledLayerId = tiledLayerManager.Create(queryBuilder, layer.IsVisible);
                return new LayerResult { Id = tiledLayerId, IsTiled = true };
            }
            else
            {
                // This builder receives the stored layer record and the service description,
                // whereas the tiled branch uses only the URL, the token and the generator.
                var queryBuilder = new ArcGISMapServiceQueryBuilder(arcGISLayer, mapServiceInfo, token, queryer);
                var layerId = layerManager.Create(queryBuilder, layer.IsVisible);
                return new LayerResult { Id = layerId, IsTiled = false };
            }
        }

        /// <summary>
        /// Create WMS map layer result.
        /// </summary>
        /// <param name="layerManager"></param>
        /// <param name="layer"></param>
        /// <param name="webClientFactory"></param>
        /// <param name="wmsLayer"></param>
        /// <returns></returns>
        private static LayerResult CreateWMSMapService_(IImageLayerManager layerManager, BaseLayerViewModel layer, IWebClientFactory webClientFactory, GISWMSLayerProperty wmsLayer)
        {
            // Capabilities are requested with the stored server version; a null result yields the
            // unsuccessful result.
            var serviceFetcher = new WmsCapabilitiesFetcher(wmsLayer.URL, wmsLayer.ServerVersion, webClientFactory);
            var wmsServiceInfo = serviceFetcher.Fetch();
            if (wmsServiceInfo == null)
            {
                return CreateUnsuccessResult();
            }

            // The capabilities give WmsQueryBuilder the service's maximum image size.
            var queryBuilder = new WmsQueryBuilder(wmsLayer, wmsServiceInfo);
            var layerId = layerManager.Create(queryBuilder, layer.IsVisible);
            return new LayerResult { Id = layerId, IsTiled = false };
        }

        /// <summary>
        /// Return LayerResult with unsuccessful result.
        /// </summary>
        /// <returns></returns>
        private static LayerResult CreateUnsuccessResult()
        {
            // Every failure path in this class returns this same shape: a default id and IsTiled
            // false.
            return new LayerResult { Id = default(Velroren.Production.Common.Visualization.Primitives.Id), IsTiled = false };
        }
    }

    /// <summary>
    /// Return type of the map layer - store the information.
    /// </summary>
    internal class LayerResult
    {
        /// <summary>
        /// Holds the id assigned by the layer manager that created the layer, or the default id on
        /// failure.
        /// </summary>
        public Velroren.Production.Common.Visualization.Primitives.Id Id { get; set; }

        /// <summary>
        /// True when the tile layer manager created the layer; false for image layers and for
        /// failures.
        /// </summary>
        public bool IsTiled { get; set; }
    }

    /// <summary>
    /// Limit the requested image size to the maximum size of the service.
    /// </summary>
    internal class MapImageSizer
    {
        /// <summary>
        /// Limit used when the service reports no usable maximum.
        /// </summary>
        private const int MaxSize = 2048;

        /// <summary>
        /// Adjust the size if the size is bigger the max size.
        /// </summary>
        /// <param name="maxWidth"></param>
        /// <param name="maxHeight"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        protected void AdjustSize(double maxWidth, double maxHeight, ref double width, ref double height)
        {
            // A limit that DataHelper.IsNaNOrAlmostZero flags is replaced by MaxSize, so a service
            // that reports no maximum still caps requests at 2048.
            double actualMaxWidth = BuildActualMaxSize_(maxWidth);
            double actualMaxHeight = BuildActualMaxSize_(maxHeight);

            // Sizes within both limits are left unchanged.
            if (!(width > actualMaxWidth) && !(height > actualMaxHeight))
            {
                return;
            }

            // The longer side is scaled to its own limit and the other side keeps the aspect
            // ratio. For example, width 4000 and height 1000 with both limits at 2048 become 2048
            // by 512.
            if (width > height)
            {
                height = height * (actualMaxWidth / width);
                width = actualMaxWidth;
            }
            else
            {
                // Equal sides take this branch: 3000 by 3000 with a height limit of 2048 becomes
                // 2048 by 2048.
                width = width * (actualMaxHeight / height);
                height = actualMaxHeight;
            }
        }

        /// <summary>
        /// Build the actual max size.
        /// </summary>
        /// <param name="maxSize"></param>
        /// <returns></returns>
        private double BuildActualMaxSize_(double maxSize)
        {
            if (DataHelper.IsNaNOrAlmostZero(maxSize))
            {
                return MaxSize;
            }

            return maxSize;
        }
    }

    /// <summary>
    /// Build the query string url for wms service.
    /// </summary>
    internal class WmsQueryBuilder : MapImageSizer, IImageMapServiceQueryBuilder
    {
        /// <summary>
        /// The stored WMS layer record supplies the URL, version, format, CRS and layers.
        /// </summary>
        private readonly IGISWMSLayerProperty _mapServiceSettings;
        /// <summary>
        /// Capabilities fetched from the service; when they are null, no size limit is applied.
        /// </summary>
        private readonly WmsCapabilities _wmsMapServiceInfo;

        public WmsQueryBuilder(IGISWMSLayerProperty mapServiceSettings, WmsCapabilities wmsMapServiceInfo)
        {
            _mapServiceSettings = mapServiceSettings;
            _wmsMapServiceInfo = wmsMapServiceInfo;
        }

        /// <summary>
        /// Build the query string.
        /// </summary>
        /// <param name="height"></param>
        /// <param name="width"></param>
        /// <param name="extent"></param>
        /// <returns></returns>
        public string Build(double height, double width, IBounds<Coordinates2D<ModelCT>> extent)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(_mapServiceSettings.URL);
            // The separator after the URL depends on whether the URL already contains a given
            // fragment; a null URL takes the second choice.
            sb.Append(_mapServiceSettings.URL != null && _mapServiceSettings.URL.Contains(GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 12044)) ? GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 42959) : GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 12044));
            sb.Append(GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 26192) + _mapServiceSettings.ServerVersion);
            sb.Append(GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 30391));
            sb.Append(GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 35309));
            // The name of the format value is lowercased before it is appended.
            sb.Append(GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 42236) + _mapServiceSettings.Format.ToString().ToLower());
            sb.Append(GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 10179));
            sb.Append(GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 42799));
            // The parameter name for the coordinate system depends on the server version; see
            // BuildSRSOrCRS_.
            var srsOrCrs = BuildSRSOrCRS_(_mapServiceSettings.ServerVersion);
            sb.Append(GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 42959) + srsOrCrs + GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 26695) + _mapServiceSettings.CRS);
            sb.Append(GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 30027) + _mapServiceSettings.Layers);

            if (_wmsMapServiceInfo != null)
            {
                // Width and height are changed here through ref, so the values appended below are
                // the limited ones.
                AdjustSize(_wmsMapServiceInfo.MaxWidth, _wmsMapServiceInfo.MaxHeight, ref width, ref height);
            }

            // The int cast truncates sizes toward zero, so 511.9 becomes 511.
            sb.Append(GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 4321) + ((int)width).ToString());
            sb.Append(GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 47887) + ((int)height).ToString());

            // The bounding box is written in the order min X, min Y, max X, max Y. Each value is
            // formatted by DataHelper.ToInvariantCultureString, and all are joined by the same
            // separator.
            var bboxStr = DataHelper.ToInvariantCultureString(extent.Min.X) + GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 33752) + DataHelper.ToInvariantCultureString(extent.Min.Y) + GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 33752) +
                DataHelper.ToInvariantCultureString(extent.Max.X) + GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 33752) + DataHelper.ToInvariantCultureString(extent.Max.Y);
            sb.Append(GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 42351) + bboxStr);

            return sb.ToString();
        }

        /// <summary>
        /// Build SRS or CRS.
        /// </summary>
        /// <param name="serviceVersion"></param>
        /// <returns></returns>
        private static string BuildSRSOrCRS_(string serviceVersion)
        {
            // Compares the version string exactly: one version value selects one parameter name,
            // and every other value, including null, selects the other.
            if (serviceVersion != GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 56118))
            {
                return GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 49259);
            }

            return GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 39950);
        }
    }
}
