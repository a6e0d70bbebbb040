// Written for the build: the implementation class that GISArcGISLayerPropertySeabedImplAccessor creates is missing. It is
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

    public class GISArcGISLayerPropertySeabedImpl : ModelItemSeabedImpl, IImplGISArcGISLayerProperty
    {
        internal GISArcGISLayerPropertySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal GISArcGISLayerPropertySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplGISArcGISLayerProperty);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public string Password
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Password"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Password", value, false, 0); }
        }

        public string URL
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "URL"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "URL", value, false, 0); }
        }

        public string Username
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Username"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Username", value, false, 0); }
        }

        bool IEquatable<IImplGISArcGISLayerProperty>.Equals(IImplGISArcGISLayerProperty other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("Password", new[] { "Password" });
                rootMap.Add("URL", new[] { "URL" });
                rootMap.Add("Username", new[] { "Username" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
