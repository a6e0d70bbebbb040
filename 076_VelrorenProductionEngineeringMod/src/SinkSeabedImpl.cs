// Written for the build: the implementation class that SinkSeabedImplAccessor creates is missing. It is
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

    public class SinkSeabedImpl : EquipmentSeabedImpl, IImplSink
    {
        internal SinkSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal SinkSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplSink);

        public FlowRateType FlowrateType
        {
            get { return (FlowRateType)GetInt(GetRootPart(EntityCreateOption.Never), "FlowrateType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "FlowrateType", (int)value, false); }
        }

        public double GasFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasFlowRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasFlowRate", value, false); }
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

        public double Pressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Pressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Pressure", value, false); }
        }

        bool IEquatable<IImplSink>.Equals(IImplSink other) => Equals((object)other);
    }
}
