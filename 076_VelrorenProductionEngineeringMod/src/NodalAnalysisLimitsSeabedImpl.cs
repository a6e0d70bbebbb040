// Written for the build: the implementation class that NodalAnalysisLimitsSeabedImplAccessor creates is missing. It is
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

    public class NodalAnalysisLimitsSeabedImpl : ModelItemSeabedImpl, IImplNodalAnalysisLimits
    {
        internal NodalAnalysisLimitsSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal NodalAnalysisLimitsSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplNodalAnalysisLimits);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double InflowPoints
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "InflowPoints"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "InflowPoints", value, false); }
        }

        public bool LimitInflow
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "LimitInflow") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "LimitInflow", value ? 1 : 0, false); }
        }

        public bool LimitOutflow
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "LimitOutflow") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "LimitOutflow", value ? 1 : 0, false); }
        }

        public FlowRateType MaxFlowRateType
        {
            get { return (FlowRateType)GetInt(GetRootPart(EntityCreateOption.Never), "MaxFlowRateType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "MaxFlowRateType", (int)value, false); }
        }

        public double MaxGasRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaxGasRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaxGasRate", value, false); }
        }

        public double MaxLiquidRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaxLiquidRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaxLiquidRate", value, false); }
        }

        public double MaxMassRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaxMassRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaxMassRate", value, false); }
        }

        public double MaxOutflowPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaxOutflowPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaxOutflowPressure", value, false); }
        }

        public double OutflowPoints
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OutflowPoints"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OutflowPoints", value, false); }
        }

        bool IEquatable<IImplNodalAnalysisLimits>.Equals(IImplNodalAnalysisLimits other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("InflowPoints", new[] { "InflowPoints" });
                rootMap.Add("LimitInflow", new[] { "LimitInflow" });
                rootMap.Add("LimitOutflow", new[] { "LimitOutflow" });
                rootMap.Add("MaxFlowRateType", new[] { "MaxFlowRateType" });
                rootMap.Add("MaxGasRate", new[] { "MaxGasRate" });
                rootMap.Add("MaxLiquidRate", new[] { "MaxLiquidRate" });
                rootMap.Add("MaxMassRate", new[] { "MaxMassRate" });
                rootMap.Add("MaxOutflowPressure", new[] { "MaxOutflowPressure" });
                rootMap.Add("OutflowPoints", new[] { "OutflowPoints" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
