// Written for the build: the implementation class that MelteToWetGasCompressorParameterBagSeabedImplAccessor creates is missing. It is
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

    public class MelteToWetGasCompressorParameterBagSeabedImpl : BoosterParameterBagSeabedImpl, IImplMelteToWetGasCompressorParameterBag
    {
        internal MelteToWetGasCompressorParameterBagSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal MelteToWetGasCompressorParameterBagSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplMelteToWetGasCompressorParameterBag);

        public double DownstreamCoolerDuty
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DownstreamCoolerDuty"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DownstreamCoolerDuty", value, false); }
        }

        public string DownstreamCoolerModel
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "DownstreamCoolerModel"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "DownstreamCoolerModel", value, false, 0); }
        }

        public double MaxTemperature
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaxTemperature"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaxTemperature", value, false); }
        }

        public int NumberOfBoostersInParallel
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "NumberOfBoostersInParallel"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "NumberOfBoostersInParallel", value, false); }
        }

        public string PumpModel
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "PumpModel"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "PumpModel", value, false, 0); }
        }

        public double RecirculationRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "RecirculationRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "RecirculationRate", value, false); }
        }

        public double SpeedSetPoint
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SpeedSetPoint"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SpeedSetPoint", value, false); }
        }

        public double TuningFactor
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "TuningFactor"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "TuningFactor", value, false); }
        }

        public double UpstreamCoolerDuty
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "UpstreamCoolerDuty"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "UpstreamCoolerDuty", value, false); }
        }

        public string UpstreamCoolerModel
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "UpstreamCoolerModel"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "UpstreamCoolerModel", value, false, 0); }
        }

        bool IEquatable<IImplMelteToWetGasCompressorParameterBag>.Equals(IImplMelteToWetGasCompressorParameterBag other) => Equals((object)other);
    }
}
