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
        private static IDictionary<string, IDictionary<string, IList<string>>> kkwbk6f5wihdz7wv2aihxv1v6w3pvvizlyu;

        private readonly CacheReference<IImplModel> fo6t_hr = new CacheReference<IImplModel>();
        private readonly CacheReference<IImplFlowCorrelation> bn_ri5jvgkwuzqv0c2_19 = new CacheReference<IImplFlowCorrelation>();
        private readonly CacheReference<IImplDeWaardCorrosionModel> lfsqlecpcir_4p84xmr0z63aq_7ceda = new CacheReference<IImplDeWaardCorrosionModel>();
        private readonly CacheReference<IImplTpaCorrosionModel> dc9fc6yhbjhjcnj5a0c39zw9xpo = new CacheReference<IImplTpaCorrosionModel>();
        private readonly CacheReference<IImplHeatTransferOptions> ywcvapxuj_ght976s8bw1krqj = new CacheReference<IImplHeatTransferOptions>();
        private readonly CacheReference<IImplEquipment> jreizh03_qr9rtj3n03sh = new CacheReference<IImplEquipment>();
        private readonly CacheReference<IImplSource> ufo8rke49pule23hot = new CacheReference<IImplSource>();
        private readonly CacheReference<IImplBlackOilFluid> hkwgwrumc0xph4ioyxyipqb3q = new CacheReference<IImplBlackOilFluid>();
        private readonly CacheReference<IImplCompositionalFluid> g2m_x695p7lqy1r2f8ibv6bkn5izyf = new CacheReference<IImplCompositionalFluid>();
        private readonly CacheReference<IImplMFLFluid> nq8biq74tx9vcmkjgqhf = new CacheReference<IImplMFLFluid>();
        private readonly CollectionCache<IImplBorehole> ma1bolugt11 = new CollectionCache<IImplBorehole>();
        private readonly CollectionCache<IImplFluid> vq7z2phq = new CollectionCache<IImplFluid>();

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
