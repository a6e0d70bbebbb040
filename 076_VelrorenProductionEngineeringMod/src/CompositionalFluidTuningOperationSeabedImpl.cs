// Written for the build: the implementation class that CompositionalFluidTuningOperationSeabedImplAccessor creates is missing. It is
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

    public class CompositionalFluidTuningOperationSeabedImpl : OperationSeabedImpl, IImplCompositionalFluidTuningOperation
    {
        internal CompositionalFluidTuningOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal CompositionalFluidTuningOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplCompositionalFluidTuningOperation);

        public static string ConvertToString(FlashType originalValue) => originalValue.ToString();

        public static string ConvertToString(GasOilRatioType originalValue) => originalValue.ToString();

        public static string ConvertToString(GasWaterRatioType originalValue) => originalValue.ToString();

        public FlashType FlashType
        {
            get { return EnumHelper.FromString<FlashType>(GetString(GetRootPart(EntityCreateOption.Never), "FlashType")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "FlashType", ConvertToString(value), false, 64); }
        }

        public double GLR
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GLR"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GLR", value, false); }
        }

        public double GOR
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GOR"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GOR", value, false); }
        }

        public double GWR
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GWR"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GWR", value, false); }
        }

        public double LGR
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LGR"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LGR", value, false); }
        }

        public double MassEnthalpy
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MassEnthalpy"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MassEnthalpy", value, false); }
        }

        public double MassEntropy
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MassEntropy"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MassEntropy", value, false); }
        }

        public double MolarEnthalpy
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MolarEnthalpy"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MolarEnthalpy", value, false); }
        }

        public double MolarEntropy
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MolarEntropy"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MolarEntropy", value, false); }
        }

        public double OGR
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OGR"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OGR", value, false); }
        }

        public double Pressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Pressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Pressure", value, false); }
        }

        public double Temperature
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Temperature"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Temperature", value, false); }
        }

        public GasOilRatioType UseGasRatio
        {
            get { return EnumHelper.FromString<GasOilRatioType>(GetString(GetRootPart(EntityCreateOption.Never), "UseGasRatio")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "UseGasRatio", ConvertToString(value), false, 64); }
        }

        public GasWaterRatioType UseWaterRatio
        {
            get { return EnumHelper.FromString<GasWaterRatioType>(GetString(GetRootPart(EntityCreateOption.Never), "UseWaterRatio")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "UseWaterRatio", ConvertToString(value), false, 64); }
        }

        public double WaterCut
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "WaterCut"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "WaterCut", value, false); }
        }

        public double WGR
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "WGR"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "WGR", value, false); }
        }

        bool IEquatable<IImplCompositionalFluidTuningOperation>.Equals(IImplCompositionalFluidTuningOperation other) => Equals((object)other);
    }
}
