// Written for the build: the implementation class that GravelPackSeabedImplAccessor creates is missing. It is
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

    public class GravelPackSeabedImpl : ModelItemSeabedImpl, IImplGravelPack
    {
        internal GravelPackSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal GravelPackSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplGravelPack);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double GravelCasingId
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GravelCasingId"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GravelCasingId", value, false); }
        }

        public double GravelPermeability
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GravelPermeability"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GravelPermeability", value, false); }
        }

        public double GravelScreenSize
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GravelScreenSize"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GravelScreenSize", value, false); }
        }

        public double GravelTunnelLength
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GravelTunnelLength"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GravelTunnelLength", value, false); }
        }

        bool IEquatable<IImplGravelPack>.Equals(IImplGravelPack other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("GravelCasingId", new[] { "GravelCasingId" });
                rootMap.Add("GravelPermeability", new[] { "GravelPermeability" });
                rootMap.Add("GravelScreenSize", new[] { "GravelScreenSize" });
                rootMap.Add("GravelTunnelLength", new[] { "GravelTunnelLength" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
