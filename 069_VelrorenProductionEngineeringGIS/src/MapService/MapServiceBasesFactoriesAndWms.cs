/*
 * Turns map-service settings stored as attributes on an XML layer element into settings objects
 * and back again. It also picks a parser, writer or validator for a given service, and fetches and
 * reads WMS GetCapabilities responses. MapServiceParserFactory loads an XML string, takes the
 * first layer element, reads its class keyword and returns a parser. Each parser fills a settings
 * object through ParseCommonProperties. A writer builds a root/layer document, writes the common
 * attributes and then its own attributes through UpdateAttributes. WmsCapabilitiesFetcher builds a
 * query URL and downloads the response, which WmsCapabilities parses into a version, a
 * layer-to-CRS map and maximum image sizes.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.WebClient;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.Model.Infrastructure.Security;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Base for parsers that read one layer XML node into a settings object of type T; the node and
    /// target are fixed at construction, and Parse fills _serviceSettings, typically via
    /// ParseCommonProperties.
    /// </summary>
    abstract class MapServiceSettingsParserBase<T> : IMapServiceSettingsParser
           where T : IMapServiceSettings
    {
        private const string HTTPPrefix = "http";
        protected readonly XmlNode _node;
        protected T _serviceSettings;

        protected MapServiceSettingsParserBase(XmlNode node, T serviceSettings)
        {
            _node = node;
            _serviceSettings = serviceSettings;
        }

        public abstract IMapServiceSettings Parse();

        /// <summary>
        /// Returns whether the keyword was found on the layer node; callers that ignore the result
        /// still assign whatever value comes back.
        /// </summary>
        protected bool Get(string id, out string value)
        {
            return GeneralMapUtilities.GetXmlLayerKeyword(_node, id, out value);
        }

        /// <summary>
        /// The settings version is read first, then identity, classification, connection and colour
        /// values, in that order. Id, Name, CrsId and SourceId are always assigned, whether found
        /// or not. The colours are assigned only when their keyword is present, so values already
        /// on the settings object survive otherwise.
        /// </summary>
        protected void ParseCommonProperties()
        {
            ParseSettingsVersion();

            string settingsId;
            Get(LayerGenerationKeys.keyWord_Id, out settingsId);
            _serviceSettings.Id = settingsId;

            string name;
            Get(LayerGenerationKeys.keyWord_Name, out name);
            _serviceSettings.Name = name;

            // A blank name falls back to the id, so a layer with id "roads" and no name gets the
            // name "roads".
            if(string.IsNullOrWhiteSpace(_serviceSettings.Name))
            {
                _serviceSettings.Name = _serviceSettings.Id;
            }

            string family;
            Get(LayerGenerationKeys.keyWord_Family, out family);
            MapServiceFamily serviceFamily;
            // Parsing ignores case; a missing value or text that names no member, such as "xyz",
            // becomes UNKNOWN.
            if (!Enum.TryParse(family, true, out serviceFamily))
            {
                serviceFamily = MapServiceFamily.UNKNOWN;
            }
            _serviceSettings.Family = serviceFamily;

            string type;
            Get(LayerGenerationKeys.keyWord_Type, out type);
            MapServiceType serviceType;
            if (!Enum.TryParse(type, true, out serviceType))
            {
                serviceType = MapServiceType.UNKNOWN;
            }
            _serviceSettings.Type = serviceType;

            string url;
            Get(LayerGenerationKeys.keyWord_URL, out url);
            // A blank URL leaves the existing Url untouched, so nothing is passed to Decrypt for
            // empty input.
            if (!string.IsNullOrWhiteSpace(url))
            {
                url = Decrypt(url);
                _serviceSettings.Url = url;
            }

            string crsId;
            Get(LayerGenerationKeys.keyWord_CrsId, out crsId);
            _serviceSettings.CrsId = crsId;

            string dataSource;
            Get(LayerGenerationKeys.keyWord_DataSource, out dataSource);
            _serviceSettings.SourceId = dataSource;

            string backgroundColor;
            if (Get(LayerGenerationKeys.KeyWord_BackgroundColor, out backgroundColor))
            {
                _serviceSettings.BackgroundColor = backgroundColor;
            }

            string labelColor;
            if (Get(LayerGenerationKeys.KeyWord_LabelColor, out labelColor))
            {
                _serviceSettings.LabelColor = labelColor;
            }

            string annotationBackgroundColor;
            if (Get(LayerGenerationKeys.KeyWord_AnnotationBackgroundColor, out annotationBackgroundColor))
            {
                _serviceSettings.AnnotationBackgroundColor = annotationBackgroundColor;
            }

            string commentBorderColor;
            if (Get(LayerGenerationKeys.KeyWord_CommentBorderColor, out commentBorderColor))
            {
                _serviceSettings.CommentBorderColor = commentBorderColor;
            }
        }

        /// <summary>
        /// Text starting with "http" in any case is treated as already plain and returned
        /// unchanged. Any other text is decrypted with the kml category. If decryption throws, the
        /// stored text is returned as it was, so the method itself never throws.
        /// </summary>
        private static string Decrypt(string url)
        {
            if(url.StartsWith(HTTPPrefix, StringComparison.InvariantCultureIgnoreCase)) {
                return url;
            }

            try
            {
                return SecureStringUtility.ConvertToUNSecureString(DefaultCryptoServiceProvider.Decrypt(SecureStringUtility.ConvertToSecureString(url), SecureStringUtility.category_kml));
            }
            catch (Exception)
            {
                return url;
            }
        }

        /// <summary>
        /// A missing or non-integer version becomes 0: "2" gives 2, while "v2" or no attribute
        /// gives 0.
        /// </summary>
        private void ParseSettingsVersion()
        {
            string versionStr;
            int version;
            if (Get(LayerGenerationKeys.KeyWord_SettingsVersion, out versionStr) && int.TryParse(versionStr, out version))
            {
                _serviceSettings.SettingsVersion = version;
            }
            else
            {
                _serviceSettings.SettingsVersion = 0;
            }
        }
    }

    class MapServiceParserFactory
    {
        /// <summary>
        /// Lazy with the default constructor builds a single instance on first access, and that
        /// construction is thread-safe by default.
        /// </summary>
        private static readonly Lazy<MapServiceParserFactory> _instance = new Lazy<MapServiceParserFactory>();

        public static MapServiceParserFactory Instance { get { return _instance.Value; } }

        /// <summary>
        /// LoadXml throws on malformed XML. Only the first layer element in document order is used,
        /// and null means no layer element exists.
        /// </summary>
        public IMapServiceSettingsParser Create(string xmlKey, string xmlValue)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xmlValue);
            var nodes = doc.GetElementsByTagName(LayerGenerationKeys.keyWord_Layer);
            if (nodes.Count == 0)
            {
                return null;
            }
            else
            {
                return Create(xmlKey, nodes[0]);
            }
        }

        /// <summary>
        /// Null is returned both when the class keyword is absent and when its text, compared
        /// without case, names no MapServiceClass member.
        /// </summary>
        private IMapServiceSettingsParser Create(string xmlKey, XmlNode node)
        {
            string serviceClassStr;
            if (!GeneralMapUtilities.GetXmlLayerKeyword(node, LayerGenerationKeys.keyWord_Class, out serviceClassStr))
            {
                return null;
            }

            MapServiceClass serviceClass;
            if (!Enum.TryParse(serviceClassStr, true, out serviceClass))
            {
                return null;
            }

            return Create(serviceClass, xmlKey, node);
        }

        private IMapServiceSettingsParser Create(MapServiceClass serviceClass, string xmlKey, XmlNode node)
        {
            switch (serviceClass)
            {
                case MapServiceClass.WMS:
                    return new MapServiceSettingsParser(xmlKey, node);
                case MapServiceClass.SERVER:
                    return new RestMapServiceXmlParser(xmlKey, node);
                case MapServiceClass.KML:
                    return new KmlServiceXmlParser(xmlKey, node);
                // A recognised MapServiceClass member that has no parser in this switch throws
                // instead of returning null.
                default:
                    throw new NotSupportedException();
            }
        }
    }

    /// <summary>
    /// Base for writers that serialise settings into a new document shaped as a root element
    /// holding one layer element; the document is built once per writer instance.
    /// </summary>
    abstract class MapServiceSettingsWriterBase<T> : IXmlConvertible
            where T : IMapServiceSettings
    {
        protected T _mapServiceSettings;
        private readonly XmlDocument _doc;
        private readonly XmlNode _layerNode;

        protected MapServiceSettingsWriterBase(T mapServiceSettings)
        {
            _mapServiceSettings = mapServiceSettings;

            _doc = new XmlDocument();

            XmlNode root = _doc.CreateNode(XmlNodeType.Element, LayerGenerationKeys.keyWord_Root, null);
            _layerNode = _doc.CreateNode(XmlNodeType.Element, LayerGenerationKeys.keyWord_Layer, null);
            root.AppendChild(_layerNode);
            _doc.AppendChild(root);
        }

        /// <summary>
        /// The nine common attributes are written in a fixed order, then UpdateAttributes adds
        /// type-specific ones before the XML text is taken. Enum values are written as their names,
        /// which the parser reads back without regard to case.
        /// </summary>
        public string ToXml()
        {
            CreateAttribute(LayerGenerationKeys.KeyWord_SettingsVersion, _mapServiceSettings.SettingsVersion.ToString());
            CreateAttribute(LayerGenerationKeys.keyWord_Family, _mapServiceSettings.Family.ToString());
            CreateAttribute(LayerGenerationKeys.keyWord_Class, _mapServiceSettings.Class.ToString());
            CreateAttribute(LayerGenerationKeys.keyWord_Type, _mapServiceSettings.Type.ToString());
            CreateAttribute(LayerGenerationKeys.keyWord_CrsId, _mapServiceSettings.CrsId);
            CreateAttribute(LayerGenerationKeys.keyWord_Id, _mapServiceSettings.Id);
            CreateAttribute(LayerGenerationKeys.keyWord_Name, _mapServiceSettings.Name);
            CreateAttribute(LayerGenerationKeys.keyWord_URL, _mapServiceSettings.Url);
            CreateAttribute(LayerGenerationKeys.keyWord_DataSource, _mapServiceSettings.SourceId);
            UpdateAttributes();
            return _doc.OuterXml;
        }

        /// <summary>
        /// The attribute is added to the single layer element created in the constructor; a null
        /// value yields an attribute with empty text.
        /// </summary>
        protected void CreateAttribute(string id, string value)
        {
            if (_layerNode.Attributes == null)
            {
                return;
            }
            XmlAttribute attribute = _doc.CreateAttribute(id);
            attribute.Value = value;
            _layerNode.Attributes.Append(attribute);
        }

        protected abstract void UpdateAttributes();
    }

    /// <summary>
    /// Chooses a writer by the exact runtime type of the settings, not by assignability, so a
    /// derived settings type will not match either check.
    /// </summary>
    class MapServiceWriterFactory
    {
        private static readonly Lazy<MapServiceWriterFactory> _instance = new Lazy<MapServiceWriterFactory>();

        public static MapServiceWriterFactory Instance { get { return _instance.Value; } }

        public IXmlConvertible Create(IMapServiceSettings serviceSettings)
        {
            Type type = serviceSettings.GetType();

            if (type == typeof(WmsMapServiceSettings))
            {
                return new MapServiceSettingsWriter(serviceSettings as WmsMapServiceSettings);
            }

            if (type == typeof(ServerSettings))
            {
                return new RestMapServiceXmlWriter(serviceSettings as ServerSettings);
            }

            // Every settings type other than the two checked above falls through to the KML
            // writer.
            return new KmlServiceXmlWriter(serviceSettings as KmlServiceSettings);
        }
    }

    abstract class MapServiceValidatorBase : IMapServiceValidator
    {
        /// <summary>
        /// Wraps IsValidInternal so that any exception becomes a false result. The error text then
        /// joins the exception message, ended with a full stop, a newline and a prompt to verify
        /// the map service input.
        /// </summary>
        public bool IsValid(out string error)
        {
            try
            {
                return IsValidInternal(out error);
            }
            catch (Exception ex)
            {
                error = string.Format(CoreStrings.Common_Pattern_ErrorMessageWithActions, MessageFormatter.AddFullStop(ex.Message), Environment.NewLine, CoreStrings.Verify_Map_Service_Input);
                return false;
            }
        }

        protected abstract bool IsValidInternal(out string error);
    }

    class MapServiceValidatorFactory : IMapServiceValidatorFactory
    {
        /// <summary>
        /// Uses exact runtime type matching; every type other than the two checked here, KML
        /// settings included, gets no validator and the method returns null.
        /// </summary>
        public IMapServiceValidator Create(IMapServiceSettings serviceSettings, IWebClientFactory webClientFactory)
        {
            Type genericType = serviceSettings.GetType();

            if (genericType == typeof(WmsMapServiceSettings))
            {
                return new MapServiceConnectionValidator(serviceSettings as WmsMapServiceSettings, webClientFactory);
            }

            if (genericType == typeof(ServerSettings))
            {
                return new MapServiceValidator(serviceSettings as ServerSettings, webClientFactory);
            }

            return null;
        }
    }

    /// <summary>
    /// Parsed view of a WMS GetCapabilities response. All properties are set once in the
    /// constructor and have private setters.
    /// </summary>
    class WmsCapabilities
    {
        private const string VersionAttribute = "version";
        private const string WmsCapabilitiesTag = "WMS_Capabilities";
        private const string WmtMsCapabilitiesTag = "WMT_MS_Capabilities";
        private const string MaxWidthTag = "MaxWidth";
        private const string MaxHeightTag = "MaxHeight";
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> _layerToCrs;
        private string _version;
        private XmlDocument _xmlResult;
        private string _content;
        private int _maxWidth;
        private int _maxHeight;

        /// <summary>
        /// Content is stored even when it is not loadable XML; in that case Version and LayerToCrs
        /// stay null and both sizes stay 0.
        /// </summary>
        public WmsCapabilities(string result)
        {
            Content = result;
            XmlResult = LoadXml(result);
            if (XmlResult != null)
            {
                Version = ReadVersion(XmlResult);
                LayerToCrs = ReadLayerToCrs(XmlResult);
                MaxWidth = ReadIntValue(XmlResult, MaxWidthTag);
                MaxHeight = ReadIntValue(XmlResult, MaxHeightTag);
            }
        }

        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> LayerToCrs
        {
            get
            {
                return _layerToCrs;
            }
            private set
            {
                _layerToCrs = value;
            }
        }

        public string Version
        {
            get
            {
                return _version;
            }
            private set
            {
                _version = value;
            }
        }

        public XmlDocument XmlResult
        {
            get
            {
                return _xmlResult;
            }
            private set
            {
                _xmlResult = value;
            }
        }

        public string Content
        {
            get
            {
                return _content;
            }
            private set
            {
                _content = value;
            }
        }

        public int MaxWidth
        {
            get
            {
                return _maxWidth;
            }
            private set
            {
                _maxWidth = value;
            }
        }

        public int MaxHeight
        {
            get
            {
                return _maxHeight;
            }
            private set
            {
                _maxHeight = value;
            }
        }

        /// <summary>
        /// Returns null for blank text or for any load failure rather than throwing. The reader
        /// ignores DTDs and has no resolver, so no external resources referenced by the document
        /// are fetched while loading.
        /// </summary>
        private static XmlDocument LoadXml(string content)
        {
            if (string.IsNullOrWhiteSpace(content))
            {
                return null;
            }

            var doc = new XmlDocument();

            try
            {
                var localStream = new System.IO.StringReader(content);
                var myReader = new System.Xml.XmlTextReader(localStream)
                {
                    DtdProcessing = DtdProcessing.Ignore,
                    XmlResolver = null
                };
                doc.Load(myReader);
            }
            catch (Exception)
            {
                return null;
            }
            return doc;
        }

        /// <summary>
        /// Only the first matching element anywhere in the document counts; a missing tag yields 0.
        /// </summary>
        private static int ReadIntValue(XmlDocument document, string tagName)
        {
            XmlNodeList nodelist = document.GetElementsByTagName(tagName);

            if (nodelist.Count == 0)
            {
                return 0;
            }
            return int.Parse(nodelist[0].InnerText);
        }

        /// <summary>
        /// The first element named keyWord_Version is tried first; if it lacks the service keyword,
        /// the first keyWord_Wms element is tried, and null is returned when neither supplies it.
        /// </summary>
        private static string ReadVersion(XmlDocument document)
        {
            string str;
            XmlNodeList list = document.GetElementsByTagName(LayerGenerationKeys.keyWord_Version);
            if (list.Count > 0 && GeneralMapUtilities.GetXmlLayerKeyword(list[0], LayerGenerationKeys.keyWord_Service, out str))
            {
                return str;
            }

            list = document.GetElementsByTagName(LayerGenerationKeys.keyWord_Wms);
            if (list.Count > 0 && GeneralMapUtilities.GetXmlLayerKeyword(list[0], LayerGenerationKeys.keyWord_Service, out str))
            {
                return str;
            }
            return null;
        }

        /// <summary>
        /// Maps each named layer to its CRS ids. Every layer afterwards also receives every CRS
        /// seen anywhere in the document, so each list is the union of its own ids and all others.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> ReadLayerToCrs(XmlDocument document)
        {
            var layerToCrs = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
            // GetElementsByTagName returns matches at any depth, so nested layers are visited as
            // well as top-level ones.
            var nodes = document.GetElementsByTagName(LayerGenerationKeys.keyWord_Layer);
            var availableLayerCrsIds = new System.Collections.Generic.List<string>();

            foreach (XmlNode layerNode in nodes)
            {
                if (layerNode.Name != LayerGenerationKeys.keyWord_Layer || !layerNode.HasChildNodes)
                {
                    continue;
                }

                string layerName = null;
                var layerCrsIds = new System.Collections.Generic.List<string>();
                // Only direct children are read, so a nested layer's name or CRS values are not
                // attributed to its parent.
                foreach (XmlNode node in layerNode.ChildNodes)
                {
                    switch (node.Name)
                    {
                        case LayerGenerationKeys.keyWord_Name:
                            layerName = node.InnerText;
                            break;
                        case LayerGenerationKeys.keyWord_Layer_CrsId1:
                        case LayerGenerationKeys.keyWord_Layer_CrsId2:
                            string key = node.InnerText;
                            if (!string.IsNullOrWhiteSpace(key))
                            {
                                // An empty separator array makes Split break on whitespace, so "A
                                // B" yields A and B with no empty entries.
                                var crses = key.Split(new char[] { }, StringSplitOptions.RemoveEmptyEntries);
                                //To avoid duplicate keys
                                layerCrsIds.AddRange(crses.Except(layerCrsIds));
                                availableLayerCrsIds.AddRange(crses.Except(availableLayerCrsIds));
                            }
                            break;
                    }
                }
                // Layers with a blank name are dropped, and the first layer with a given name wins
                // over later duplicates.
                if (!string.IsNullOrWhiteSpace(layerName) && !layerToCrs.ContainsKey(layerName))
                {
                    layerToCrs.Add(layerName, layerCrsIds);
                }
            }

            //Add all CRS's found in the document to every layer
            if (availableLayerCrsIds.Any())
            {
                // The keys are copied into a list first, so the loop can assign dictionary entries
                // without enumerating the live key collection it is changing.
                var layerNames = new System.Collections.Generic.List<string>(layerToCrs.Keys);
                foreach (var name in layerNames)
                {
                    // Union keeps the layer's own order first and then appends unseen ids.
                    // Example: L1 has "A B" and L2 has "B C", so the document list is [A,B,C]; L1
                    // ends as [A,B,C] and L2 as [B,C,A].
                    layerToCrs[name] = layerToCrs[name].Union(availableLayerCrsIds).ToList();
                }
            }

            return layerToCrs;
        }
    }

    /// <summary>
    /// Downloads a GetCapabilities response for one URL and optional version, then wraps it in
    /// WmsCapabilities.
    /// </summary>
    class WmsCapabilitiesFetcher
    {
        private readonly IWebClientFactory _webClientFactory;
        private readonly string _url;
        private readonly string _version;
        private const string GetCapabilitiesQuery = "REQUEST=GetCapabilities&SERVICE=WMS";
        private const string VersionParameter = "VERSION=";

        public WmsCapabilitiesFetcher(string url, string version, IWebClientFactory webClientFactory)
        {
            _url = url;
            _version = version;
            _webClientFactory = webClientFactory;
        }

        /// <summary>
        /// Each call creates and disposes its own web client; download exceptions propagate to the
        /// caller, while bad XML only leaves the result mostly empty.
        /// </summary>
        public WmsCapabilities Fetch()
        {
            string result;
            using (var webClient = _webClientFactory.Create())
            {
                result = webClient.DownloadString(BuildRequestUrl());
            }
            return new WmsCapabilities(result);
        }

        /// <summary>
        /// Appends "&amp;" if the URL already has a query and "?" otherwise. Example: "svc?a=1"
        /// with version "v" gives
        /// "svc?a=1&amp;VERSION=v&amp;REQUEST=GetCapabilities&amp;SERVICE=WMS". A null version
        /// omits the VERSION parameter, and a null URL gives
        /// "?REQUEST=GetCapabilities&amp;SERVICE=WMS".
        /// </summary>
        private string BuildRequestUrl()
        {
            var sb = new System.Text.StringBuilder(_url);
            sb.Append(_url?.Contains("?") == true ? "&" : "?");
            if (_version != null)
            {
                sb.Append(VersionParameter + _version + "&");
            }
            sb.Append(GetCapabilitiesQuery);
            return sb.ToString();
        }
    }

    /// <summary>
    /// WMS settings: both constructors fix Class to WMS, so the writer and validator factories
    /// route this type by runtime type and the written class attribute reads WMS.
    /// </summary>
    class WmsMapServiceSettings : MapServiceSettingsBase<WmsMapServiceSettings>, IWmsMapServiceSettings
    {
        private MapServiceFormat _format;
        private string _layers;
        private string _styles;
        private bool _transparentBackground;
        private string _version;

        public WmsMapServiceSettings(string xmlKey)
          : base(xmlKey)
        {
            base.Class = MapServiceClass.WMS;
        }

        public WmsMapServiceSettings()
        {
            base.Class = MapServiceClass.WMS;
        }

        public MapServiceFormat Format
        {
            get
            {
                return _format;
            }
            set
            {
                _format = value;
            }
        }

        public string Layers
        {
            get
            {
                return _layers;
            }
            set
            {
                _layers = value;
            }
        }

        public string Styles
        {
            get
            {
                return _styles;
            }
            set
            {
                _styles = value;
            }
        }

        public bool Transparentbg
        {
            get
            {
                return _transparentBackground;
            }
            set
            {
                _transparentBackground = value;
            }
        }

        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }

        /// <summary>
        /// Copies the five WMS-specific values onto the clone; Layers, Styles and Version are
        /// strings, so both objects share the same string references.
        /// </summary>
        protected override void UpdateClonedObject(WmsMapServiceSettings clone)
        {
            clone.Version = Version;
            clone.Format = Format;
            clone.Layers = Layers;
            clone.Styles = Styles;
            clone.Transparentbg = Transparentbg;
        }
    }
}
