/*
 * Maps a single-point black-oil calibration record onto stored row data: plain values are read
 * from and written to columns of the object's root part, and related calibration points are kept
 * as references held in per-property caches. Static helpers convert between stored forms and
 * domain types, turning integers 1 and 0 into booleans and back, and strings into enums and back.
 * Each calibration-point getter hands a loader method to its CacheReference. Each setter
 * subscribes to the new point's deletion, clears the cache, writes the point's TP_Id or null into
 * a key column specific to that property, and then updates the cache with the new point. The two
 * constructors only forward to the base class, and InitNameValuePairs adds this object's table
 * name to the pairs the base class supplies.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class SinglePointCalibrationSeabedImpl : BlackOilCalibrationSeabedImpl, IImplSinglePointCalibration, IImplBlackOilCalibration, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplBlackOilCalibration>, IEquatable<IImplSinglePointCalibration>
    {
        /// <summary>
        /// These static fields hold one value per type, shared by every instance of this class
        /// rather than stored per object.
        /// </summary>
        private static IModel queryModel;
        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;
        private static ISelectQuery firstSelectQuery;
        private static ISelectQuery secondSelectQuery;
        private static ISelectQuery thirdSelectQuery;
        /// <summary>
        /// Each CacheReference holds one related calibration point for one property. The getter
        /// passes Get a loader method, and the setter clears the cache with Uncache and then calls
        /// Update with the assigned object.
        /// </summary>
        private CacheReference<IImplCalibrationPoint> aboveBBPCompressibilityCache = new CacheReference<IImplCalibrationPoint>();
        private CacheReference<IImplCalibrationPoint> aboveBBPDensityCache = new CacheReference<IImplCalibrationPoint>();
        private CacheReference<IImplCalibrationPoint> aboveBBPOFVFCache = new CacheReference<IImplCalibrationPoint>();
        private CacheReference<IImplCalibrationPoint> aboveBBPUndersatOilViscosityCache = new CacheReference<IImplCalibrationPoint>();
        private CacheReference<IImplCalibrationPoint> belowBBPDensityCache = new CacheReference<IImplCalibrationPoint>();
        private CacheReference<IImplCalibrationPoint> calibrationPointCache6 = new CacheReference<IImplCalibrationPoint>();
        private CacheReference<IImplCalibrationPoint> calibrationPointCache7 = new CacheReference<IImplCalibrationPoint>();
        private CacheReference<IImplCalibrationPoint> belowBBPLiveOilViscosityCache = new CacheReference<IImplCalibrationPoint>();
        private CacheReference<IImplCalibrationPoint> calibrationPointCache9 = new CacheReference<IImplCalibrationPoint>();
        private CacheReference<IImplCalibrationPoint> calibrationPointCache10 = new CacheReference<IImplCalibrationPoint>();
        /// <summary>
        /// Factor-data references get the same single-object CacheReference as the calibration
        /// points above, one field per referenced item.
        /// </summary>
        private CacheReference<IImplCalibrationFactorData> factorDataCache1 = new CacheReference<IImplCalibrationFactorData>();
        private CacheReference<IImplCalibrationFactorData> factorDataCache2 = new CacheReference<IImplCalibrationFactorData>();
        private CacheReference<IImplCalibrationFactorData> factorDataCache3 = new CacheReference<IImplCalibrationFactorData>();
        private CacheReference<IImplCalibrationFactorData> factorDataCache4 = new CacheReference<IImplCalibrationFactorData>();
        private CacheReference<IImplCalibrationFactorData> factorDataCache5 = new CacheReference<IImplCalibrationFactorData>();
        private CacheReference<IImplCalibrationFactorData> factorDataCache6 = new CacheReference<IImplCalibrationFactorData>();
        private CacheReference<IImplCalibrationFactorData> factorDataCache7 = new CacheReference<IImplCalibrationFactorData>();
        private CacheReference<IImplCalibrationFactorData> factorDataCache8 = new CacheReference<IImplCalibrationFactorData>();
        /// <summary>
        /// testDataCache is typed as a CollectionCache of test data rather than a CacheReference,
        /// so it is not a single-object slot like its neighbours.
        /// </summary>
        private CollectionCache<IImplCalibrationTestData> testDataCache = new CollectionCache<IImplCalibrationTestData>();
        private CacheReference<IImplCalibrationFactorData> factorDataCache9 = new CacheReference<IImplCalibrationFactorData>();
        private CacheReference<IImplCalibrationFactorData> factorDataCache10 = new CacheReference<IImplCalibrationFactorData>();
        /// <summary>
        /// Builds a new object from initValuePairs. The body is empty because all setup happens in
        /// the base constructor.
        /// </summary>
        internal SinglePointCalibrationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }
        /// <summary>
        /// This overload wraps an existing root part instead of initial values, and it also only
        /// forwards to the base constructor.
        /// </summary>
        internal SinglePointCalibrationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }
        /// <summary>
        /// Only exactly 1 maps to true. A stored 0, 2 or -1 all give false, so a stored 2 read here
        /// and written back through ConvertToInt32 becomes 0.
        /// </summary>
        public static bool ConvertToBoolean(int originalValue)
        {
            if ((originalValue == 1))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The string-to-enum converters all delegate to EnumHelper.FromString for their own enum
        /// type, so what an unrecognised or null string yields is decided there, not here.
        /// </summary>
        public static CalibrationFluidType ConvertToCalibrationFluidType(string originalValue)
        {
            return EnumHelper.FromString<CalibrationFluidType>(originalValue);
        }
        public static CalibrationMode ConvertToCalibrationMode(string originalValue)
        {
            return EnumHelper.FromString<CalibrationMode>(originalValue);
        }
        public static CalibrationType ConvertToCalibrationType(string originalValue)
        {
            return EnumHelper.FromString<CalibrationType>(originalValue);
        }
        public static DeadOilViscosityCorrelation ConvertToDeadOilViscosityCorrelation(string originalValue)
        {
            return EnumHelper.FromString<DeadOilViscosityCorrelation>(originalValue);
        }
        /// <summary>
        /// This is the inverse of ConvertToBoolean for stored integer flags. True becomes 1 and
        /// false becomes 0, so these are the only two integers it ever produces.
        /// </summary>
        public static int ConvertToInt32(bool originalValue)
        {
            if ((originalValue == true))
            {
                return 1;
            }
            return 0;
        }
        public static OilDensityAboveBubblePointCorrelation ConvertToOilDensityAboveBubblePointCorrelation(string originalValue)
        {
            return EnumHelper.FromString<OilDensityAboveBubblePointCorrelation>(originalValue);
        }
        /// <summary>
        /// The enum-to-string overloads rely on ToString, which gives the member name, or the
        /// numeric text for a value with no named member. Overload resolution picks the overload
        /// that matches the argument's enum type.
        /// </summary>
        public static string ConvertToString(CalibrationMode originalValue)
        {
            return originalValue.ToString();
        }
        public static string ConvertToString(CalibrationType originalValue)
        {
            return originalValue.ToString();
        }
        public static string ConvertToString(CalibrationFluidType originalValue)
        {
            return originalValue.ToString();
        }
        public static string ConvertToString(OilDensityAboveBubblePointCorrelation originalValue)
        {
            return originalValue.ToString();
        }
        public static string ConvertToString(DeadOilViscosityCorrelation originalValue)
        {
            return originalValue.ToString();
        }
        public static string ConvertToString(WaterFvfCorrelation originalValue)
        {
            return originalValue.ToString();
        }
        public static string ConvertToString(WaterViscosityCorrelation originalValue)
        {
            return originalValue.ToString();
        }
        public static WaterFvfCorrelation ConvertToWaterFvfCorrelation(string originalValue)
        {
            return EnumHelper.FromString<WaterFvfCorrelation>(originalValue);
        }
        public static WaterViscosityCorrelation ConvertToWaterViscosityCorrelation(string originalValue)
        {
            return EnumHelper.FromString<WaterViscosityCorrelation>(originalValue);
        }
        /// <summary>
        /// The related calibration point is stored as a key in this object's root part and served
        /// through belowBBPLiveOilViscosityCache, so reads go through the cache rather than
        /// straight to the key column.
        /// </summary>
        [CachedAttribute]
        public IImplCalibrationPoint BelowBBPLiveOilViscosity
        {
            get
            {
                // Get receives the loader as a delegate and does not call it directly here, which
                // leaves the decision to load with the cache.
                return this.belowBBPLiveOilViscosityCache.Get(this.LoadBelowBBPLiveOilViscosity);
            }
            set
            {
                // The operands are interface-typed, so != compares references: an equal but
                // distinct instance still triggers a full rewrite. A null value always passes, so
                // assigning null twice writes the null key both times. Reading the property here
                // may itself go through the loader.
                if (((value == null) 
                            || (value != this.BelowBBPLiveOilViscosity)))
                {
                    IImplCalibrationPoint oldCalibrationPoint = this.BelowBBPLiveOilViscosity;
                    // The deletion subscription is made with the new value, passing this object
                    // and this property's handler, before the cache or any column is touched.
                    SubscribeToObjectDeleted(value, this, this.OnBelowBBPLiveOilViscosityDeleted);
                    this.belowBBPLiveOilViscosityCache.Uncache();
                    // The key is written only for a non-null point that reports IsGood and already
                    // has a root part. In every other case the column is set to null, so a point
                    // whose root part does not exist yet is stored as no reference. The cast
                    // requires the point to be a CalibrationPointSeabedImpl; any other
                    // IImplCalibrationPoint makes the cast throw InvalidCastException.
                    if (((((value != null) 
                                && value.IsGood) 
                                && (((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null))))
                    {
                        // This object's root part is fetched with CreateEmpty, while the point's
                        // own root part is fetched with DoNotCreate. The integer stored is the
                        // point's TP_Id field.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateEmpty), "CalibrationPointSeabed_@TP_Id", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("TP_Id"));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateEmpty), "CalibrationPointSeabed_@TP_Id", ((object)(null)));
                    }
                    // The cache is updated only after the column has been written, so cache and
                    // column change together within one assignment.
                    this.belowBBPLiveOilViscosityCache.Update(value);
                }
            }
        }
        /// <summary>
        /// Appends the pair TableName, SinglePointCalibrationSeabed to whatever pairs the base
        /// class returns, using the base combine helper, so the base pairs come first.
        /// </summary>
        protected override object[] InitNameValuePairs
        {
            get
            {
                return base.CombineInitNameValuePairs(base.InitNameValuePairs, new object[] {
                        "TableName",
                        "SinglePointCalibrationSeabed"});
            }
        }
        /// <summary>
        /// This property uses the same pattern as BelowBBPLiveOilViscosity, but the key goes into
        /// the AbvBBP_Corr_Id column. The value written is still the point's TP_Id, whatever the
        /// column is called.
        /// </summary>
        [CachedAttribute]
        public IImplCalibrationPoint AboveBBPCompressibility
        {
            get
            {
                return aboveBBPCompressibilityCache.Get(this.LoadAboveBBPCompressibility);
            }
            set
            {
                if (((value == null) 
                            || (value != this.AboveBBPCompressibility)))
                {
                    IImplCalibrationPoint oldCalibrationPoint = this.AboveBBPCompressibility;
                    // The handler passed here is specific to this property, so a deleted
                    // compressibility point is reported through OnAboveBBPCompressibilityDeleted.
                    SubscribeToObjectDeleted(value, this, this.OnAboveBBPCompressibilityDeleted);
                    this.aboveBBPCompressibilityCache.Uncache();
                    if (((((value != null) 
                                && value.IsGood) 
                                && (((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null))))
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateEmpty), "CalibrationPointSeabed_@AbvBBP_Corr_Id", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("TP_Id"));
                    }
                    else
                    {
                        // When the point is null, not IsGood or has no root part, AbvBBP_Corr_Id
                        // is cleared to null, but the cache below is still updated with the
                        // assigned value.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateEmpty), "CalibrationPointSeabed_@AbvBBP_Corr_Id", ((object)(null)));
                    }
                    this.aboveBBPCompressibilityCache.Update(value);
                }
            }
        }
        /// <summary>
        /// Same get and set pattern, with the key kept in the AbvBBP_Dens_Id column and the object
        /// held in aboveBBPDensityCache.
        /// </summary>
        [CachedAttribute]
        public IImplCalibrationPoint AboveBBPDensity
        {
            get
            {
                return aboveBBPDensityCache.Get(this.LoadAboveBBPDensity);
            }
            set
            {
                if (((value == null) 
                            || (value != this.AboveBBPDensity)))
                {
                    IImplCalibrationPoint oldCalibrationPoint = this.AboveBBPDensity;
                    SubscribeToObjectDeleted(value, this, this.OnAboveBBPDensityDeleted);
                    this.aboveBBPDensityCache.Uncache();
                    if (((((value != null) 
                                && value.IsGood) 
                                && (((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null))))
                    {
                        // As in the other setters, the key written is the point's TP_Id, taken
                        // from the point's existing root part.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateEmpty), "CalibrationPointSeabed_@AbvBBP_Dens_Id", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("TP_Id"));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateEmpty), "CalibrationPointSeabed_@AbvBBP_Dens_Id", ((object)(null)));
                    }
                    this.aboveBBPDensityCache.Update(value);
                }
            }
        }
        /// <summary>
        /// Same pattern again, with the key kept in the AbvBBP_OFVF_Id column and deletion reported
        /// through OnAboveBBPOFVFDeleted.
        /// </summary>
        [CachedAttribute]
        public IImplCalibrationPoint AboveBBPOFVF
        {
            get
            {
                return aboveBBPOFVFCache.Get(this.LoadAboveBBPOFVF);
            }
            set
            {
                if (((value == null) 
                            || (value != this.AboveBBPOFVF)))
                {
                    IImplCalibrationPoint oldCalibrationPoint = this.AboveBBPOFVF;
                    SubscribeToObjectDeleted(value, this, this.OnAboveBBPOFVFDeleted);
                    // The cache is cleared before the column write and filled afterwards, the same
                    // order every reference setter in this class follows.
                    this.aboveBBPOFVFCache.Uncache();
                    if (((((value != null) 
                                && value.IsGood) 
                                && (((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null))))
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateEmpty), "CalibrationPointSeabed_@AbvBBP_OFVF_Id", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("TP_Id"));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateEmpty), "CalibrationPointSeabed_@AbvBBP_OFVF_Id", ((object)(null)));
                    }
                    this.aboveBBPOFVFCache.Update(value);
                }
            }
        }
        /// <summary>
        /// Unlike the point references, this enum has no cache. Each get reads the Type string from
        /// the root part and parses it, and each set writes the enum's name back.
        /// </summary>
        public CalibrationType AboveBBPType
        {
            get
            {
                // The getter asks for the root part with DoNotCreate, while the setter below asks
                // with CreateEmpty, so only writing requests a root part to be created.
                return SinglePointCalibrationSeabedImpl.ConvertToCalibrationType(this.GetString(this.GetRootPart(EntityCreateOption.DoNotCreate), "Type"));
            }
            set
            {
                this.PutString(this.GetRootPart(EntityCreateOption.CreateEmpty), "Type", SinglePointCalibrationSeabedImpl.ConvertToString(value), false, 64);
            }
        }
        /// <summary>
        /// This property follows the same reference pattern, with the key kept in the AbvBBP_OUV_Id
        /// column and the object held in aboveBBPUndersatOilViscosityCache.
        /// </summary>
        [CachedAttribute]
        public IImplCalibrationPoint AboveBBPUndersatOilViscosity
        {
            get
            {
                return aboveBBPUndersatOilViscosityCache.Get(this.LoadAboveBBPUndersatOilViscosity);
            }
            set
            {
                if (((value == null) 
                            || (value != this.AboveBBPUndersatOilViscosity)))
                {
                    IImplCalibrationPoint oldCalibrationPoint = this.AboveBBPUndersatOilViscosity;
                    SubscribeToObjectDeleted(value, this, this.OnAboveBBPUndersatOilViscosityDeleted);
                    this.aboveBBPUndersatOilViscosityCache.Uncache();
                    if (((((value != null) 
                                && value.IsGood) 
                                && (((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null))))
                    {
                        // The column name is specific to this property, but the value is again the
                        // referenced point's TP_Id.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateEmpty), "CalibrationPointSeabed_@AbvBBP_OUV_Id", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("TP_Id"));
                    }
                    else
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateEmpty), "CalibrationPointSeabed_@AbvBBP_OUV_Id", ((object)(null)));
                    }
                    this.aboveBBPUndersatOilViscosityCache.Update(value);
                }
            }
        }
        /// <summary>
        /// BelowBBPDensity writes to BBP_Dens_Id, without the AbvBBP prefix of AboveBBPDensity, so
        /// the two density points are kept in separate columns and caches.
        /// </summary>
        [CachedAttribute]
        public IImplCalibrationPoint BelowBBPDensity
        {
            get
            {
                return belowBBPDensityCache.Get(this.LoadBelowBBPDensity);
            }
            set
            {
                if (((value == null) 
                            || (value != this.BelowBBPDensity)))
                {
                    IImplCalibrationPoint oldCalibrationPoint = this.BelowBBPDensity;
                    SubscribeToObjectDeleted(value, this, this.OnBelowBBPDensityDeleted);
                    this.belowBBPDensityCache.Uncache();
                    if (((((value != null) 
                                && value.IsGood) 
                                && (((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null))))
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateEmpty), "CalibrationPointSeabed_@BBP_Dens_Id", ((CalibrationPointSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("TP_Id"));
                    }
                    else
                    {
                        // When there is no usable point, only BBP_Dens_Id is cleared, which leaves
                        // the other reference columns of the root part as they were.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.CreateEmpty), "CalibrationPointSeabed_@BBP_Dens_Id", ((object)(null)));
                    }
                    // The cache ends up holding whatever was assigned, including null or a point
                    // that failed the IsGood check, even when the key column was set to null.
                    this.belowBBPDensityCache.Update(value);
                }
            }
        }
    }
}
