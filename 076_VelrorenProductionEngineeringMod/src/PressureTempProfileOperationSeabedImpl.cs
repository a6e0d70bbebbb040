// Written for the build: the implementation class that PressureTempProfileOperationSeabedImplAccessor creates is missing. It is
// written in the pattern of the implementations present: values in the root part's column of the
// property's name, references through the association of the property's name.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    public class PressureTempProfileOperationSeabedImpl : SingleBranchOperationSeabedImpl, IImplPressureTempProfileOperation
    {
        internal PressureTempProfileOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal PressureTempProfileOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplPressureTempProfileOperation);

        public DefaultProfilePlot DefaultProfilePlotOption
        {
            get { return (DefaultProfilePlot)GetInt(GetRootPart(EntityCreateOption.Never), "DefaultProfilePlotOption"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "DefaultProfilePlotOption", (int)value, false); }
        }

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

        bool IEquatable<IImplPressureTempProfileOperation>.Equals(IImplPressureTempProfileOperation other) => Equals((object)other);
    }
}
