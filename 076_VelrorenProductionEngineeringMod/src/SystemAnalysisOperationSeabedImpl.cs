// Written for the build: the implementation class that SystemAnalysisOperationSeabedImplAccessor creates is missing. It is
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

    public class SystemAnalysisOperationSeabedImpl : SingleBranchOperationSeabedImpl, IImplSystemAnalysisOperation
    {
        internal SystemAnalysisOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal SystemAnalysisOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplSystemAnalysisOperation);

        public FlowRateType FlowRateType
        {
            get { return (FlowRateType)GetInt(GetRootPart(EntityCreateOption.Never), "FlowRateType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "FlowRateType", (int)value, false); }
        }

        public double GasFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasFlowRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasFlowRate", value, false); }
        }

        public double InletPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "InletPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "InletPressure", value, false); }
        }

        public double LiquidFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LiquidFlowRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LiquidFlowRate", value, false); }
        }

        public double MassFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MassFlowRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MassFlowRate", value, false); }
        }

        public double OutletPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OutletPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OutletPressure", value, false); }
        }

        public SystemSensitivityMethod SensitivityMethod
        {
            get { return (SystemSensitivityMethod)GetInt(GetRootPart(EntityCreateOption.Never), "SensitivityMethod"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "SensitivityMethod", (int)value, false); }
        }
    }
}
