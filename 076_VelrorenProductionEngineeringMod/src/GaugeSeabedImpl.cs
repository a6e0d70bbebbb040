// Written for the build: the implementation class that GaugeSeabedImplAccessor creates is missing. It is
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

    public class GaugeSeabedImpl : MeasurementPointSeabedImpl, IImplGauge
    {
        internal GaugeSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal GaugeSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplGauge);

        public FlowRateType CurrentRateType
        {
            get { return (FlowRateType)GetInt(GetRootPart(EntityCreateOption.Never), "CurrentRateType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "CurrentRateType", (int)value, false); }
        }

        public GaugeType GaugeType
        {
            get { return (GaugeType)GetInt(GetRootPart(EntityCreateOption.Never), "GaugeType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "GaugeType", (int)value, false); }
        }

        public DateTime Measured
        {
            get { return GetDate(GetRootPart(EntityCreateOption.Never), "Measured"); }
            set { PutDate(GetRootPart(EntityCreateOption.IfMissing), "Measured", value, false); }
        }

        bool IEquatable<IImplGauge>.Equals(IImplGauge other) => Equals((object)other);
    }
}
