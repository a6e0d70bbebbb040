/*
 * Describes one domain object type: its name, its properties, its supported operations and the
 * identifiers built from ApiId and a version suffix. An instance is built either from a name and
 * an operation list, or from an XML element whose descendants are parsed into properties,
 * sensitivity tokens and descriptions, plus one GET operation. Inherited properties are gathered
 * by walking the Parent chain into a list that the caller assigns to ParentProperties.
 * CreatePropertyMap must run after that, because HasProperty and GetProperty read only the map it
 * fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata
{
    public class DomainObjectMetadata
    {
        /// <summary>
        /// Type names that start with this prefix are read as enums by PopulateProperties and
        /// IsTypeSupported.
        /// </summary>
        public static readonly string Namespace = "Velroren.Production.Engineering.Model.StandardDomain";
        /// <summary>
        /// This is the default version suffix. GetAppVersion returns it when an id is null or has
        /// no usable underscore.
        /// </summary>
        public const string Version = "_2017.1";
        public const string LinkLabel = "Link";
        public const string EntityLabel = "Entity";
        public const string ApiIdLabel = "ApiId";
        public const string MataDataHash = "metadata#";
        public const string MetaDataLabel = "Metadata";

        /// <summary>
        /// Keyed by the property instance, so each key is the exact object that GetSensitivity
        /// received.
        /// </summary>
        private readonly Dictionary<DomainObjectMetadataProperty, string> _sensitivityMap = new Dictionary<DomainObjectMetadataProperty, string>();
        private readonly List<DomainObjectMetadataProperty> _properties;
        private List<DomainObjectMetadataProperty> _parentProperties = new List<DomainObjectMetadataProperty>();
        /// <summary>
        /// Stays empty until CreatePropertyMap runs. AddProperty does not update it.
        /// </summary>
        private Dictionary<string, DomainObjectMetadataProperty> _propertiesMap = new Dictionary<string, DomainObjectMetadataProperty>();
        private readonly List<SupportedOperationMetadata> _supportedOperations = new List<SupportedOperationMetadata>();

        /// <summary>
        /// With isStingrayGenerated false, ClassMetaName may fall back to Name plus AppVersion when
        /// ApiId is null.
        /// </summary>
        public DomainObjectMetadata(string name, string fullName, IEnumerable<SupportedOperationMetadata> operations)
        {
            isStingrayGenerated = false;
            _properties = new List<DomainObjectMetadataProperty>();
            this.Name = name;
            this.FullName = fullName;
            this._supportedOperations.AddRange(operations);
        }

        /// <summary>
        /// The ApiId property is not assigned here. ClassMetaName therefore throws until a caller
        /// sets ApiId. ToList runs the lazy parser at once, so the sensitivity map and the
        /// descriptions are complete when the constructor returns.
        /// </summary>
        public DomainObjectMetadata(XElement element, DomainObjectMetadata parent, string name, string apiId)
        {
            isStingrayGenerated = true;
            this.Parent = parent;
            this.Name = name;
            this.FullName = Namespace + "." + name;
            _properties = PopulateProperties(element).ToList();
            // With a null apiId, GetAppVersion(null) yields Version. For example, name "Pump"
            // gives "stingray:Pump_2017.1".
            var operationId = "stingray:" + (apiId ?? name + GetAppVersion(apiId));
            _supportedOperations.Add(new SupportedOperationMetadata(name, name + "' Get operation",
                SupportedOperationMetadata.OperationType.GET, operationId));
        }

        /// <summary>
        /// Returns everything from the last underscore on. For example, "Pump_2019.2" gives
        /// "_2019.2". An id with no underscore, or whose only underscore is at index 0, gets
        /// Version instead.
        /// </summary>
        public static string GetAppVersion(string appId)
        {
            if (appId == null)
            {
                return Version;
            }

            int versionIndex = appId.LastIndexOf("_", StringComparison.InvariantCulture);
            if (versionIndex <= 0)
            {
                return Version;
            }

            return appId.Substring(versionIndex);
        }

        public DomainObjectMetadata Parent
        {
            get;
            set;
        }

        public string AppVersion
        {
            get
            {
                return GetAppVersion(ApiId);
            }
        }

        public string Name
        {
            get;
            private set;
        }

        public string FullName
        {
            get;
            private set; 
        }

        public string Description
        {
            get;
            set;
        }

        public string ReturnType
        {
            get;
            set; 
        }

        public string ApiId
        {
            get;
            set;
        }

        private bool isStingrayGenerated
        {
            get; 
            set;
        }

        public string ApiIdStingray
        {
            get
            {
                return "stingray:" + ApiId;
            }
        }

        public string ApiIdMeta
        {
            get
            {
                return MataDataHash + ApiId;
            }
        }

        /// <summary>
        /// An explicit ApiId always wins. Only metadata built by the name-based constructor may
        /// fall back to a name-derived value.
        /// </summary>
        public string ClassMetaName
        {
            get
            {
                if (ApiId != null)
                {
                    return ApiIdMeta;
                }

                if (isStingrayGenerated)
                {
                    throw new Exception("Stingray generated domain object metadata should have ApiId");
                }

                // Because ApiId is null here, AppVersion is Version. For example, Name "Pump"
                // gives "metadata#Pump_2017.1".
                return MataDataHash + Name + AppVersion;
            }
        }

        public string ClassDatabaseName
        {
            get;
            set;
        }

        public static string BuildClassName(string name)
        {
            return "stingray:" + name + Version;
        }

        public string ClassStingrayMetaName
        {
            get
            {
                // Without an ApiId this gives the same shape as the fallback above, with the other
                // prefix. For example, "Pump" gives "stingray:Pump_2017.1".
                return ApiId != null ? ApiIdStingray : BuildClassName(Name);
            }
        }
        /// <summary>
        /// Returns false until CreatePropertyMap has filled the map, even for properties that are
        /// listed.
        /// </summary>
        public bool HasProperty(string propertyName)
        {
            return _propertiesMap.ContainsKey(propertyName);
        }
        public Dictionary<DomainObjectMetadataProperty, string> Sensitivities => _sensitivityMap;
        public List<DomainObjectMetadataProperty> ParentProperties
        {
            get { return _parentProperties; }
            set { _parentProperties = value; }
        }

        public List<DomainObjectMetadataProperty> Properties
        {
            get
            {
                return _properties;
            }
        }

        public IEnumerable<SupportedOperationMetadata> SupportedOperations
        {
            get
            {
                return _supportedOperations;
            }
        }

        public bool SupportsPatchOperation { get; set; }

        /// <summary>
        /// Overwrites any ApiId the property already had. For example, Name "Pump", property "Rate"
        /// and no appVersion, with ApiId null, give "Pump.Rate_2017.1".
        /// </summary>
        public void AddProperty(DomainObjectMetadataProperty p, string appVersion = "")
        {
            var appVersionToUse = string.IsNullOrEmpty(appVersion) ? AppVersion : appVersion;
            p.ApiId = Name + "." + p.Name + appVersionToUse;
            _properties.Add(p);
        }

        /// <summary>
        /// Returns null when the name is missing or the map has not been built.
        /// </summary>
        public DomainObjectMetadataProperty GetProperty(string propertyName)
        {
            _propertiesMap.TryGetValue(propertyName, out var property);
            return property;
        }

        /// <summary>
        /// Splits the Custom attribute on '|'. Any trimmed segment that starts with "IsRemoved"
        /// marks the node as obsolete.
        /// </summary>
        private bool IsObsolete(XElement node)
        {
            var customAttr = node.Attribute("Custom");
            if (customAttr != null && !string.IsNullOrEmpty(customAttr.Value))
            {
                var customValues = customAttr.Value.Split('|');
                return customValues.Any(split => split.Trim().StartsWith("IsRemoved"));
            }
            return false;
        }

        /// <summary>
        /// Lazy iterator over every descendant, at any depth, not only direct children. Each
        /// non-obsolete element yields at most one property: a scalar when it has Attribute and a
        /// supported Program_Type, otherwise a link when it has Link and Target.
        /// </summary>
        public virtual IEnumerable<DomainObjectMetadataProperty> PopulateProperties(XElement hydraElement)
        {
            var elemnts = hydraElement.Descendants();
            foreach (var element in elemnts)
            {
                if (IsObsolete(element)) continue;
                var attrElement = element.Attribute("Attribute");
                var typeElement = element.Attribute("Program_Type");
                var measureElement = element.Attribute("Measurement");
                var attApiIdElement = element.Attribute(ApiIdLabel);

                DomainObjectMetadataProperty metaProperty = null;
                var dateSupportAttribute = element.Attribute("IsDateSupportedForWebApi");
                bool result = false;
                // This is true only when the attribute exists and parses as true. A missing or
                // unparsable value leaves result false, so DateTime properties are skipped.
                var isDateSupported = (dateSupportAttribute != null ? bool.TryParse(dateSupportAttribute.Value, out result) : false) & result;
                if (attrElement != null && typeElement != null && IsTypeSupported(typeElement.Value, isDateSupported))
                {
                    var type = typeElement.Value;
                    var isEnum = false;
                    var enumType = string.Empty;
                    // An enum is stored as a string-typed property. EnumType keeps the original
                    // type name, and TypeOf receives StringType, which is a map key.
                    if (type.StartsWith(Namespace))
                    {
                        // For object model we are populating EnumTypes for enums. We don't want to share this because these types do not exists in Object_Model
                        type = DomainObjectMetadataProperty.StringType;
                        isEnum = true;
                        enumType = typeElement.Value;
                    }
                    // The initializer sets IsEnum before Type, so the Type setter sees the enum
                    // flag and leaves PropertyType as string.
                    metaProperty = new DomainObjectMetadataProperty
                    {
                        Name = attrElement.Value,
                        IsEnum = isEnum,
                        EnumType = enumType,
                        Type = DomainObjectMetadataProperty.TypeOf(type),
                        Measurement = measureElement?.Value,
                        ParentName = Name,
                        ApiId = attApiIdElement?.Value

                    };

                    yield return metaProperty;
                }
                else
                {
                    var linkElement = element.Attribute(LinkLabel);
                    var targetElement = element.Attribute("Target");
                    var inverse = element.Attribute("Inverse");
                    if (linkElement != null && targetElement != null)
                    {
                        metaProperty = new DomainObjectMetadataProperty
                        {
                            Name = linkElement.Value,
                            Type = DomainObjectPropertyType.LinkType,
                            Target = targetElement.Value,
                            Measurement = null,
                            ParentName = Name,
                            ApiId = attApiIdElement?.Value,
                        };

                        // An Inverse attribute marks the link as pointing to a parent. Its value
                        // is kept as ParentLink.
                        if (inverse != null)
                        {
                            metaProperty.IsParentLink = true;
                            metaProperty.ParentLink = inverse.Value;
                        }

                        yield return metaProperty;
                    }
                }

                // These steps run only when the caller asks for the next item after a yield. With
                // null metaProperty, for elements that yielded nothing, both return at once.
                GetSensitivity(element, metaProperty);
                ReadDescription(element, metaProperty);
            }
        }

        private void ReadDescription(XElement node, DomainObjectMetadataProperty metaProperty)
        {
            if (metaProperty == null)
            {
                return;
            }

            var descriptionElement = node.Attribute("Description");
            if (descriptionElement != null && !string.IsNullOrEmpty(descriptionElement.Value))
            {
                metaProperty.Description = descriptionElement.Value;
            }
        }

        /// <summary>
        /// Segments are not trimmed here, unlike in IsObsolete, so a segment with a leading space
        /// is not matched. A later matching segment overwrites an earlier token.
        /// </summary>
        private void GetSensitivity(XElement node, DomainObjectMetadataProperty metaProperty)
        {
            if (metaProperty == null)
            {
                return;
            }

            var customAttr = node.Attribute("Custom");
            if (customAttr != null && !string.IsNullOrEmpty(customAttr.Value))
            {
                var customValues = customAttr.Value.Split('|');
                foreach (var value in customValues)
                {
                    if (value.StartsWith("SensitivityResourceKey"))
                    {
                        // Strips the key word, quotes and parentheses. For example,
                        // SensitivityResourceKey("Confidential") becomes Confidential.
                        var token = value.Replace("SensitivityResourceKey", "").Replace("\"", "").Replace("(", "").Replace(")", "");
                        _sensitivityMap[metaProperty] = token;
                    }
                }
            }
        }

        /// <summary>
        /// Recurses before adding, so the most distant ancestor's properties come first. For C → B
        /// → A, the list gets A's properties and then B's. Each entry is a new object with
        /// ParentName set to the ancestor that owns it.
        /// </summary>
        public void PopulateParentProperties(List<DomainObjectMetadataProperty> props)
        {
            if (Parent != null)
            {
                Parent.PopulateParentProperties(props);
                // EnumType, Description and IsReadOnly are not carried into the copies.
                props.AddRange(Parent.Properties.Select(property => new DomainObjectMetadataProperty
                {
                    ParentName = Parent.Name,
                    Name = property.Name,
                    IsEnum = property.IsEnum,
                    Type = property.Type,
                    Measurement = property.Measurement,
                    Target = property.Target,
                    IsParentLink = property.IsParentLink,
                    ParentLink = property.ParentLink,
                    ApiId = property.ApiId
                }));
            }
        }

        /// <summary>
        /// Own properties go in before ParentProperties, and TryAdd keeps the first entry per name.
        /// An own property therefore hides an inherited one with the same name, and among inherited
        /// properties the earlier list entry wins.
        /// </summary>
        public void CreatePropertyMap()
        {
            _propertiesMap.Clear();
            foreach (var property in _properties.Concat(_parentProperties))
            {
                _propertiesMap.TryAdd(property.Name, property);
            }
        }

        /// <summary>
        /// DateTime needs the caller's flag. Otherwise a type passes if it is a StringToTypeMap key
        /// or lies in the domain namespace.
        /// </summary>
        public static bool IsTypeSupported(string type, bool isDateSupported = false)
        {
            if (type == null)
                return false;

            if (type == "System.DateTime")
                return isDateSupported;

            return DomainObjectMetadataProperty.StringToTypeMap.ContainsKey(type) ? true : type.StartsWith(Namespace);
        }
    }
}
