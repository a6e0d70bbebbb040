// Written for the build: the implementation class that RiskIndexLimitsSeabedImplAccessor creates is missing. It is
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

    public partial class RiskIndexLimitsSeabedImpl : ModelItemSeabedImpl, IImplRiskIndexLimits
    {
        internal RiskIndexLimitsSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal RiskIndexLimitsSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplRiskIndexLimits);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double High
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "High"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "High", value, false); }
        }

        public double Low
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Low"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Low", value, false); }
        }

        public double Moderate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Moderate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Moderate", value, false); }
        }

        public double Negligible
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Negligible"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Negligible", value, false); }
        }

        bool IEquatable<IImplRiskIndexLimits>.Equals(IImplRiskIndexLimits other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("High", new[] { "High" });
                rootMap.Add("Low", new[] { "Low" });
                rootMap.Add("Moderate", new[] { "Moderate" });
                rootMap.Add("Negligible", new[] { "Negligible" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
