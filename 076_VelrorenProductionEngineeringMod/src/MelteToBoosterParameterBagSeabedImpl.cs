// Written for the build: the implementation class that MelteToBoosterParameterBagSeabedImplAccessor creates is missing. It is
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

    public class MelteToBoosterParameterBagSeabedImpl : BoosterParameterBagSeabedImpl, IImplMelteToBoosterParameterBag
    {
        internal MelteToBoosterParameterBagSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal MelteToBoosterParameterBagSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplMelteToBoosterParameterBag);

        public int NumberOfBoostersInParallel
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "NumberOfBoostersInParallel"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "NumberOfBoostersInParallel", value, false); }
        }

        public string PumpDataFile
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "PumpDataFile"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "PumpDataFile", value, false, 0); }
        }

        public string PumpModel
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "PumpModel"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "PumpModel", value, false, 0); }
        }

        public double RecirculationFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "RecirculationFlowRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "RecirculationFlowRate", value, false); }
        }

        public double SpeedLimit
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SpeedLimit"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SpeedLimit", value, false); }
        }

        public double TuningFactor
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "TuningFactor"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "TuningFactor", value, false); }
        }

        bool IEquatable<IImplMelteToBoosterParameterBag>.Equals(IImplMelteToBoosterParameterBag other) => Equals((object)other);
    }
}
