// Written for the build: the implementation class that RangeSeabedImplAccessor creates is missing. It is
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

    public class RangeSeabedImpl : ModelItemSeabedImpl, IImplRange
    {
        internal RangeSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal RangeSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplRange);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double EndValue
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "EndValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "EndValue", value, false); }
        }

        public RangeType RangeType
        {
            get { return (RangeType)GetInt(GetRootPart(EntityCreateOption.Never), "RangeType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "RangeType", (int)value, false); }
        }

        public double StartValue
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "StartValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "StartValue", value, false); }
        }

        public double Step
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Step"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Step", value, false); }
        }

        bool IEquatable<IImplRange>.Equals(IImplRange other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("EndValue", new[] { "EndValue" });
                rootMap.Add("RangeType", new[] { "RangeType" });
                rootMap.Add("StartValue", new[] { "StartValue" });
                rootMap.Add("Step", new[] { "Step" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
