namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    using Velroren.Production.Engineering.GeographicalNetwork.Views;
    using Velroren.Production.Engineering.Model.Infrastructure.WebClient;
    using Velroren.Production.Engineering.Model.StandardDomain.GIS;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The REST MapService Information helper.
    /// </summary>
    internal class MapServiceClient
    {
        /// <summary>
        /// Holds the format attribute.
        /// </summary>
        private const string Format = "?f=json";

        /// <summary>
        /// Holds the token value.
        /// </summary>
        private const string Token = "&token=";

        /// <summary>
        /// Holds the web client factory used by this instance.
        /// </summary>
        private readonly IWebClientFactory factory;

        /// <summary>
        /// Holds the map service url.
        /// </summary>
        private readonly string mapserviceUrl;

        /// <summary>
        /// Initializes a new instance of the <see cref="MapServiceClient" /> class.
        /// </summary>
        /// <param name="url"> The MapService URL. </param>
        /// <param name="factory"> The Web Client Factory. </param>
        public MapServiceClient(string url, IWebClientFactory factory)
        {
            this.mapserviceUrl = url;
            this.factory = factory;
        }

        /// <summary>
        /// Fetches the info at the given URL.
        /// </summary>
        /// <param name="token"> The service token. </param>
        /// <returns> The service metadata. </returns>
        public MapServiceInfo Fetch(TokenResponse token)
        {
            string url = this.GetFetchUrl();

            //It is not necessary to add token parameter when the token is blank.
            if (TokenExtensions.HasToken(token))
            {
                url = url + Token + token.Token;
            }

            return WebClientDeserialization.DeserializationByGetMethod<MapServiceInfo>(this.factory, url);
        }

        /// <summary>
        /// Gets the fetch URL.
        /// </summary>
        /// <returns>A url string.</returns>
        private string GetFetchUrl()
        {
            if (!this.mapserviceUrl.ToLower().Contains(Format.ToLower()))
            {
                return this.mapserviceUrl + Format;
            }

            return this.mapserviceUrl;
        }
    }

    /// <summary>
    /// The map service metadata class.
    /// </summary>
    [DataContract, Serializable]
    internal class MapServiceInfo
    {
        /// <summary>
        /// Holds the error.
        /// </summary>
        private EsriServiceErrorJson error;

        /// <summary>
        /// Holds the capabilities.
        /// </summary>
        private string capabilities;

        /// <summary>
        /// Holds the copyright text.
        /// </summary>
        private string copyrightText;

        /// <summary>
        /// Holds the current version.
        /// </summary>
        private double currentVersion;

        /// <summary>
        /// Holds the description.
        /// </summary>
        private string description;

        /// <summary>
        /// Holds the document.
        /// </summary>
        private DocumentInfo documentInfo;

        /// <summary>
        /// Holds the export tiles allowed.
        /// </summary>
        private bool exportTilesAllowed;

        /// <summary>
        /// Holds the full extent.
        /// </summary>
        private Extent2 fullExtent;

        /// <summary>
        /// Holds the initial extent.
        /// </summary>
        private Extent2 initialExtent;

        /// <summary>
        /// Holds the layers.
        /// </summary>
        private List<LayerInfo> layers;

        /// <summary>
        /// Holds the map name.
        /// </summary>
        private string mapName;

        /// <summary>
        /// Holds the max height.
        /// </summary>
        private int maxImageHeight;

        /// <summary>
        /// Holds the max width.
        /// </summary>
        private int maxImageWidth;

        /// <summary>
        /// Holds the max record count.
        /// </summary>
        private int maxRecordCount;

        /// <summary>
        /// Holds the max scale.
        /// </summary>
        private double maxScale;

        /// <summary>
        /// Holds the min scale.
        /// </summary>
        private double minScale;

        /// <summary>
        /// Holds the service description.
        /// </summary>
        private string serviceDescription;

        /// <summary>
        /// Holds the single fused map cache.
        /// </summary>
        private bool singleFusedMapCache;

        /// <summary>
        /// Holds the spatial reference.
        /// </summary>
        private ArcGISMapServiceSpatialReferenceJson spatialReference;

        /// <summary>
        /// Holds the supported extensions.
        /// </summary>
        private string supportedExtensions;

        /// <summary>
        /// Holds the supported image format types.
        /// </summary>
        private string supportedImageFormatTypes;

        /// <summary>
        /// Holds the supported query formats.
        /// </summary>
        private string supportedQueryFormats;

        /// <summary>
        /// Holds the tables.
        /// </summary>
        private List<object> tables;

        /// <summary>
        /// Holds the tile info.
        /// </summary>
        private TileInfo tileInfo;

        /// <summary>
        /// Holds the units.
        /// </summary>
        private string units;

        /// <summary>
        /// Holds the dynamic layers.
        /// </summary>
        private bool supportsDynamicLayers;

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        [DataMember(Name = "error")]
        public EsriServiceErrorJson Error
        {
            get
            {
                return this.error;
            }

            set
            {
                this.error = value;
            }
        }

        /// <summary>
        /// Gets or sets the capabilities.
        /// </summary>
        /// <value>
        /// The capabilities.
        /// </value>
        [DataMember(Name = "capabilities")]
        public string Capabilities
        {
            get
            {
                return this.capabilities;
            }

            set
            {
                this.capabilities = value;
            }
        }

        /// <summary>
        /// Gets or sets the copyright text section.
        /// </summary>
        /// <value>
        /// The copyright text section.
        /// </value>
        [DataMember(Name = "copyrightText")]
        public string CopyrightText
        {
            get
            {
                return this.copyrightText;
            }

            set
            {
                this.copyrightText = value;
            }
        }

        /// <summary>
        /// Gets or sets the current version.
        /// </summary>
        /// <value>
        /// The current version.
        /// </value>
        [DataMember(Name = "currentVersion")]
        public double CurrentVersion
        {
            get
            {
                return this.currentVersion;
            }

            set
            {
                this.currentVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [DataMember(Name = "description")]
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Gets or sets the document.
        /// </summary>
        /// <value>
        /// The document.
        /// </value>
        [DataMember(Name = "documentInfo")]
        public DocumentInfo DocumentInfo
        {
            get
            {
                return this.documentInfo;
            }

            set
            {
                this.documentInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [export tiles allowed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [export tiles allowed]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "exportTilesAllowed")]
        public bool ExportTilesAllowed
        {
            get
            {
                return this.exportTilesAllowed;
            }

            set
            {
                this.exportTilesAllowed = value;
            }
        }

        /// <summary>
        /// Gets or sets the full extent.
        /// </summary>
        /// <value>
        /// The full extent.
        /// </value>
        [DataMember(Name = "fullExtent")]
        public Extent2 FullExtent
        {
            get
            {
                return this.fullExtent;
            }

            set
            {
                this.fullExtent = value;
            }
        }

        /// <summary>
        /// Gets or sets the initial extent.
        /// </summary>
        /// <value>
        /// The initial extent.
        /// </value>
        [DataMember(Name = "initialExtent")]
        public Extent2 InitialExtent
        {
            get
            {
                return this.initialExtent;
            }

            set
            {
                this.initialExtent = value;
            }
        }

        /// <summary>
        /// Gets or sets the layers.
        /// </summary>
        /// <value>
        /// The layers.
        /// </value>
        [DataMember(Name = "layers")]
        public List<LayerInfo> Layers
        {
            get
            {
                return this.layers;
            }

            set
            {
                this.layers = value;
            }
        }

        /// <summary>
        /// Gets or sets the map.
        /// </summary>
        /// <value>
        /// The map.
        /// </value>
        [DataMember(Name = "mapName")]
        public string MapName
        {
            get
            {
                return this.mapName;
            }

            set
            {
                this.mapName = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the maximum image.
        /// </summary>
        /// <value>
        /// The height of the maximum image.
        /// </value>
        [DataMember(Name = "maxImageHeight")]
        public int MaxImageHeight
        {
            get
            {
                return this.maxImageHeight;
            }

            set
            {
                this.maxImageHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the maximum image.
        /// </summary>
        /// <value>
        /// The width of the maximum image.
        /// </value>
        [DataMember(Name = "maxImageWidth")]
        public int MaxImageWidth
        {
            get
            {
                return this.maxImageWidth;
            }

            set
            {
                this.maxImageWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum record count.
        /// </summary>
        /// <value>
        /// The maximum record count.
        /// </value>
        [DataMember(Name = "maxRecordCount")]
        public int MaxRecordCount
        {
            get
            {
                return this.maxRecordCount;
            }

            set
            {
                this.maxRecordCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum scale.
        /// </summary>
        /// <value>
        /// The maximum scale.
        /// </value>
        [DataMember(Name = "maxScale")]
        public double MaxScale
        {
            get
            {
                return this.maxScale;
            }

            set
            {
                this.maxScale = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum scale.
        /// </summary>
        /// <value>
        /// The minimum scale.
        /// </value>
        [DataMember(Name = "minScale")]
        public double MinScale
        {
            get
            {
                return this.minScale;
            }

            set
            {
                this.minScale = value;
            }
        }

        /// <summary>
        /// Gets or sets the service description.
        /// </summary>
        /// <value>
        /// The service description.
        /// </value>
        [DataMember(Name = "serviceDescription")]
        public string ServiceDescription
        {
            get
            {
                return this.serviceDescription;
            }

            set
            {
                this.serviceDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [single fused map cache].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [single fused map cache]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "singleFusedMapCache")]
        public bool SingleFusedMapCache
        {
            get
            {
                return this.singleFusedMapCache;
            }

            set
            {
                this.singleFusedMapCache = value;
            }
        }

        /// <summary>
        /// Gets or sets the spatial reference.
        /// </summary>
        /// <value>
        /// The spatial reference.
        /// </value>
        [DataMember(Name = "spatialReference")]
        public ArcGISMapServiceSpatialReferenceJson SpatialReference
        {
            get
            {
                return this.spatialReference;
            }

            set
            {
                this.spatialReference = value;
            }
        }

        /// <summary>
        /// Gets or sets the supported extensions.
        /// </summary>
        /// <value>
        /// The supported extensions.
        /// </value>
        [DataMember(Name = "supportedExtensions")]
        public string SupportedExtensions
        {
            get
            {
                return this.supportedExtensions;
            }

            set
            {
                this.supportedExtensions = value;
            }
        }

        /// <summary>
        /// Gets or sets the supported image format types.
        /// </summary>
        /// <value>
        /// The supported image format types.
        /// </value>
        [DataMember(Name = "supportedImageFormatTypes")]
        public string SupportedImageFormatTypes
        {
            get
            {
                return this.supportedImageFormatTypes;
            }

            set
            {
                this.supportedImageFormatTypes = value;
            }
        }

        /// <summary>
        /// Gets or sets the supported query formats.
        /// </summary>
        /// <value>
        /// The supported query formats.
        /// </value>
        [DataMember(Name = "supportedQueryFormats")]
        public string SupportedQueryFormats
        {
            get
            {
                return this.supportedQueryFormats;
            }

            set
            {
                this.supportedQueryFormats = value;
            }
        }

        /// <summary>
        /// Gets or sets the tables.
        /// </summary>
        /// <value>
        /// The tables.
        /// </value>
        [DataMember(Name = "tables")]
        public List<object> Tables
        {
            get
            {
                return this.tables;
            }

            set
            {
                this.tables = value;
            }
        }

        /// <summary>
        /// Gets or sets the tile information.
        /// </summary>
        /// <value>
        /// The tile information.
        /// </value>
        [DataMember(Name = "tileInfo")]
        public TileInfo TileInfo
        {
            get
            {
                return this.tileInfo;
            }

            set
            {
                this.tileInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the units.
        /// </summary>
        /// <value>
        /// The units.
        /// </value>
        [DataMember(Name = "units")]
        public string Units
        {
            get
            {
                return this.units;
            }

            set
            {
                this.units = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [supports dynamic layers].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [supports dynamic layers]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "supportsDynamicLayers")]
        public bool SupportsDynamicLayers
        {
            get
            {
                return this.supportsDynamicLayers;
            }

            set
            {
                this.supportsDynamicLayers = value;
            }
        }
    }
}
