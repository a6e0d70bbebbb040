/*
 * Exposes one perforation-gun record whose values live in a dictionary-style root part. Scalar
 * properties read that part after a Load request and write it after a Create request; enums are
 * stored as their member-name strings and the one boolean is stored as an integer. The Operation
 * reference is stored as the integer column idOperation. Its getter resolves that key lazily
 * through a select query built once per model and held in static fields, and keeps the result in
 * cachedOperation until a setter, a deletion notification or OnUncache clears it. Deletion asks
 * the accessor and then the base class, and versioning copies a fixed attribute list into a fresh
 * object.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

    /// <summary>
    /// This type is an implementation of the interface(s): <list type="bullet"><item><see cref="IImplPerforationGun">IImplPerforationGun</see></item></list>.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class PerforationGunSeabedImpl : NamedItemSeabedImpl, IImplPerforationGun
    {
        /// <summary>
        /// The model that operationQuery was built for; GetOperationQuery compares it by reference
        /// and rebuilds the query when a different model is passed. Being static, it is shared by
        /// every instance.
        /// </summary>
        private static IModel operationQueryModel;

        /// <summary>
        /// Map from part name to attribute name to property names, built on the first call to
        /// GetPartToAttributePropertyPairsMap and then shared by all instances.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> PartToAttributePropertyPairsMap;

        /// <summary>
        /// Select query that loads one PerforationAnalysisOperation row by id; reused while the
        /// model stays the same as operationQueryModel.
        /// </summary>
        private static ISelectQuery operationQuery;
    
        /// <summary>
        /// Creates the object from initial value pairs, all handled by the base constructor.
        /// </summary>
        internal PerforationGunSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, params object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }
    
        /// <summary>
        /// Wraps an existing root part instead of initial value pairs; the base constructor does
        /// the work.
        /// </summary>
        internal PerforationGunSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }
        #region Own properties
    
                /// <summary>
                /// Data for the StarFISH attribute 'API19BToRP43'.
                /// </summary>
                [UnitMeasurement("Percent")]
                public double API19BToRP43
                {
                    // Getters ask for the root part with the Load option and setters with the
                    // Create option, so a write can bring the part into being while a read only
                    // looks for it.
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "API19BToRP43"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "API19BToRP43", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'APITestEdition'.
                /// </summary>
                public APITestEdition APITestEdition
                {
                    // The attribute is held as a string and parsed into the enum on every read;
                    // nothing is cached between reads.
                    get { return ConvertToAPITestEdition(GetString(GetRootPart(EntityCreateOption.Load), "APITestEdition")); }
                    // The trailing argument is 64 for every enum-backed string attribute and 255
                    // for the free-text ones such as the names below.
                    set { PutString(GetRootPart(EntityCreateOption.Create), "APITestEdition", ConvertToString(value), false, 64); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'CarrierLongName'.
                /// </summary>
                public string CarrierLongName
                {
                    get { return GetString(GetRootPart(EntityCreateOption.Load), "CarrierLongName"); }
                    // Same pattern as CarrierName: a plain string written with the 255 figure and
                    // read back unconverted.
                    set { PutString(GetRootPart(EntityCreateOption.Create), "CarrierLongName", value, false, 255); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'CarrierName'.
                /// </summary>
                public string CarrierName
                {
                    get { return GetString(GetRootPart(EntityCreateOption.Load), "CarrierName"); }
                    set { PutString(GetRootPart(EntityCreateOption.Create), "CarrierName", value, false, 255); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'ChargeDiameter'.
                /// </summary>
                [UnitMeasurement("Inside_Diameter")]
                public double ChargeDiameter
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "ChargeDiameter"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "ChargeDiameter", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'ChargeExplosiveCode'.
                /// </summary>
                public int ChargeExplosiveCode
                {
                    // Integer attributes use GetInt and PutInt with the same Load and Create split
                    // as the double attributes.
                    get { return GetInt(GetRootPart(EntityCreateOption.Load), "ChargeExplosiveCode"); }
                    set { PutInt(GetRootPart(EntityCreateOption.Create), "ChargeExplosiveCode", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'ChargeExplosiveMass'.
                /// </summary>
                [UnitMeasurement("Mass")]
                public double ChargeExplosiveMass
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "ChargeExplosiveMass"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "ChargeExplosiveMass", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'ChargeLiner'.
                /// </summary>
                public string ChargeLiner
                {
                    get { return GetString(GetRootPart(EntityCreateOption.Load), "ChargeLiner"); }
                    set { PutString(GetRootPart(EntityCreateOption.Create), "ChargeLiner", value, false, 255); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'ChargeLongName'.
                /// </summary>
                public string ChargeLongName
                {
                    get { return GetString(GetRootPart(EntityCreateOption.Load), "ChargeLongName"); }
                    set { PutString(GetRootPart(EntityCreateOption.Create), "ChargeLongName", value, false, 255); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'ChargeName'.
                /// </summary>
                public string ChargeName
                {
                    get { return GetString(GetRootPart(EntityCreateOption.Load), "ChargeName"); }
                    set { PutString(GetRootPart(EntityCreateOption.Create), "ChargeName", value, false, 255); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'ChargeNo'.
                /// </summary>
                public int ChargeNo
                {
                    get { return GetInt(GetRootPart(EntityCreateOption.Load), "ChargeNo"); }
                    set { PutInt(GetRootPart(EntityCreateOption.Create), "ChargeNo", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'Diameter'.
                /// </summary>
                [UnitMeasurement("Inside_Diameter")]
                public double Diameter
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "Diameter"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "Diameter", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'EntranceHoleDiameterZeroStandoff'.
                /// </summary>
                [UnitMeasurement("Perforation_Diameter")]
                public double EntranceHoleDiameterZeroStandoff
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "EntranceHoleDiameterZeroStandoff"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "EntranceHoleDiameterZeroStandoff", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'HardwareType'.
                /// </summary>
                public GunHardwareType HardwareType
                {
                    // Round trip through ConvertToString and ConvertToGunHardwareType, e.g. a
                    // stored member name is parsed back into the matching GunHardwareType value.
                    get { return ConvertToGunHardwareType(GetString(GetRootPart(EntityCreateOption.Load), "HardwareType")); }
                    set { PutString(GetRootPart(EntityCreateOption.Create), "HardwareType", ConvertToString(value), false, 64); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'LongName'.
                /// </summary>
                public string LongName
                {
                    get { return GetString(GetRootPart(EntityCreateOption.Load), "LongName"); }
                    set { PutString(GetRootPart(EntityCreateOption.Create), "LongName", value, false, 255); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'ModifiedAPIEntranceHoleDiameter'.
                /// </summary>
                [UnitMeasurement("Perforation_Diameter")]
                public double ModifiedAPIEntranceHoleDiameter
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "ModifiedAPIEntranceHoleDiameter"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "ModifiedAPIEntranceHoleDiameter", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'ModifiedAPIPenetration'.
                /// </summary>
                [UnitMeasurement("Penetration_Depth")]
                public double ModifiedAPIPenetration
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "ModifiedAPIPenetration"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "ModifiedAPIPenetration", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'NominalShotDensity'.
                /// </summary>
                [UnitMeasurement("Perforation_Shot_Density")]
                public double NominalShotDensity
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "NominalShotDensity"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "NominalShotDensity", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'OffsetAngle'.
                /// </summary>
                [UnitMeasurement("Plane_Angle")]
                public double OffsetAngle
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "OffsetAngle"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "OffsetAngle", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'OpenPerforations'.
                /// </summary>
                [UnitMeasurement("Percent")]
                public double OpenPerforations
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "OpenPerforations"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "OpenPerforations", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'PenetrationModelOptions'.
                /// </summary>
                public PenetrationModelOptions PenetrationModelOptions
                {
                    get { return ConvertToPenetrationModelOptions(GetString(GetRootPart(EntityCreateOption.Load), "PenetrationModelOptions")); }
                    set { PutString(GetRootPart(EntityCreateOption.Create), "PenetrationModelOptions", ConvertToString(value), false, 64); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'PenetrationModelType'.
                /// </summary>
                public PenetrationModelType PenetrationModelType
                {
                    get { return ConvertToPenetrationModelType(GetString(GetRootPart(EntityCreateOption.Load), "PenetrationModelType")); }
                    set { PutString(GetRootPart(EntityCreateOption.Create), "PenetrationModelType", ConvertToString(value), false, 64); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'PhaseAngleType'.
                /// </summary>
                public GunPhaseAngleType PhaseAngleType
                {
                    get { return ConvertToGunPhaseAngleType(GetString(GetRootPart(EntityCreateOption.Load), "PhaseAngleType")); }
                    set { PutString(GetRootPart(EntityCreateOption.Create), "PhaseAngleType", ConvertToString(value), false, 64); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'PositionType'.
                /// </summary>
                public GunPositionType PositionType
                {
                    get { return ConvertToGunPositionType(GetString(GetRootPart(EntityCreateOption.Load), "PositionType")); }
                    set { PutString(GetRootPart(EntityCreateOption.Create), "PositionType", ConvertToString(value), false, 64); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'ReferenceAlpha'.
                /// </summary>
                [UnitMeasurement("Dimensionless")]
                public double ReferenceAlpha
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "ReferenceAlpha"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "ReferenceAlpha", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'ReferenceDOP'.
                /// </summary>
                [UnitMeasurement("Penetration_Depth")]
                public double ReferenceDOP
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "ReferenceDOP"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "ReferenceDOP", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'ScallopDepth'.
                /// </summary>
                [UnitMeasurement("Inside_Diameter")]
                public double ScallopDepth
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "ScallopDepth"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "ScallopDepth", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'SectionICasingThickness'.
                /// </summary>
                [UnitMeasurement("Tube_Wall_Thickness")]
                public double SectionICasingThickness
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "SectionICasingThickness"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "SectionICasingThickness", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'SectionIEntranceHoleDiameter'.
                /// </summary>
                [UnitMeasurement("Perforation_Diameter")]
                public double SectionIEntranceHoleDiameter
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "SectionIEntranceHoleDiameter"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "SectionIEntranceHoleDiameter", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'SectionIStandOff'.
                /// </summary>
                [UnitMeasurement("Inside_Diameter")]
                public double SectionIStandOff
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "SectionIStandOff"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "SectionIStandOff", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'SectionITotalPenetration'.
                /// </summary>
                [UnitMeasurement("Penetration_Depth")]
                public double SectionITotalPenetration
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "SectionITotalPenetration"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "SectionITotalPenetration", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'ShotDensity'.
                /// </summary>
                [UnitMeasurement("Perforation_Shot_Density")]
                public double ShotDensity
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "ShotDensity"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "ShotDensity", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'StandOff'.
                /// </summary>
                [UnitMeasurement("Inside_Diameter")]
                public double StandOff
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "StandOff"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "StandOff", value, false); }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'UseAPI19BToRP43'.
                /// </summary>
                public bool UseAPI19BToRP43
                {
                    // The flag is stored as an integer attribute rather than a boolean; the getter
                    // and setter translate between the two forms.
                    get 
                    { 
                        // Reads the raw integer from the loaded root part.
                        int val = GetInt(GetRootPart(EntityCreateOption.Load), "UseAPI19BToRP43");
                        bool result = false;
                        // Any non-zero value counts as true, so a stored 2 or -1 reads as true
                        // just like 1.
                        if (val != 0) result = true;
                        return result; 
                    }
                    set 
                    {
                        // The setter writes only 1 for true and 0 for false, so values written
                        // here always round-trip exactly.
                        int val = 0;
                        if(value) val = 1;
                        PutInt(GetRootPart(EntityCreateOption.Create), "UseAPI19BToRP43", val, false); 
                    }
                }
                
                /// <summary>
                /// Data for the StarFISH attribute 'WebThickness'.
                /// </summary>
                [UnitMeasurement("Inside_Diameter")]
                public double WebThickness
                {
                    get { return GetDouble(GetRootPart(EntityCreateOption.Load), "WebThickness"); }
                    set { PutDouble(GetRootPart(EntityCreateOption.Create), "WebThickness", value, false); }
                }

        /// <summary>
        /// Holds the resolved Operation object. The getter passes a factory lambda to Get, the
        /// setter stores its value with Update, and Uncache, OnUncache and UncacheReferences drop
        /// it so the next read runs the lambda again.
        /// </summary>
        private readonly CacheReference<IImplPerforationAnalysisOperation> cachedOperation = new CacheReference<IImplPerforationAnalysisOperation>();
    /// <summary>
                /// Data for the StarFISH attribute 'Operation'.
                /// </summary>
                [CachedAttribute]
                public IImplPerforationAnalysisOperation Operation
                {
                    // The lambda turns the idOperation column into an object by running the shared
                    // select query with that id.
                    get { return cachedOperation.Get(
                                     () =>
                             {
                      IImplPerforationAnalysisOperation result = null;
                      // DBNull.Value marks that no key was found; it stays this way when the root
                      // part cannot be loaded, and then no query runs and the result is null.
                      object idOperation = System.DBNull.Value;

                      var part = this.GetRootPart(EntityCreateOption.Load);
                      if (part != null)
                      {
                           // idOperation is the foreign-key column that the setter writes.
                           idOperation = part.Get("idOperation");
                      }

                      // The query runs only when the column holds something other than the
                      // DBNull.Value singleton.
                      if (idOperation != System.DBNull.Value)
                      {
                                     var query = (ISelectQuery)null;
                                     // Gets the query from the static cache, or builds it when the
                                     // data source's model differs from the one it was built for.
                                     query = GetOperationQuery(base.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                                    if (result == null)
                                    {
                                        // Binds the key as an INTEGER value whose name matches the
                                        // parameter operand declared in GetOperationQuery, then
                                        // loads the matching entity through the query's table
                                        // reference.
                                        result = QueryEntity<IImplPerforationAnalysisOperation>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(idOperation, QueryDataTypes.INTEGER, "PerforationAnalysisOperation.IMN")));
                                    }
                      }
                      // Subscribes this gun to deletion of the resolved operation, so that
                      // OnOperationDeletedDispatched can clear the cached reference later. The
                      // subscription is made with whatever result was found, including null.
                      base.SubscribeToObjectDeleted(result, this, OnOperationDeletedDispatched);
                      return result;
                      });
                }                                    
                // The setter updates the idOperation column, clears and then refreshes the cache,
                // and notifies both the old and the new operation that their gun collections
                // changed.
                set 
                {
                    // Runs when the value is null or is a different instance from the current one.
                    // Reading Operation here may itself trigger the lazy query. Assigning the same
                    // non-null instance again does nothing.
                    if (value == null || (object)value != (object)Operation)
                    {
                        // Captures the previous operation before the cache is cleared, because the
                        // old side still has to be told that its guns changed.
                        var oldValue = (IImplPerforationAnalysisOperation)(Operation);
                        // Subscribes to deletion of the new value with the same handler the getter
                        // uses.
                        SubscribeToObjectDeleted(value, this, OnOperationDeletedDispatched);
                        cachedOperation.Uncache();
                        // Writes the new operation's id only when the value is not null, reports
                        // IsGood and has a loadable root part. For example, a value whose IsGood
                        // is false clears the link instead of storing a key.
                        if ((null != value) && (value.IsGood) && (((PerforationAnalysisOperationSeabedImpl)value).GetRootPart(EntityCreateOption.Load) != null))
                        {
                            // The cast means any IImplPerforationAnalysisOperation that is not a
                            // PerforationAnalysisOperationSeabedImpl throws InvalidCastException
                            // here.
                            PutColumn(GetRootPart(EntityCreateOption.Create), "idOperation", (((PerforationAnalysisOperationSeabedImpl)value).GetRootPart(EntityCreateOption.Load).GetInt("id")));
                        }
                        else 
                        {
                            // A null column value removes the link, so the next uncached read
                            // finds no key and returns null.
                            PutColumn(GetRootPart(EntityCreateOption.Create), "idOperation", null);
                        }
                        // The old and new operation both drop their cached gun lists and raise a
                        // collection-changed event named by PerforationGunConstants.Instance.NAME,
                        // so views of either side see the gun move.
                        if (oldValue != null)
                        {
                           ((PerforationAnalysisOperationSeabedImpl)oldValue).UncacheGuns(false);
                           ((PerforationAnalysisOperationSeabedImpl)oldValue).RaiseCollectionChanged(PerforationGunConstants.Instance.NAME);
                        }      
                        if(value!=null)
                        {
                           ((PerforationAnalysisOperationSeabedImpl)value).UncacheGuns(false);
                           ((PerforationAnalysisOperationSeabedImpl)value).RaiseCollectionChanged(PerforationGunConstants.Instance.NAME);
                        }
                        // Puts the new value straight into the cache, so the next read returns it
                        // without a query, including a null value.
                        cachedOperation.Update(value);
                    }
                }
                }

    #region Factory methods to convert from/to the enums
    
    /// <summary>
    /// Each enum converter delegates to EnumHelper.FromString. What happens with an unrecognised or
    /// null string depends on that helper.
    /// </summary>
    public static APITestEdition ConvertToAPITestEdition(string originalValue)
    {
        return EnumHelper.FromString<APITestEdition>(originalValue);
    }
    
    /// <summary>
    /// The same delegation as ConvertToAPITestEdition, used by the HardwareType getter.
    /// </summary>
    public static GunHardwareType ConvertToGunHardwareType(string originalValue)
    {
        return EnumHelper.FromString<GunHardwareType>(originalValue);
    }
    
    /// <summary>
    /// Used by the PhaseAngleType getter.
    /// </summary>
    public static GunPhaseAngleType ConvertToGunPhaseAngleType(string originalValue)
    {
        return EnumHelper.FromString<GunPhaseAngleType>(originalValue);
    }
    
    /// <summary>
    /// Used by the PositionType getter.
    /// </summary>
    public static GunPositionType ConvertToGunPositionType(string originalValue)
    {
        return EnumHelper.FromString<GunPositionType>(originalValue);
    }
    
    /// <summary>
    /// Used by the PenetrationModelOptions getter.
    /// </summary>
    public static PenetrationModelOptions ConvertToPenetrationModelOptions(string originalValue)
    {
        return EnumHelper.FromString<PenetrationModelOptions>(originalValue);
    }
    
    /// <summary>
    /// Used by the PenetrationModelType getter.
    /// </summary>
    public static PenetrationModelType ConvertToPenetrationModelType(string originalValue)
    {
        return EnumHelper.FromString<PenetrationModelType>(originalValue);
    }
    
    /// <summary>
    /// Enum.ToString gives the member name for a defined value, or the number as text for an
    /// undefined one. The enum setters store that string.
    /// </summary>
    public static string ConvertToString(GunPositionType originalValue)
    {
        return originalValue.ToString();
    }               
    
    /// <summary>
    /// Used by the PhaseAngleType setter.
    /// </summary>
    public static string ConvertToString(GunPhaseAngleType originalValue)
    {
        return originalValue.ToString();
    }               
    
    /// <summary>
    /// Used by the HardwareType setter.
    /// </summary>
    public static string ConvertToString(GunHardwareType originalValue)
    {
        return originalValue.ToString();
    }               
    
    /// <summary>
    /// Used by the PenetrationModelOptions setter.
    /// </summary>
    public static string ConvertToString(PenetrationModelOptions originalValue)
    {
        return originalValue.ToString();
    }               
    
    /// <summary>
    /// Used by the PenetrationModelType setter.
    /// </summary>
    public static string ConvertToString(PenetrationModelType originalValue)
    {
        return originalValue.ToString();
    }               
    
    /// <summary>
    /// Used by the APITestEdition setter.
    /// </summary>
    public static string ConvertToString(APITestEdition originalValue)
    {
        return originalValue.ToString();
    }
    
    #endregion
        #endregion

        /// <summary>
        /// The handler is static and gets its gun from e.TargetObject, the object passed as
        /// subscriber. It passes the deleted object on as the sender that OnReferencedObjectDeleted
        /// inspects.
        /// </summary>
        private static void OnOperationDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((PerforationGunSeabedImpl)e.TargetObject).OnReferencedObjectDeleted(e.DeletedObject, null);
        }


        /// <summary>
        /// Builds a select over the PerforationAnalysisOperation entity with eight listed attribute
        /// columns and the filter id = parameter 0. The result is kept in static fields, so every
        /// gun sharing a model reuses one query object.
        /// </summary>
        private static ISelectQuery GetOperationQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            // A cache hit needs both a built query and the same model instance, tested by
            // reference.
            if ((operationQuery != null) && (model == operationQueryModel))
            {
                return operationQuery;
            }
            IEntityDefinition entity = model.GetEntity("PerforationAnalysisOperation");
            // "this0" is the table alias that both the column operands and the predicate use.
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "this0");
            // Each selected column is an attribute operand bound to the same table reference, with
            // id listed last.
            var columnExpression = queryFactory.CreateAttributeExpression(
                false,
                false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("LocationToPerforate"), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("MaximumInterval"), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("PerforationMethod"), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("PreferredInterval"), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("TargetRate"), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("UCM"), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("Unlicensed"), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute("id"), tableReference));

            // The predicate compares id with parameter 0 of type INTEGER. Its name,
            // "PerforationAnalysisOperation.IMN", is the one the Operation getter uses when it
            // supplies the value.
            operationQuery = queryFactory.CreateSelectQuery(columnExpression, tableReference,
             queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("id"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "PerforationAnalysisOperation.IMN", 0)),
             null);

            // The model is recorded only after the query is assigned, so the cache check at the
            // top pairs this query with this model.
            operationQueryModel = model;
            return operationQuery;
        }
    
        /// <summary>
        /// The accessor for this interface can refuse deletion first. Only if it agrees do the base
        /// class checks run with the shared seen collection.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> seen)
        {
            if (!((PerforationGunSeabedImplAccessor)GetImplAccessor<IImplPerforationGun>(DataSource)).CanDelete(this))
            {
                return false;
            }
            
            return base.CanDelete(seen);
        }
    
        /// <summary>
        /// Starts a fresh seen collection, runs the full CanDelete chain and returns false without
        /// deleting anything if any check refuses.
        /// </summary>
        internal override bool Delete()
        {
            var seen = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(seen))
            {
                return false;
            }
    
            // The same seen collection goes to the base delete.
            return base.Delete(seen);
        }
    
        #region Own method implementation for IImplPerforationGun
    
   
    /// <summary>
    /// The typed Equals forwards to Equals(object), so typed and untyped comparisons always agree.
    /// </summary>
    bool System.IEquatable<IImplPerforationGun>.Equals(IImplPerforationGun other)
    {
        return this.Equals((object)other);
    }

    #endregion
    
    #region Implementation of NuObject
        /// <summary>
        /// Reports the implementation interface this object stands for.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IImplPerforationGun); }
        }

        public override IDataModelType RootModelType
        {
            // A new StringDataModelType instance is returned on each read.
            get { return new StringDataModelType("PerforationGun"); }
        }

        /// <summary>
        /// The map is built on the first call and returned unchanged afterwards.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (PartToAttributePropertyPairsMap == null)
            {
                PartToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // The capacity of 43 equals the number of entries listed. Every attribute maps to
                // the property of the same name except idOperation, which maps to Operation, so a
                // change to the key column is reported as a change to the Operation property.
                var attrMap = new Dictionary<string, IList<string>>(
                    43)           
                {
                {"OpenPerforations", new[]{"OpenPerforations"}},
                {"LongName", new[]{"LongName"}},
                {"CarrierName", new[]{"CarrierName"}},
                {"CarrierLongName", new[]{"CarrierLongName"}},
                {"Diameter", new[]{"Diameter"}},
                {"WebThickness", new[]{"WebThickness"}},
                {"ScallopDepth", new[]{"ScallopDepth"}},
                {"PositionType", new[]{"PositionType"}},
                {"StandOff", new[]{"StandOff"}},
                {"SectionIStandOff", new[]{"SectionIStandOff"}},
                {"ShotDensity", new[]{"ShotDensity"}},
                {"NominalShotDensity", new[]{"NominalShotDensity"}},
                {"OffsetAngle", new[]{"OffsetAngle"}},
                {"PhaseAngleType", new[]{"PhaseAngleType"}},
                {"HardwareType", new[]{"HardwareType"}},
                {"ChargeName", new[]{"ChargeName"}},
                {"ChargeLongName", new[]{"ChargeLongName"}},
                {"ChargeDiameter", new[]{"ChargeDiameter"}},
                {"ChargeLiner", new[]{"ChargeLiner"}},
                {"ChargeExplosiveMass", new[]{"ChargeExplosiveMass"}},
                {"ChargeExplosiveCode", new[]{"ChargeExplosiveCode"}},
                {"ChargeNo", new[]{"ChargeNo"}},
                {"EntranceHoleDiameterZeroStandoff", new[]{"EntranceHoleDiameterZeroStandoff"}},
                {"SectionIEntranceHoleDiameter", new[]{"SectionIEntranceHoleDiameter"}},
                {"ModifiedAPIEntranceHoleDiameter", new[]{"ModifiedAPIEntranceHoleDiameter"}},
                {"ModifiedAPIPenetration", new[]{"ModifiedAPIPenetration"}},
                {"UseAPI19BToRP43", new[]{"UseAPI19BToRP43"}},
                {"API19BToRP43", new[]{"API19BToRP43"}},
                {"PenetrationModelOptions", new[]{"PenetrationModelOptions"}},
                {"APITestEdition", new[]{"APITestEdition"}},
                {"ReferenceAlpha", new[]{"ReferenceAlpha"}},
                {"PenetrationModelType", new[]{"PenetrationModelType"}},
                {"ReferenceDOP", new[]{"ReferenceDOP"}},
                {"SectionITotalPenetration", new[]{"SectionITotalPenetration"}},
                {"SectionICasingThickness", new[]{"SectionICasingThickness"}},
                {"unitAbbreviationHomogeneousSystemUnitMassLengthPerEnergyTime", new[]{"unitAbbreviationHomogeneousSystemUnitMassLengthPerEnergyTime"}},
                {"unitHomogeneousSystemUnitMassLengthPerEnergyTime", new[]{"unitHomogeneousSystemUnitMassLengthPerEnergyTime"}},
                {"id", new[]{"id"}},
                {"unitAbbreviationHomogeneousSystemUnitPressurePerLengthAndDiameter", new[]{"unitAbbreviationHomogeneousSystemUnitPressurePerLengthAndDiameter"}},
                {"unitHomogeneousSystemUnitPressurePerLengthAndDiameter", new[]{"unitHomogeneousSystemUnitPressurePerLengthAndDiameter"}},
                {"UnitSystem", new[]{"UnitSystem"}},
                {"UnitSystemAbbreviation", new[]{"UnitSystemAbbreviation"}},
                {"idOperation", new[]{"Operation"}},
                };
                // The attribute map becomes the single entry of the outer map; this type registers
                // no other parts.
                PartToAttributePropertyPairsMap.Add(String.Empty, attrMap);
            }
            return PartToAttributePropertyPairsMap;
        }

        /// <summary>
        /// Runs the base uncache first, then drops the cached Operation so the next read
        /// re-resolves it from idOperation.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            UncacheReferences(false);
        }

        /// <summary>
        /// The sender is the deleted object passed on by OnOperationDeletedDispatched and is cast
        /// to IDictionaryObjectEx. A sender that is not of that type throws here.
        /// </summary>
        private void OnReferencedObjectDeleted(object sender, EventArgs e)
        {
            var part = (IDictionaryObjectEx)sender;
            // A bitwise test, so the Deleted flag counts even when other state flags are set; in
            // any other state the cache is kept.
            if ((part.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                UncacheReferences(true);
            }
        }
    
        /// <summary>
        /// Returns false for every part name, since this type attaches no named parts.
        /// </summary>
        protected override bool SetPartByName(String partName, IDictionaryObjectEx part)
        {
            return false;
        } /* end-method: SetPartByName */     

        /// <summary>
        /// Clears the cached Operation whatever the flag, so the next read queries again by
        /// idOperation.
        /// </summary>
        internal void UncacheReferences(bool unloadedOnly)
        {
            cachedOperation.Uncache();
        }

        #endregion /* end-region: Implementation of NuObject  */
    
    #region Versioning & cloning code
    
    /// <summary>
    /// Carries the Operation reference from this object to implVersion according to the cloning
    /// rule for "Operation", and returns implVersion.
    /// </summary>
    public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
    {
        var implVersionPerforationGun = (PerforationGunSeabedImpl)implVersion;
        // A null implVersion returns null. A non-null object of another type fails at the cast
        // above instead.
        if (implVersionPerforationGun is null)
        {
            return null;
        }

        // When this object has no operation, implVersion's Operation is left as it is rather than
        // cleared.
        if (Operation != null)
        {
            ChasingTechnique technique = implVersion.GetCloningRule("Operation", cloningContext);
            // The cloning rule is read from implVersion with the given context. A technique not
            // matched below leaves implVersion's Operation unchanged.
            switch (technique)
            {
                                // Copy: the visitor produces a counterpart of the operation in the
                                // destination data source, and the copy is assigned at once.
                                case ChasingTechnique.Copy:
                                {
                    var sourceValue = (PerforationAnalysisOperationSeabedImpl)(Operation);
                    implVersionPerforationGun.Operation = (IImplPerforationAnalysisOperation)visitor.Execute(sourceValue, destinationDataSource);
                    break;
                    }case ChasingTechnique.Resolve:
                {   
                    // Resolve: the assignment happens in a callback that the visitor invokes with
                    // the resolved object, so it may be deferred.
                    var sourceValue = (PerforationAnalysisOperationSeabedImpl)(Operation);
                    visitor.Resolve(sourceValue, destinationDataSource, obj => implVersionPerforationGun.Operation = (PerforationAnalysisOperationSeabedImpl)obj);
                    break;
                    }case ChasingTechnique.Null:
                {
                    // Null: the link is dropped, which through the setter writes a null
                    // idOperation.
                    implVersionPerforationGun.Operation = null;
                    break;
                    }
            }            
        }

        return implVersionPerforationGun;
    }

    /// <summary>
    /// Creates a new gun in the destination data source through the facade accessor, unwraps it to
    /// this implementation and copies stored attributes into its root part.
    /// </summary>
    public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
    {
        PerforationGunSeabedImpl newCopy = null;
        // Created with an empty argument array, so no initial values are passed to the new object.
        var wrapper = (IDomainObject)((PerforationGunAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
        
        newCopy = (PerforationGunSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplPerforationGun>(wrapper);
        
        // If this object has no loadable root part, the new copy is returned with no attributes
        // copied.
        if (GetRootPart(EntityCreateOption.Load) != null)
          {
          IDictionaryObject newCopyPart = newCopy.GetRootPart(EntityCreateOption.Create);
            // The list has the 35 attributes behind the scalar properties, three unit name and
            // abbreviation pairs, and logicalType. It omits id and idOperation, so the copy has no
            // operation link, and it omits UnitSystem and UnitSystemAbbreviation.
            string[] copiedAttributes =
            {
                "API19BToRP43", "APITestEdition", "CarrierLongName", "CarrierName", "ChargeDiameter",
                "ChargeExplosiveCode", "ChargeExplosiveMass", "ChargeLiner", "ChargeLongName", "ChargeName",
                "ChargeNo", "Diameter", "EntranceHoleDiameterZeroStandoff", "HardwareType", "LongName",
                "ModifiedAPIEntranceHoleDiameter", "ModifiedAPIPenetration", "NominalShotDensity", "OffsetAngle", "OpenPerforations",
                "PenetrationModelOptions", "PenetrationModelType", "PhaseAngleType", "PositionType", "ReferenceAlpha",
                "ReferenceDOP", "ScallopDepth", "SectionICasingThickness", "SectionIEntranceHoleDiameter", "SectionIStandOff",
                "SectionITotalPenetration", "ShotDensity", "StandOff", "UseAPI19BToRP43", "WebThickness",
                "unitHomogeneousSystemUnitMassLengthPerEnergyTime",
                "unitAbbreviationHomogeneousSystemUnitMassLengthPerEnergyTime",
                "unitHomogeneousSystemUnitLengthPerPower",
                "unitAbbreviationHomogeneousSystemUnitLengthPerPower",
                "unitHomogeneousSystemUnitPressurePerLengthAndDiameter",
                "unitAbbreviationHomogeneousSystemUnitPressurePerLengthAndDiameter",
                "logicalType",
            };
            // schemaVersion is set from versionInfo and is not in the copy list, so the loop
            // cannot overwrite it.
            newCopyPart.Set("schemaVersion", versionInfo);
            foreach (var attributeName in copiedAttributes)
            {
                // Values are moved raw with Get and Set, bypassing the typed setters, so enum
                // strings and the integer flag arrive exactly as stored.
                newCopyPart.Set(attributeName, GetRootPart(EntityCreateOption.Load).Get(attributeName));
            }
          }
        // The copy is returned even when nothing was copied into it.
        return newCopy;
    }
    #endregion
    }
}
