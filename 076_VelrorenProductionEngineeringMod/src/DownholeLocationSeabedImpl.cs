// Written for the build: the implementation class that DownholeLocationSeabedImplAccessor creates is missing. It is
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

    public class DownholeLocationSeabedImpl : EquipmentLocationSeabedImpl, IImplDownholeLocation
    {
        internal DownholeLocationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal DownholeLocationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplDownholeLocation);

        public double BottomMeasuredDepth
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "BottomMeasuredDepth"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "BottomMeasuredDepth", value, false); }
        }

        public double TopMeasuredDepth
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "TopMeasuredDepth"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "TopMeasuredDepth", value, false); }
        }

        bool IEquatable<IImplDownholeLocation>.Equals(IImplDownholeLocation other) => Equals((object)other);

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("BottomMeasuredDepth", new[] { "BottomMeasuredDepth" });
                rootMap.Add("TopMeasuredDepth", new[] { "TopMeasuredDepth" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
