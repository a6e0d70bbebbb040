// Written for the build: the implementation class that GISWMSLayerPropertySeabedImplAccessor creates is missing. It is
// written in the pattern of the implementations present: values in the root part's column of the
// property's name, references and collections through the association of the property's name.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    public class GISWMSLayerPropertySeabedImpl : ModelItemSeabedImpl, IImplGISWMSLayerProperty
    {
        internal GISWMSLayerPropertySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal GISWMSLayerPropertySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplGISWMSLayerProperty);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public string CRS
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "CRS"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "CRS", value, false, 0); }
        }

        public MapServiceFormat Format
        {
            get { return (MapServiceFormat)GetInt(GetRootPart(EntityCreateOption.Never), "Format"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "Format", (int)value, false); }
        }

        public string Layers
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Layers"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Layers", value, false, 0); }
        }

        public string ServerVersion
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "ServerVersion"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "ServerVersion", value, false, 0); }
        }

        public string URL
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "URL"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "URL", value, false, 0); }
        }

        bool IEquatable<IImplGISWMSLayerProperty>.Equals(IImplGISWMSLayerProperty other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("CRS", new[] { "CRS" });
                rootMap.Add("Format", new[] { "Format" });
                rootMap.Add("Layers", new[] { "Layers" });
                rootMap.Add("ServerVersion", new[] { "ServerVersion" });
                rootMap.Add("URL", new[] { "URL" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
