// Written for the build: the members that the parts of WellHeadSeabedImpl use and no part declares
// (its two constructors, as its accessor and the other implementations have them).
// The caches are fields under the names the parts give them, typed by the values they hold; the
// related objects load through the parts' select by id (GetIdQueryA), the entity names being hidden;
// enums are stored by name, as the other implementations store them (EnumHelper reads them back).
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    public partial class WellHeadSeabedImpl
    {
        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        private readonly CacheReference<IImplModel> modelCache = new CacheReference<IImplModel>();
        private readonly CacheReference<IImplFlowCorrelation> flowCorrelationCache = new CacheReference<IImplFlowCorrelation>();
        private readonly CacheReference<IImplDeWaardCorrosionModel> deWaardCorrosionModelCache = new CacheReference<IImplDeWaardCorrosionModel>();
        private readonly CacheReference<IImplTpaCorrosionModel> tpaCorrosionModelCache = new CacheReference<IImplTpaCorrosionModel>();
        private readonly CacheReference<IImplHeatTransferOptions> heatTransferOptionsCache = new CacheReference<IImplHeatTransferOptions>();
        private readonly CacheReference<IImplEquipment> wellOutletEquipmentCache = new CacheReference<IImplEquipment>();
        private readonly CacheReference<IImplSource> wellStreamOutletCache = new CacheReference<IImplSource>();
        private readonly CacheReference<IImplBlackOilFluid> blackOilFluidCache = new CacheReference<IImplBlackOilFluid>();
        private readonly CacheReference<IImplCompositionalFluid> compositionalFluidCache = new CacheReference<IImplCompositionalFluid>();
        private readonly CacheReference<IImplMFLFluid> mflFluidCache = new CacheReference<IImplMFLFluid>();
        private readonly CollectionCache<IImplBorehole> boreholesCache = new CollectionCache<IImplBorehole>();
        private readonly CollectionCache<IImplFluid> fluidsCache = new CollectionCache<IImplFluid>();

        internal WellHeadSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal WellHeadSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public static string ConvertToString<TEnum>(TEnum value) where TEnum : struct
        {
            return value.ToString();
        }

        public static Throttling ConvertToThrottling(string value)
        {
            return EnumHelper.FromString<Throttling>(value);
        }

        public static TubingConfigType ConvertToTubingConfigType(string value)
        {
            return EnumHelper.FromString<TubingConfigType>(value);
        }

        public static WellType ConvertToWellType(string value)
        {
            return EnumHelper.FromString<WellType>(value);
        }

        public static NitrogenTemperatureCorrectionType ConvertToNitrogenTemperatureCorrectionType(string value)
        {
            return EnumHelper.FromString<NitrogenTemperatureCorrectionType>(value);
        }

        public static PressureGradientType ConvertToPressureGradientType(string value)
        {
            return EnumHelper.FromString<PressureGradientType>(value);
        }
    }
}
