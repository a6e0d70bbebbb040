// Written for the build: the implementation class that CableCatalogDataSeabedImplAccessor creates is missing. It is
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

    public class CableCatalogDataSeabedImpl : ModelItemSeabedImpl, IImplCableCatalogData
    {
        internal CableCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal CableCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplCableCatalogData);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double MaxAmps
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaxAmps"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaxAmps", value, false); }
        }

        public string Name
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Name"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Name", value, false, 0); }
        }

        public double VDrop
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "VDrop"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "VDrop", value, false); }
        }

        bool IEquatable<IImplCableCatalogData>.Equals(IImplCableCatalogData other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("MaxAmps", new[] { "MaxAmps" });
                rootMap.Add("Name", new[] { "Name" });
                rootMap.Add("VDrop", new[] { "VDrop" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
