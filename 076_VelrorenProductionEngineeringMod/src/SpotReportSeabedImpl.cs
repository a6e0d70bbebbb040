// Written for the build: the implementation class that SpotReportSeabedImplAccessor creates is missing. It is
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

    public class SpotReportSeabedImpl : EquipmentSeabedImpl, IImplSpotReport
    {
        internal SpotReportSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal SpotReportSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplSpotReport);

        public bool CompositionDetails
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "CompositionDetails") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "CompositionDetails", value ? 1 : 0, false); }
        }

        public bool CumulativeValues
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "CumulativeValues") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "CumulativeValues", value ? 1 : 0, false); }
        }

        public bool Custom
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "Custom") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "Custom", value ? 1 : 0, false); }
        }

        public string CustomKeywords
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "CustomKeywords"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "CustomKeywords", value, false, 0); }
        }

        public string CustomReportName
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "CustomReportName"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "CustomReportName", value, false, 0); }
        }

        public bool FlowingFluid
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "FlowingFluid") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "FlowingFluid", value ? 1 : 0, false); }
        }

        public bool FlowMap
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "FlowMap") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "FlowMap", value ? 1 : 0, false); }
        }

        public bool HeatTransferValues
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "HeatTransferValues") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "HeatTransferValues", value ? 1 : 0, false); }
        }

        public bool MultiPhaseFlowValues
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "MultiPhaseFlowValues") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "MultiPhaseFlowValues", value ? 1 : 0, false); }
        }

        public bool PhaseEnvelope
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "PhaseEnvelope") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "PhaseEnvelope", value ? 1 : 0, false); }
        }

        public bool PiggingValues
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "PiggingValues") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "PiggingValues", value ? 1 : 0, false); }
        }

        public bool SluggingValues
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "SluggingValues") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "SluggingValues", value ? 1 : 0, false); }
        }

        public bool StockTankFluid
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "StockTankFluid") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "StockTankFluid", value ? 1 : 0, false); }
        }
    }
}
