// Written for the build: the implementation class that SinglePhaseFlowCorrelationSeabedImplAccessor creates is missing. It is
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

    public class SinglePhaseFlowCorrelationSeabedImpl : ModelItemSeabedImpl, IImplSinglePhaseFlowCorrelation
    {
        internal SinglePhaseFlowCorrelationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal SinglePhaseFlowCorrelationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplSinglePhaseFlowCorrelation);

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public double AGADragFactor
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "AGADragFactor"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "AGADragFactor", value, false); }
        }

        public double CFactor
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CFactor"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CFactor", value, false); }
        }

        public string Correlation
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Correlation"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Correlation", value, false, 0); }
        }

        public double PanHandleAEfficiency
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PanHandleAEfficiency"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PanHandleAEfficiency", value, false); }
        }

        public double PanHandleBEfficiency
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PanHandleBEfficiency"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PanHandleBEfficiency", value, false); }
        }

        public double WeymouthEfficiency
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "WeymouthEfficiency"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "WeymouthEfficiency", value, false); }
        }

        bool IEquatable<IImplSinglePhaseFlowCorrelation>.Equals(IImplSinglePhaseFlowCorrelation other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("AGADragFactor", new[] { "AGADragFactor" });
                rootMap.Add("CFactor", new[] { "CFactor" });
                rootMap.Add("Correlation", new[] { "Correlation" });
                rootMap.Add("PanHandleAEfficiency", new[] { "PanHandleAEfficiency" });
                rootMap.Add("PanHandleBEfficiency", new[] { "PanHandleBEfficiency" });
                rootMap.Add("WeymouthEfficiency", new[] { "WeymouthEfficiency" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
