// Written for the build: the implementation class that BlackOilCalibrationSeabedImplAccessor creates is missing. It is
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

    public abstract class BlackOilCalibrationSeabedImpl : ModelItemSeabedImpl, IImplBlackOilCalibration
    {
        internal BlackOilCalibrationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal BlackOilCalibrationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplBlackOilCalibration);

        public static string ConvertToString(GasZCorrelation originalValue) => originalValue.ToString();

        public static string ConvertToString(GasViscosityCorrelation originalValue) => originalValue.ToString();

        public static string ConvertToString(LiveOilViscosityCorrelation originalValue) => originalValue.ToString();

        public static string ConvertToString(OilDensityCorrelation originalValue) => originalValue.ToString();

        public static string ConvertToString(SolutionGasCorrelation originalValue) => originalValue.ToString();

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public GasZCorrelation GasCompressCorrelation
        {
            get { return EnumHelper.FromString<GasZCorrelation>(GetString(GetRootPart(EntityCreateOption.Never), "GasCompressCorrelation")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "GasCompressCorrelation", ConvertToString(value), false, 64); }
        }

        public GasViscosityCorrelation GasViscCorrelation
        {
            get { return EnumHelper.FromString<GasViscosityCorrelation>(GetString(GetRootPart(EntityCreateOption.Never), "GasViscCorrelation")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "GasViscCorrelation", ConvertToString(value), false, 64); }
        }

        public LiveOilViscosityCorrelation LiveOilViscCorrelation
        {
            get { return EnumHelper.FromString<LiveOilViscosityCorrelation>(GetString(GetRootPart(EntityCreateOption.Never), "LiveOilViscCorrelation")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "LiveOilViscCorrelation", ConvertToString(value), false, 64); }
        }

        public OilDensityCorrelation OilFVFCorrelation
        {
            get { return EnumHelper.FromString<OilDensityCorrelation>(GetString(GetRootPart(EntityCreateOption.Never), "OilFVFCorrelation")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "OilFVFCorrelation", ConvertToString(value), false, 64); }
        }

        public SolutionGasCorrelation SolutionGas
        {
            get { return EnumHelper.FromString<SolutionGasCorrelation>(GetString(GetRootPart(EntityCreateOption.Never), "SolutionGas")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "SolutionGas", ConvertToString(value), false, 64); }
        }

        bool IEquatable<IImplBlackOilCalibration>.Equals(IImplBlackOilCalibration other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("GasCompressCorrelation", new[] { "GasCompressCorrelation" });
                rootMap.Add("GasViscCorrelation", new[] { "GasViscCorrelation" });
                rootMap.Add("LiveOilViscCorrelation", new[] { "LiveOilViscCorrelation" });
                rootMap.Add("OilFVFCorrelation", new[] { "OilFVFCorrelation" });
                rootMap.Add("SolutionGas", new[] { "SolutionGas" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
