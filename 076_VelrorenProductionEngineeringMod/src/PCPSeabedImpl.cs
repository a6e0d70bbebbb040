/*
 * Backs a domain object that implements IImplPCP and keeps its data in a root part. Each typed
 * property reads its column from that root part with the Cache option and writes it with the
 * Create option, and booleans are stored as 0 or 1 integers. The CatalogData reference is held as
 * an integer column. It is resolved lazily through a static select query keyed by model, and the
 * result sits in a per-instance cache that is cleared on uncache, on reassignment, or when the
 * referenced object reports deletion. MakeNewVersion copies raw root-part columns into a fresh
 * object, and ExecuteOnDomainObjectFields then carries the four object references across according
 * to per-key cloning rules.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Derives from EquipmentSeabedImpl and adds PCP-specific columns, the CatalogData reference
    /// and versioning logic. Deletion is gated by the accessor, and an explicit
    /// IEquatable&lt;IImplPCP&gt; implementation routes to the class's general Equals.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PCPSeabedImpl : EquipmentSeabedImpl, IImplPCP, IEquatable<IImplPCP>
    {
        /// <summary>
        /// Model that cachedQuery0 was built against. BuildCatalogDataQuery compares it by
        /// reference, so passing a different model instance rebuilds the query. The field is
        /// static, so every instance shares one query per model.
        /// </summary>
        private static IModel cachedModel0;
        /// <summary>
        /// Catalog lookup query shared by all instances. It is built on the first call to
        /// BuildCatalogDataQuery and reused while the same model is passed.
        /// </summary>
        private static ISelectQuery cachedQuery0;
        /// <summary>
        /// Per-instance holder for the resolved CatalogData object. The getter gives it
        /// LoadCatalogData as its loader, and the setter, UncacheReferences and OnUncache clear it.
        /// </summary>
        private CacheReference<IImplPCPCatalogData> cachedat0;
        
        /// <summary>
        /// Static map from part name to attribute-to-property pairs, built once on the first call
        /// to GetPartToAttributePropertyPairsMap and then returned to every instance. It holds a
        /// single part keyed by string.Empty for the root part.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
        
        /// <summary>
        ///  Initializes new instance of <see cref="PCPSeabedImpl"/> class.
        /// </summary>
        /// <param name="cacheApiInstance">
        ///  The dlo services instance.
        /// </param>
        /// <param name="accessor">
        ///  The impl accessor.
        /// </param>
        /// <param name="dataSource">
        ///  The data source.
        /// </param>
        /// <param name="initValuePairs">
        ///  The init values per attribute.
        /// </param>
        internal PCPSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {            
            // The cache holder must exist before any CatalogData access, because the getter and
            // setter dereference it without a null check. For that reason both constructors create
            // it.
            cachedat0 = new CacheReference<IImplPCPCatalogData>();
        }
        
        /// <summary>
        ///  Initializes new instance of <see cref="PCPSeabedImpl"/> class.
        /// </summary>
        /// <param name="cacheApiInstance">
        ///  The dlo services instance.
        /// </param>
        /// <param name="accessor">
        ///  The impl accessor.
        /// </param>
        /// <param name="dataSource">
        ///  The data source.
        /// </param>
        /// <param name="rootPart">
        ///  The root part.
        /// </param>
        internal PCPSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {            
            // Same setup as the init-values constructor; only the base call differs, here taking
            // an existing root part instead of initial values.
            cachedat0 = new CacheReference<IImplPCPCatalogData>();
        }

        #region Attributes

        #region InterfaceMethods

        /// <summary>
        /// Provides the BaseSpeed value.
        /// </summary>
        [UnitMeasurement("Motor_Speed")]
        public Double BaseSpeed
        {
            // Reads use EntityCreateOption.Cache, which can yield no root part, as the null checks
            // in LoadCatalogData and MakeNewVersion show. Reading therefore does not force a root
            // part into existence.
            get
            {
                // The same key expression appears in the setter, in the attribute map and in
                // MakeNewVersion, so renaming or changing the column means updating all four
                // places together.
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϘΏϘϟϿϘϏϘ", 18379));
            }

            set
            {
                // Writes use EntityCreateOption.Create, so setting any property first makes sure a
                // root part exists to hold the value.
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϘΏϘϟϿϘϏϘ", 18379), value, false);
                
            }
        }

        /// <summary>
        /// Provides the CasingID value.
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        public Double CasingID
        {
            // Shares the Inside_Diameter unit category with Diameter and RodDiameter, while each
            // of the three reads its own column key.
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϗϋϘϋϿϘϏϘ", 65113));
            }

            set
            {
                // The write mirrors the getter's key exactly; a mismatch between the two would
                // make the property read back a different column than it writes.
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϗϋϘϋϿϘϏϘ", 65113), value, false);
                
            }
        }

        /// <summary>
        /// Provides the CatalogData value.
        /// </summary>
        [Cached]
        public IImplPCPCatalogData CatalogData
        {
            get
            {
                // The cached reference receives LoadCatalogData as the callback that produces the
                // value, so the lookup query only runs when the reference has been cleared or
                // never filled.
                return cachedat0.Get(LoadCatalogData);
            }

            set
            {
                // A repeated assignment of the same non-null object is skipped entirely. Assigning
                // null is never skipped, so it always clears the cache and writes a null column.
                if (value != null && value == CatalogData)
                {
                    return;
                }
                
                // Reading through the getter here can itself trigger LoadCatalogData if the cache
                // is currently empty.
                IImplPCPCatalogData originalValue = CatalogData;
                
                // Subscribes to deletion of the new value before the column is written, so a later
                // deletion of the catalog object reaches OnCatalogDataDeleted and clears this
                // instance's cache.
                SubscribeToObjectDeleted(value, this, OnCatalogDataDeleted);
                
                // The old cached object is dropped before the column changes, so no read in
                // between can return a reference that no longer matches the stored key.
                cachedat0.Uncache();
                
                // Short-circuit order matters: the IDomainObjectImpl cast and the IsGood check
                // only run for a non-null value. The value must also be a
                // PCPCatalogDataSeabedImpl, otherwise the cast throws InvalidCastException. A
                // catalog object without a cached root part gets a null link.
                if (value != null && ((IDomainObjectImpl)value).IsGood && ((PCPCatalogDataSeabedImpl)(object)value).GetRootPart(EntityCreateOption.Cache) != null)
                {
                    // Stores the catalog object's integer key, read from its own root part. This
                    // is the same attribute key that BuildCatalogDataQuery selects and filters on,
                    // so LoadCatalogData can later find the object again from this column.
                    PutColumn(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ΪτϘϗϘΏϘϟϿϘϏϘ", 49507), ((PCPCatalogDataSeabedImpl)(object)value).GetRootPart(EntityCreateOption.Cache).GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("ΪτЌКΌЙКϿϘϏϘ", 1541)));
                }
                else
                {
                    // Reached for null, for objects that are not good, and for objects with no
                    // cached root part. In each case the stored link is cleared.
                    PutColumn(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ΪτϘϗϘΏϘϟϿϘϏϘ", 49507), null);
                }
                
                // The cache is updated with the assigned object in every branch, including the one
                // that stored a null column. A following read returns the object without querying.
                cachedat0.Update(value);
            }
        }

        /// <summary>
        /// Provides the CoefficientA value.
        /// </summary>
        public Double CoefficientA
        {
            get
            {
                // CoefficientA and CoefficientB carry no unit attribute, unlike the diameter,
                // speed and rate properties.
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ΪτЌНКϿϘϏϘ", 2257));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ΪτЌНКϿϘϏϘ", 2257), value, false);
                
            }
        }

        /// <summary>
        /// Provides the CoefficientB value.
        /// </summary>
        public Double CoefficientB
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ϤτΌЙКϿϘϏϘ", 45844));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ϤτΌЙКϿϘϏϘ", 45844), value, false);
                
            }
        }

        /// <summary>
        /// Provides the Diameter value.
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        public Double Diameter
        {
            get
            {
                // The column key differs from CasingID's and RodDiameter's, although all three
                // carry the same unit attribute.
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ϥτΪКΌΚϾΌΚΏϘϞϿϘϏϘ", 38057));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ϥτΪКΌΚϾΌΚΏϘϞϿϘϏϘ", 38057), value, false);
                
            }
        }

        /// <summary>
        /// Provides the FlowrateFactor value.
        /// </summary>
        public Double FlowrateFactor
        {
            get
            {
                // Plain double column with no unit attribute; the read and write pattern is
                // identical to CoefficientA.
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ΪτϗϋϘϋϿϘϏϘ", 30886));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ΪτϗϋϘϋϿϘϏϘ", 30886), value, false);
                
            }
        }

        /// <summary>
        /// Provides the GasSeparatorEfficiency value.
        /// </summary>
        [UnitMeasurement("Efficiency")]
        public Double GasSeparatorEfficiency
        {
            get
            {
                // Marked with the Efficiency unit category; the value is stored as-is, with no
                // range check in this class.
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ΩτЏπτϘϏϘЌЙКϿϘϏϘ", 15817));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ΩτЏπτϘϏϘЌЙКϿϘϏϘ", 15817), value, false);
                
            }
        }

        /// <summary>
        /// Provides the HasGasSeparator value.
        /// </summary>
        public Boolean HasGasSeparator
        {
            get
            {
                // Booleans are stored as integers. Any non-zero value reads as true, so a stored 2
                // reads true and is written back as 1 if the property is then set.
                int storedValue = GetInt(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϠτϘϏϘϿϘϏϘ", 1039));
                
                bool result = false;
                
                if (storedValue != 0)
                {
                    result = true;
                }
    
                return result;
            }

            set
            {
                // The setter only ever stores 0 or 1, starting from 0 and switching to 1 when the
                // value is true.
                int storedValue = 0;
                
                if (value)
                {
                    storedValue = 1;
                }
                
                PutInt(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϠτϘϏϘϿϘϏϘ", 1039), storedValue, false);
                
            }
        }

        /// <summary>
        /// Provides the HeadFactor value.
        /// </summary>
        public Double HeadFactor
        {
            get
            {
                // HeadFactor follows the same double pattern as the other factor properties: Cache
                // option on read, Create option on write.
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ϣτΪϟϘϖτϘϏϘ", 47531));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ϣτΪϟϘϖτϘϏϘ", 47531), value, false);
                
            }
        }

        /// <summary>
        /// Provides the InterfaceType value.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                // Reports IImplPCP as the interface this implementation serves, matching the
                // interface named in ToImpl<IImplPCP> and in GetImplAccessor<IImplPCP>.
                return typeof(IImplPCP);
            }
        }

        /// <summary>
        /// Provides the IsTopDrive value.
        /// </summary>
        public Boolean IsTopDrive
        {
            get
            {
                // Same integer-backed boolean scheme as HasGasSeparator: non-zero reads true.
                int storedValue = GetInt(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϕτΏϘϞϿϘϏϘ", 17697));
                
                bool result = false;
                
                if (storedValue != 0)
                {
                    result = true;
                }
    
                return result;
            }

            set
            {
                int storedValue = 0;
                
                if (value)
                {
                    storedValue = 1;
                }
                
                PutInt(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϕτΏϘϞϿϘϏϘ", 17697), storedValue, false);
                
            }
        }

        /// <summary>
        /// Provides the Manufacturer value.
        /// </summary>
        public String Manufacturer
        {
            get
            {
                // Strings go through GetString and PutString. Manufacturer and Model pass the same
                // extra argument of 255 on write.
                return GetString(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϣϣΏϘϞϿϘϏϘ", 36533));
            }

            set
            {
                PutString(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϣϣΏϘϞϿϘϏϘ", 36533), value, false, 255);
                
            }
        }

        /// <summary>
        /// Provides the Model value.
        /// </summary>
        public String Model
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ϧτϗϋϘϋϿϘϏϘ", 20464));
            }

            set
            {
                PutString(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ϧτϗϋϘϋϿϘϏϘ", 20464), value, false, 255);
                
            }
        }

        /// <summary>
        /// Provides the NominalFlowRate value.
        /// </summary>
        [UnitMeasurement("Liquid_Flowrate")]
        public Double NominalFlowRate
        {
            get
            {
                // NominalFlowRate and OperatingProductionRate share the Liquid_Flowrate unit
                // category but use separate columns.
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ϧτϙϟϘϣΌϿϘϏϘ", 10052));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ϧτϙϟϘϣΌϿϘϏϘ", 10052), value, false);
                
            }
        }

        /// <summary>
        /// Provides the OperatingProductionRate value.
        /// </summary>
        [UnitMeasurement("Liquid_Flowrate")]
        public Double OperatingProductionRate
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ϦτόόВϗₔ༧ὢὢὢὢὢϡЀЀЀΛ", 3111));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ϦτόόВϗₔ༧ὢὢὢὢὢϡЀЀЀΛ", 3111), value, false);
                
            }
        }

        /// <summary>
        /// Provides the OperatingSpeed value.
        /// </summary>
        [UnitMeasurement("Motor_Speed")]
        public Double OperatingSpeed
        {
            get
            {
                // Shares the Motor_Speed unit category with BaseSpeed.
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϛϣϠϺϔϣϟτϿϘϏϘ", 35553));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϛϣϠϺϔϣϟτϿϘϏϘ", 35553), value, false);
                
            }
        }

        /// <summary>
        /// Provides the Power value.
        /// </summary>
        [UnitMeasurement("Power")]
        public Double Power
        {
            get
            {
                // Power carries a Power unit attribute, while the related flags PowerCorrection
                // and UsePower are stored as integer booleans.
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ϤτϗϘΌΚϘϏϘ", 56282));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ϤτϗϘΌΚϘϏϘ", 56282), value, false);
                
            }
        }

        /// <summary>
        /// Provides the PowerCorrection value.
        /// </summary>
        public Boolean PowerCorrection
        {
            get
            {
                // Integer-backed boolean; a missing or zero column reads as false.
                int storedValue = GetInt(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ΥτΰϕτϘΌΚϘϏϘ", 55357));
                
                bool result = false;
                
                if (storedValue != 0)
                {
                    result = true;
                }
    
                return result;
            }

            set
            {
                int storedValue = 0;
                
                if (value)
                {
                    storedValue = 1;
                }
                
                PutInt(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ΥτΰϕτϘΌΚϘϏϘ", 55357), storedValue, false);
                
            }
        }

        /// <summary>
        /// Provides the PowerFactor value.
        /// </summary>
        public Double PowerFactor
        {
            get
            {
                // Plain double column with no unit attribute.
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ΨτϙϦτϘϏϘ", 33940));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ΨτϙϦτϘϏϘ", 33940), value, false);
                
            }
        }

        /// <summary>
        /// Provides the RecombineGas value.
        /// </summary>
        public Boolean RecombineGas
        {
            get
            {
                // Integer-backed boolean: non-zero reads true, and the setter writes 0 or 1.
                int storedValue = GetInt(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ϨτότϙϘϏϘϿϘϏϘ", 7891));
                
                bool result = false;
                
                if (storedValue != 0)
                {
                    result = true;
                }
    
                return result;
            }

            set
            {
                int storedValue = 0;
                
                if (value)
                {
                    storedValue = 1;
                }
                
                PutInt(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ϨτότϙϘϏϘϿϘϏϘ", 7891), storedValue, false);
                
            }
        }

        /// <summary>
        /// Provides the RodDiameter value.
        /// </summary>
        [UnitMeasurement("Inside_Diameter")]
        public Double RodDiameter
        {
            get
            {
                // Third property with the Inside_Diameter unit category.
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ϤτϥϓЏϘϋϿϘϏϘ", 22789));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ϤτϥϓЏϘϋϿϘϏϘ", 22789), value, false);
                
            }
        }

        /// <summary>
        /// Provides the RootModelType value.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                // Builds a new StringDataModelType on every access instead of caching one, so
                // callers should not rely on reference identity between reads.
                return new StringDataModelType(JetBrains.Annotations.dh17u8.mf5ztghr("ϤτƻƾǁǏǏǓǔΐϚϏϏϘУἮ", 22702));
            }
        }

        /// <summary>
        /// Provides the SlipFactor value.
        /// </summary>
        [UnitMeasurement("Dimensionless")]
        public Double SlipFactor
        {
            get
            {
                // Marked Dimensionless; no scaling is applied here.
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϖϘϟϿϘϏϘ", 13225));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϖϘϟϿϘϏϘ", 13225), value, false);
                
            }
        }

        /// <summary>
        /// Provides the SpeedFactor value.
        /// </summary>
        public Double SpeedFactor
        {
            get
            {
                // Double column read and written under the same key, which also appears in the
                // attribute map and in MakeNewVersion.
                return GetDouble(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ΛЀЀЀЀЀЀЀЀЀςвἰὢὢὢὢὢὠὢὢὢὢὢἨὢὢὢὡлл", 2579));
            }

            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ΛЀЀЀЀЀЀЀЀЀςвἰὢὢὢὢὢὠὢὢὢὢὢἨὢὢὢὡлл", 2579), value, false);
                
            }
        }

        /// <summary>
        /// Provides the UsePower value.
        /// </summary>
        public Boolean UsePower
        {
            get
            {
                // Integer-backed boolean with the same 0 or 1 write rule as the other flags.
                int storedValue = GetInt(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϛϡτϘϏϘϿϘϏϘ", 62466));
                
                bool result = false;
                
                if (storedValue != 0)
                {
                    result = true;
                }
    
                return result;
            }

            set
            {
                int storedValue = 0;
                
                if (value)
                {
                    storedValue = 1;
                }
                
                PutInt(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϛϡτϘϏϘϿϘϏϘ", 62466), storedValue, false);
                
            }
        }

        /// <summary>
        /// Provides the UseViscosityCorrection value.
        /// </summary>
        public Boolean UseViscosityCorrection
        {
            get
            {
                // Integer-backed boolean; the last of the six flags stored this way.
                int storedValue = GetInt(GetRootPart(EntityCreateOption.Cache), JetBrains.Annotations.dh17u8.mf5ztghr("ΫτϗτϗϘϞϣϿϘϏϘ", 22578));
                
                bool result = false;
                
                if (storedValue != 0)
                {
                    result = true;
                }
    
                return result;
            }

            set
            {
                int storedValue = 0;
                
                if (value)
                {
                    storedValue = 1;
                }
                
                PutInt(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("ΫτϗτϗϘϞϣϿϘϏϘ", 22578), storedValue, false);
                
            }
        }

        #endregion // InterfaceMethods

        #endregion // Attributes

        /// <summary>
        /// Static handler registered by the CatalogData setter and by LoadCatalogData with this
        /// instance as the target. It casts the event's target back to PCPSeabedImpl and forwards
        /// the deleted object, so the cast fails if the subscription target is of any other type.
        /// </summary>
        private static void OnCatalogDataDeleted(Object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((PCPSeabedImpl)(object)e.TargetObject).OnReferencedObjectDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Returns the cached query when one exists for this exact model instance. Otherwise it
        /// builds a select of the catalog key attribute, filtered by equality against integer
        /// parameter 0, and stores both the query and the model.
        /// </summary>
        private static ISelectQuery BuildCatalogDataQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (cachedQuery0 != null && model == cachedModel0)
            {
                return cachedQuery0;
            }

            // Both the entity and its attribute are looked up by name on the model, so the query
            // depends on that model's metadata.
            IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 11419));
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 63039));
            // The selected attribute and the filtered attribute are the same one, so the query
            // returns rows whose key equals the supplied parameter.
            IAttributeExpression selection = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ΪτЌКΌЙКϿϘϏϘ", 1541)), tableReference) });

            // The single parameter at index 0 is typed INTEGER, matching the integer key that the
            // CatalogData setter stores in the link column.
            cachedQuery0 = queryFactory.CreateSelectQuery(selection, tableReference, (IConditional)queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ΪτЌКΌЙКϿϘϏϘ", 1541)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("ϧτόόВϗₔ༦༁༁άЀϝ", 40227), 0)), (IOrderSpecification[])null);
            // The model is recorded only after the query is built. If building throws, the old
            // pair stays and the next call tries again.
            cachedModel0 = model;

            return cachedQuery0;
        }
        
        /// <summary>
        /// The accessor's check on this instance runs first and can veto on its own. Only when it
        /// passes does the base class check the objects to be deleted.
        /// </summary>
        internal override Boolean CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            if (!((PCPSeabedImplAccessor)(object)GetImplAccessor<IImplPCP>(DataSource)).CanDelete(this))
            {
                return false;
            }
            return base.CanDelete(objectsToDelete);
        }
        
        /// <summary>
        /// Receives the object reported by the deletion event and casts it to IDictionaryObjectEx,
        /// which throws for any other type.
        /// </summary>
        private void OnReferencedObjectDeleted(Object o, EventArgs e)
        {
            IDictionaryObjectEx cachedData = (IDictionaryObjectEx)o;
            
            DataObjectStates stateValue = cachedData.State;
            
            // Masks the state with the Deleted flag, so the cache is cleared when Deleted is set
            // together with other state bits too.
            if ((stateValue & DataObjectStates.Deleted) == DataObjectStates.Deleted)
            {
                // Passes true to mark that the clear was caused by a deletion; the next
                // CatalogData read reloads the object and finds whatever the column now points to.
                UncacheReferences(true);
            }
        }

        /// <summary>
        /// Determines whether or not the impl is referenced by other objects.
        /// </summary>
        /// <returns>
        /// Returns <c>true</c> if the impl can be deleted from the data collection, 
        /// otherwise <c>false</c>.
        /// </returns>
        internal override Boolean Delete()
        {
            // Check whether all the mandatory end points are getting deleted
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            
            // A fresh, empty collection is built for each call, and the same collection goes to
            // CanDelete and then to base.Delete. When CanDelete vetoes, nothing is deleted and
            // false is returned.
            if (!CanDelete(objectsToDelete))
            {
                return false;
            }
            
            return base.Delete(objectsToDelete);
        }
        
        /// <summary>
        /// The explicit interface method delegates to the class's general Equals, so both paths
        /// compare the same way.
        /// </summary>
        bool IEquatable<IImplPCP>.Equals(IImplPCP other)
        {
            return Equals(other);
        }
        
        /// <summary>
        /// Resolves CatalogData from the stored link column. Without a cached root part, or when
        /// the column holds DBNull, no query runs and null is returned.
        /// </summary>
        private IImplPCPCatalogData LoadCatalogData()
        {
            // Call back for IImplPCPCatalogData
            IImplPCPCatalogData catalogData = null;
            
            // DBNull.Value is the default, so a missing root part behaves the same as an empty
            // link column.
            object columnValue = DBNull.Value;
            
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.Cache);
            
            if (rootPart != null)
            {
                columnValue = rootPart.Get(JetBrains.Annotations.dh17u8.mf5ztghr("ΪτϘϗϘΏϘϟϿϘϏϘ", 49507));
            }
            
            if (columnValue != DBNull.Value)
            {
                ISelectQuery query = null;
                
                // Uses the data source's metamodel, so the static query is rebuilt whenever that
                // model instance changes.
                query = BuildCatalogDataQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                
                if (catalogData == null)
                {
                    // Runs the query with the raw column value as integer parameter 0; an integer
                    // of 5 in the column selects the catalog row whose key equals 5.
                    catalogData = QueryEntity<IImplPCPCatalogData>(query.TableReference as ISimpleTableReference, query, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(columnValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("ϧτόόВϗₔ༦༁༁άЀϝ", 40227))) });
                }
            }
                        
            // Done with dependencies, now return
            SubscribeToObjectDeleted(catalogData, this, OnCatalogDataDeleted);
            
            // The deletion subscription happens after the lookup, on whatever the lookup produced,
            // including when nothing was found.
            return catalogData;
        }
        
        /// <summary>
        /// Built lazily on the first call and shared across all instances afterwards. Later calls
        /// return the same dictionary, so changes made by any caller affect every instance.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                
                // The capacity of 35 equals the number of Add calls that follow. Dictionary.Add
                // throws ArgumentException on a duplicate key, so a new entry must not repeat an
                // existing key expression.
                IDictionary<string, IList<string>> rootPartMap = new Dictionary<string, IList<string>>(35);
                // Most entries map a column key to a one-element list holding that same key, for
                // the plain property columns.
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϘΏϘϟϿϘϏϘ", 18379), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϘΏϘϟϿϘϏϘ", 18379) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϗϋϘϋϿϘϏϘ", 65113), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϗϋϘϋϿϘϏϘ", 65113) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϦτόόВϗₔ༧ὢὢὢὢὢϡЀЀЀΛ", 3111), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϦτόόВϗₔ༧ὢὢὢὢὢϡЀЀЀΛ", 3111) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϛϣϠϺϔϣϟτϿϘϏϘ", 35553), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϛϣϠϺϔϣϟτϿϘϏϘ", 35553) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτΪКΌΚϾΌΚΏϘϞϿϘϏϘ", 38057), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϥτΪКΌΚϾΌΚΏϘϞϿϘϏϘ", 38057) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΩτЏπτϘϏϘЌЙКϿϘϏϘ", 15817), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΩτЏπτϘϏϘЌЙКϿϘϏϘ", 15817) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϠτϘϏϘϿϘϏϘ", 1039), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϠτϘϏϘϿϘϏϘ", 1039) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϣτΪϟϘϖτϘϏϘ", 47531), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϣτΪϟϘϖτϘϏϘ", 47531) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϣϣΏϘϞϿϘϏϘ", 36533), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϣϣΏϘϞϿϘϏϘ", 36533) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϧτϙϟϘϣΌϿϘϏϘ", 10052), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϧτϙϟϘϣΌϿϘϏϘ", 10052) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϧτϗϋϘϋϿϘϏϘ", 20464), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϧτϗϋϘϋϿϘϏϘ", 20464) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΫτϗτϗϘϞϣϿϘϏϘ", 22578), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΫτϗτϗϘϞϣϿϘϏϘ", 22578) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϤτϗϘΌΚϘϏϘ", 56282), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϤτϗϘΌΚϘϏϘ", 56282) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϛϡτϘϏϘϿϘϏϘ", 62466), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϛϡτϘϏϘϿϘϏϘ", 62466) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΛЀЀЀЀЀЀЀЀЀςвἰὢὢὢὢὢὠὢὢὢὢὢἨὢὢὢὡлл", 2579), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΛЀЀЀЀЀЀЀЀЀςвἰὢὢὢὢὢὠὢὢὢὢὢἨὢὢὢὡлл", 2579) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϖϘϟϿϘϏϘ", 13225), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϖϘϟϿϘϏϘ", 13225) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΪτϗϋϘϋϿϘϏϘ", 30886), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΪτϗϋϘϋϿϘϏϘ", 30886) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΨτϙϦτϘϏϘ", 33940), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΨτϙϦτϘϏϘ", 33940) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϕτΏϘϞϿϘϏϘ", 17697), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϕτΏϘϞϿϘϏϘ", 17697) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϤτϥϓЏϘϋϿϘϏϘ", 22789), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϤτϥϓЏϘϋϿϘϏϘ", 22789) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΥτΰϕτϘΌΚϘϏϘ", 55357), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΥτΰϕτϘΌΚϘϏϘ", 55357) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΪτЌНКϿϘϏϘ", 2257), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΪτЌНКϿϘϏϘ", 2257) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϤτΌЙКϿϘϏϘ", 45844), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϤτΌЙКϿϘϏϘ", 45844) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϨτότϙϘϏϘϿϘϏϘ", 7891), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϨτότϙϘϏϘϿϘϏϘ", 7891) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϤτЏvЍπτϘϏϘ", 52606), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϤτЏvЍπτϘϏϘ", 52606) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 23461), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("", 23461) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΪτЌКΌЙКϿϘϏϘ", 1541), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΪτЌКΌЙКϿϘϏϘ", 1541) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 50336), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938) });
                // From here on several entries pair a key with a different expression on the
                // property side. The later entries supply the names that
                // ExecuteOnDomainObjectFields passes to GetCloningRule for CatalogData,
                // WellString, Location and Network.
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϧτΜΚΊϞϥϓὢὢὢὢὢὢὢὠнϠϘ", 64642), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϨτόведежῢὢὢὢὢὠЀЀЀЀЀሀ", 25802) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϨτΏϠτϘϏϘϿϘϏϘ", 47889), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϨτϗϣϘϠπτϘϏϘ", 37841) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 19869), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("", 62186) });
                // The link column written by the CatalogData setter is paired with the
                // cloning-rule key used for CatalogData in ExecuteOnDomainObjectFields.
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΪτϘϗϘΏϘϟϿϘϏϘ", 49507), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΪτϘϗϘΏϘϟϿϘϏϘ", 14226) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 3726), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΫτόвеѰОНὢὢὢὢὢὠ", 61531) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ϨτόвеѰОНὢὢὢὢὢὠ", 42854), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ϨτόвеѰОНὢὢὢὢὢὠ", 24167) });
                rootPartMap.Add(JetBrains.Annotations.dh17u8.mf5ztghr("ΨτϏϘϾϘϏϘϟϿϘϏϘ", 35141), new string[] { JetBrains.Annotations.dh17u8.mf5ztghr("ΨτϏϘϾϘϏϘϟϿϘϏϘ", 62833) });
                // Only one part is registered, under string.Empty; SetPartByName accordingly
                // accepts no named parts.
                partToAttributePropertyPairsMap.Add(string.Empty, rootPartMap);
            }
            
            return partToAttributePropertyPairsMap;
        }
        
        /// <summary>
        ///  Called when the impl is uncached.
        /// </summary>
        protected override void OnUncache()
        {
            // The base class uncaches first, and then the CatalogData reference is dropped with
            // false, marking a plain uncache rather than a deletion.
            base.OnUncache();
            
            UncacheReferences(false);
        }

        /// <summary>
        /// Sets a part object identified by its name into the impl container.
        /// </summary>
        /// <param name="partName">
        /// The part name.
        /// </param>
        /// <param name="part">
        /// The part (IDictionary object) that need to be set.
        /// </param>
        /// <returns>
        /// True if the part is set successfully, otherwise false.
        /// </returns>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // The switch has only a default case, so every partName returns false and no part is
            // ever assigned by name.
            bool result = false;
    
            switch (partName)
            {
            default:
                result = false;
                break;
            
            }

            return result;    
        }
        
        /// <summary>
        /// Clears the cached CatalogData object; both the deletion path and the uncache path end
        /// here, and the next getter call reloads from the link column.
        /// </summary>
        internal void UncacheReferences(bool deleted)
        {
            cachedat0.Uncache();
        }

        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor,
            IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // The explicit cast throws for an object of another type, while a null implVersion
            // passes through and is returned as null below.
            PCPSeabedImpl implVersionPCP = (PCPSeabedImpl) implVersion;

            if (implVersionPCP == null)
            {
                return null;
            }

            // The cloning rule is asked of implVersion, not this, for each reference that is
            // non-null on the source. A technique other than the three handled leaves the copy's
            // reference as it was.
            ChasingTechnique chasingTechnique;
            // Reading CatalogData here can trigger LoadCatalogData on the source. The block is
            // skipped entirely when the source has no catalog object.
            if (this.CatalogData != null)
            {
                // The key matches the property-side entry paired with the catalog link column in
                // GetPartToAttributePropertyPairsMap.
                chasingTechnique = implVersion.GetCloningRule(JetBrains.Annotations.dh17u8.mf5ztghr("ΪτϘϗϘΏϘϟϿϘϏϘ", 14226), cloningContext);
                if (chasingTechnique == ChasingTechnique.VisitAndTransfer)
                {
                    PCPCatalogDataSeabedImpl implCatalogData = (PCPCatalogDataSeabedImpl) this.CatalogData;
                    // The visited result is assigned through the copy's CatalogData setter, which
                    // subscribes to its deletion and writes its key into the copy's link column.
                    implVersionPCP.CatalogData = (IImplPCPCatalogData) visitor.Execute(implCatalogData, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.Delayed)
                {
                    PCPCatalogDataSeabedImpl implCatalogData = (PCPCatalogDataSeabedImpl) this.CatalogData;
                     // Delayed resolution defers the assignment to a callback. The copy's
                     // CatalogData stays unchanged until the visitor resolves the object and calls
                     // back, and the callback casts to PCPCatalogDataSeabedImpl.
                     visitor.Resolve(implCatalogData, destinationDataSource, obj => implVersionPCP.CatalogData = (PCPCatalogDataSeabedImpl) obj);
                }

                if (chasingTechnique == ChasingTechnique.Detach)
                {
                     // Detach clears the reference on the copy only; the setter writes a null link
                     // column there.
                     implVersionPCP.CatalogData = null;
                }
            }
            // WellString, Location and Network are inherited members. Each follows the same
            // three-way pattern as CatalogData, using its own cloning-rule key from the attribute
            // map.
            if (this.WellString != null)
            {
                chasingTechnique = implVersion.GetCloningRule(JetBrains.Annotations.dh17u8.mf5ztghr("ΫτόвеѰОНὢὢὢὢὢὠ", 61531), cloningContext);
                if (chasingTechnique == ChasingTechnique.VisitAndTransfer)
                {
                    WellStringSeabedImpl implWellString = (WellStringSeabedImpl) this.WellString;
                    implVersionPCP.WellString = (IImplWellString) visitor.Execute(implWellString, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.Delayed)
                {
                    WellStringSeabedImpl implWellString = (WellStringSeabedImpl) this.WellString;
                     // The deferred assignment casts the resolved object to WellStringSeabedImpl.
                     visitor.Resolve(implWellString, destinationDataSource, obj => implVersionPCP.WellString = (WellStringSeabedImpl) obj);
                }

                if (chasingTechnique == ChasingTechnique.Detach)
                {
                     implVersionPCP.WellString = null;
                }
            }
            if (this.Location != null)
            {
                // The key matches the property-side entry paired in the attribute map for the
                // Location reference.
                chasingTechnique = implVersion.GetCloningRule(JetBrains.Annotations.dh17u8.mf5ztghr("ϨτόвеѰОНὢὢὢὢὢὠ", 24167), cloningContext);
                if (chasingTechnique == ChasingTechnique.VisitAndTransfer)
                {
                    EquipmentLocationSeabedImpl implLocation = (EquipmentLocationSeabedImpl) this.Location;
                    implVersionPCP.Location = (IImplEquipmentLocation) visitor.Execute(implLocation, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.Delayed)
                {
                    EquipmentLocationSeabedImpl implLocation = (EquipmentLocationSeabedImpl) this.Location;
                     visitor.Resolve(implLocation, destinationDataSource, obj => implVersionPCP.Location = (EquipmentLocationSeabedImpl) obj);
                }

                if (chasingTechnique == ChasingTechnique.Detach)
                {
                     implVersionPCP.Location = null;
                }
            }
            if (this.Network != null)
            {
                // The key matches the last property-side entry in the attribute map.
                chasingTechnique = implVersion.GetCloningRule(JetBrains.Annotations.dh17u8.mf5ztghr("ΨτϏϘϾϘϏϘϟϿϘϏϘ", 62833), cloningContext);
                if (chasingTechnique == ChasingTechnique.VisitAndTransfer)
                {
                    NetworkSeabedImpl implNetwork = (NetworkSeabedImpl) this.Network;
                    implVersionPCP.Network = (IImplNetwork) visitor.Execute(implNetwork, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.Delayed)
                {
                    NetworkSeabedImpl implNetwork = (NetworkSeabedImpl) this.Network;
                     visitor.Resolve(implNetwork, destinationDataSource, obj => implVersionPCP.Network = (NetworkSeabedImpl) obj);
                }

                if (chasingTechnique == ChasingTechnique.Detach)
                {
                     implVersionPCP.Network = null;
                }
            }

            // Returns the same instance that was passed in, now carrying the references chosen by
            // the cloning rules.
            return implVersionPCP;
        }

        /// <summary>
        /// Creates a new object through the facade accessor, converts it to its PCPSeabedImpl, and
        /// copies the source's raw root-part values into it. If the source has no cached root part,
        /// the clone keeps only the values given at creation and no version info is set.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            PCPSeabedImpl clonedImpl = null;

            // Creation uses an empty initial-values array and true for the final argument, and
            // goes to destinationDataSource instead of this object's own data source.
            IDomainObject newDoj =
                    ((PCPAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this))
                        .Create(destinationDataSource, new object[0], true);

            clonedImpl = (PCPSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplPCP>(newDoj);

            // set all the attributes copied from this

            if (GetRootPart(EntityCreateOption.Cache) != null)
            {
                // Using Create guarantees the clone has a root part to receive the copied values.
                IDictionaryObjectEx targetRootPart = clonedImpl.GetRootPart(EntityCreateOption.Create);
                // The version info is written first, under its own key, before the copied columns.
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϨτότϗϢϿϘϏϘ", 12496), versionInfo);
                // Values are copied with raw Get and Set, not through the typed properties, so
                // stored integers are not re-normalized to 0 or 1. A stored 2 stays 2 in the
                // clone.
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϘΏϘϟϿϘϏϘ", 18379), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϘΏϘϟϿϘϏϘ", 18379)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϗϋϘϋϿϘϏϘ", 65113), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϗϋϘϋϿϘϏϘ", 65113)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ΪτЌНКϿϘϏϘ", 2257), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ΪτЌНКϿϘϏϘ", 2257)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϤτΌЙКϿϘϏϘ", 45844), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϤτΌЙКϿϘϏϘ", 45844)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτΪКΌΚϾΌΚΏϘϞϿϘϏϘ", 38057), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτΪКΌΚϾΌΚΏϘϞϿϘϏϘ", 38057)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ΪτϗϋϘϋϿϘϏϘ", 30886), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ΪτϗϋϘϋϿϘϏϘ", 30886)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ΩτЏπτϘϏϘЌЙКϿϘϏϘ", 15817), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ΩτЏπτϘϏϘЌЙКϿϘϏϘ", 15817)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϠτϘϏϘϿϘϏϘ", 1039), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϠτϘϏϘϿϘϏϘ", 1039)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϣτΪϟϘϖτϘϏϘ", 47531), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϣτΪϟϘϖτϘϏϘ", 47531)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϕτΏϘϞϿϘϏϘ", 17697), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϕτΏϘϞϿϘϏϘ", 17697)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϣϣΏϘϞϿϘϏϘ", 36533), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϣϣΏϘϞϿϘϏϘ", 36533)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϧτϗϋϘϋϿϘϏϘ", 20464), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϧτϗϋϘϋϿϘϏϘ", 20464)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϧτϙϟϘϣΌϿϘϏϘ", 10052), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϧτϙϟϘϣΌϿϘϏϘ", 10052)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϦτόόВϗₔ༧ὢὢὢὢὢϡЀЀЀΛ", 3111), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϦτόόВϗₔ༧ὢὢὢὢὢϡЀЀЀΛ", 3111)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϛϣϠϺϔϣϟτϿϘϏϘ", 35553), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϥτϛϣϠϺϔϣϟτϿϘϏϘ", 35553)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϤτϗϘΌΚϘϏϘ", 56282), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϤτϗϘΌΚϘϏϘ", 56282)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ΥτΰϕτϘΌΚϘϏϘ", 55357), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ΥτΰϕτϘΌΚϘϏϘ", 55357)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ΨτϙϦτϘϏϘ", 33940), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ΨτϙϦτϘϏϘ", 33940)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϨτότϙϘϏϘϿϘϏϘ", 7891), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϨτότϙϘϏϘϿϘϏϘ", 7891)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϤτϥϓЏϘϋϿϘϏϘ", 22789), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϤτϥϓЏϘϋϿϘϏϘ", 22789)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϖϘϟϿϘϏϘ", 13225), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϖϘϟϿϘϏϘ", 13225)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ΛЀЀЀЀЀЀЀЀЀςвἰὢὢὢὢὢὠὢὢὢὢὢἨὢὢὢὡлл", 2579), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ΛЀЀЀЀЀЀЀЀЀςвἰὢὢὢὢὢὠὢὢὢὢὢἨὢὢὢὡлл", 2579)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϛϡτϘϏϘϿϘϏϘ", 62466), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ΰτϛϡτϘϏϘϿϘϏϘ", 62466)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ΫτϗτϗϘϞϣϿϘϏϘ", 22578), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ΫτϗτϗϘϞϣϿϘϏϘ", 22578)));
                // Further keys beyond the typed properties are also copied. GetRootPart is called
                // again for every column read, each time with the Cache option.
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 23461), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 23461)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϤτЏvЍπτϘϏϘ", 52606), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϤτЏvЍπτϘϏϘ", 52606)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 27119), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 27119)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 45048), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 45048)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("ϧτΜΚΊϞϥϓὢὢὢὢὢὢὢὠнϠϘ", 64642), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("ϧτΜΚΊϞϥϓὢὢὢὢὢὢὢὠнϠϘ", 64642)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 50336), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 50336)));
                targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 35631), GetRootPart(EntityCreateOption.Cache).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 35631)));
            }

            // The clone is returned with its columns filled in. Its object references are set
            // separately by ExecuteOnDomainObjectFields.
            return clonedImpl;
        }
    }
}
