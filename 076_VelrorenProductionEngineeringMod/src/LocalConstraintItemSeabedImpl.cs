/*
 * Exposes one local optimizer constraint record as typed properties. Its scalar values live in
 * columns of a root part whose model type is PIPE_LOC_OPT_CONSTRAINT: flags are stored as 0/1
 * integers, measurements as doubles tagged with a unit kind, and the constraint type as enum text.
 * Getters fetch the root part with EntityCreateOption.Read and setters with
 * EntityCreateOption.Create. The BoundaryNode and Operation references are loaded lazily into
 * CacheReference fields and subscribed for deletion on each load and each assignment. OnUncache or
 * a matching deletion event drops them again. MakeNewVersion copies the scalar columns into a new
 * object, and ExecuteOnDomainObjectFields carries the two references across according to
 * per-reference cloning rules.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;   
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;

    [ExcludeFromCodeCoverage]
    public class LocalConstraintItemSeabedImpl : NamedItemSeabedImpl, IImplLocalConstraintItem, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, System.IEquatable<IImplModelItem>, System.IEquatable<IImplNamedItem>, System.IEquatable<IImplLocalConstraintItem>
    {
        /// <summary>
        /// The model instance that operationByKeyQuery was built for. GetOperationByKeyQuery
        /// compares it by reference and rebuilds the query when a different model is passed in.
        /// </summary>
        private static IModel cachedQueryModel;
        /// <summary>
        /// Filled once by the first call to GetPartToAttributePropertyPairsMap and then returned to
        /// every caller. Nothing in this class ever resets it.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
        /// <summary>
        /// Shared select query that finds an operation by its PIPE_SIM_DB_KEY. It stays null until
        /// the first LoadOperation call that finds a stored operation key.
        /// </summary>
        private static ISelectQuery operationByKeyQuery;
        /// <summary>
        /// Parses the stored text through EnumHelper.FromString. How null, empty or unknown text is
        /// handled is decided by that helper. Paired with ConvertToString, a value written as its
        /// member name reads back as the same member.
        /// </summary>
        public static OptimizerConstraintTypes ConvertToOptimizerConstraintTypes(string originalValue)
        {
            return EnumHelper.FromString<OptimizerConstraintTypes>(originalValue);
        }
        
        /// <summary>
        /// Writes the enum member name through Enum.ToString. A value with no named member comes
        /// out as its number, and ConvertToOptimizerConstraintTypes must then be able to parse that
        /// number text.
        /// </summary>
        public static string ConvertToString(OptimizerConstraintTypes originalValue)
        {
            return originalValue.ToString();
        }
        
        /// <summary>
        /// Holds the boundary node after the first read of BoundaryNode, which fills it through
        /// LoadBoundaryNode. It is emptied by the setter, by OnUncache and by
        /// LocalConstraintItem_BoundaryNodeInvalidated.
        /// </summary>
        private CacheReference<IImplNamedItem> boundaryNodeCache = new CacheReference<IImplNamedItem>();
        /// <summary>
        /// Holds the operation after the first read of Operation, which fills it through
        /// LoadOperation. It is emptied by the setter, by OnUncache and by UncacheOperation.
        /// </summary>
        private CacheReference<IImplWellOptimizerOperation> operationCache = new CacheReference<IImplWellOptimizerOperation>();
        /// <summary>
        /// Forwards initial name/value pairs to the base class. No reference is loaded here; both
        /// caches start empty.
        /// </summary>
        internal LocalConstraintItemSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : 
                base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }
        
        /// <summary>
        /// Wraps an existing root part through the base class. References are still loaded only on
        /// first access.
        /// </summary>
        internal LocalConstraintItemSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : 
                base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }
        
        /// <summary>
        /// The flag is stored as an integer column. Reading treats any nonzero value as true and
        /// writing stores exactly 1 or 0. For example, a stored 5 reads as true and is stored as 1
        /// if written back. ForceStableFlow, IsControlledWell, RegenerateCurves and WellMayShutIn
        /// follow the same pattern.
        /// </summary>
        public bool AlhanatiCheck
        {
            get
            {
                int alhanatiCheckAlias = this.GetInt(GetRootPart(EntityCreateOption.Read), "PIPE_SIM_ALHANATI_CHECK");
                bool result = false;
                if ((alhanatiCheckAlias != 0))
                {
                    result = true;
                }
                return result;
            }
            set
            {
                int alhanatiCheckAlias = 0;
                if (value)
                {
                    alhanatiCheckAlias = 1;
                }
                // The setter uses EntityCreateOption.Create while the getter uses Read, so setting
                // a flag on an object whose root part does not exist yet creates that part,
                // whereas reading never does.
                PutInt(GetRootPart(EntityCreateOption.Create), "PIPE_SIM_ALHANATI_CHECK", alhanatiCheckAlias, false);
            }
        }
        
        /// <summary>
        /// The boundary node is read from the half-association PIPE_LOC_OPT_CTR_BOUNDARY_NODE_REF.
        /// Assigning it writes the node's native class and database key into this object's own
        /// columns.
        /// </summary>
        [CachedAttribute()]
        public IImplNamedItem BoundaryNode
        {
            get
            {
                return this.boundaryNodeCache.Get(() => LoadBoundaryNode());
            }
            set
            {
                // The explicit null test means assigning null always enters the branch, even when
                // the cache already holds null. The comparison with BoundaryNode can itself call
                // LoadBoundaryNode when the cache is empty. Because the operands are interface
                // types, != compares references, so re-assigning the same instance does nothing.
                if (((value == null) 
                            || (value != this.BoundaryNode)))
                {
                    IImplNamedItem boundaryNodeAlias = this.BoundaryNode;
                    // The new value is subscribed before the cache is cleared, so
                    // OnBoundaryNodeDeleted empties this cache if that object is deleted later.
                    // The call runs even when value is null.
                    SubscribeToObjectDeleted((IDomainObjectImpl)(value), this, OnBoundaryNodeDeleted);
                    this.boundaryNodeCache.Uncache();
                    if (((value != null) 
                                && ((IDomainObjectImpl)(value)).IsGood))
                    {
                        // Only a non-null value whose IsGood is true updates the stored columns.
                        // The Type text of its root part goes to PIPE_SIM_NATIVE_CLASS and its
                        // PIPE_SIM_DB_KEY integer goes to PIPE_SIM_REF_TO_OBJECT_ID. Both casts
                        // require a NamedItemSeabedImpl, and any other implementation throws
                        // InvalidCastException. Calling GetRootPart with Create may create the
                        // referenced object's root part.
                        PutString(GetRootPart(EntityCreateOption.Create), "PIPE_SIM_NATIVE_CLASS", ((NamedItemSeabedImpl)(value)).GetRootPart(EntityCreateOption.Create).Type.ToString(), false, 0);
                        PutInt(GetRootPart(EntityCreateOption.Create), "PIPE_SIM_REF_TO_OBJECT_ID", GetInt(((NamedItemSeabedImpl)(value)).GetRootPart(EntityCreateOption.Create), "PIPE_SIM_DB_KEY"), false);
                    }
                    // The cache is refilled with the assigned value itself, so the next read
                    // returns it without querying the association again.
                    this.boundaryNodeCache.Update(value);
                }
            }
        }
        
        /// <summary>
        /// Stored as member-name text in PIPE_OPT_CONSTRAINT_TYPE. The conversion in both
        /// directions goes through the two static helpers above, so changing one of them affects
        /// reading and writing alike.
        /// </summary>
        public OptimizerConstraintTypes ConstraintType
        {
            get
            {
                return ConvertToOptimizerConstraintTypes(this.GetString(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_CONSTRAINT_TYPE"));
            }
            set
            {
                PutString(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_CONSTRAINT_TYPE", ConvertToString(value), false, 64);
            }
        }
        
        /// <summary>
        /// Uses the same integer flag encoding as AlhanatiCheck. Any nonzero value reads true, and
        /// a write stores 1 or 0 in PIPE_PIPT_STABLE_FLOW.
        /// </summary>
        public bool ForceStableFlow
        {
            get
            {
                int forceStableFlowAlias = this.GetInt(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_STABLE_FLOW");
                bool result = false;
                if ((forceStableFlowAlias != 0))
                {
                    result = true;
                }
                return result;
            }
            set
            {
                int forceStableFlowAlias = 0;
                if (value)
                {
                    forceStableFlowAlias = 1;
                }
                PutInt(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_STABLE_FLOW", forceStableFlowAlias, false);
            }
        }
        
        /// <summary>
        /// Reports IImplLocalConstraintItem as the interface this implementation serves, even
        /// though the class also implements several other interfaces.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplLocalConstraintItem);
            }
        }
        
        /// <summary>
        /// Integer flag in PIPE_PIPT_IS_CONTROLLED_WELL. Nonzero reads true, and writes store 1 or
        /// 0 and create the root part if needed.
        /// </summary>
        public bool IsControlledWell
        {
            get
            {
                int isControlledWellAlias = this.GetInt(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_IS_CONTROLLED_WELL");
                bool result = false;
                if ((isControlledWellAlias != 0))
                {
                    result = true;
                }
                return result;
            }
            set
            {
                int isControlledWellAlias = 0;
                if (value)
                {
                    isControlledWellAlias = 1;
                }
                PutInt(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_IS_CONTROLLED_WELL", isControlledWellAlias, false);
            }
        }
        
        /// <summary>
        /// Each double property from here on maps one-to-one to a column. The
        /// UnitMeasurementAttribute names the kind of quantity the number holds. No conversion,
        /// range check or min/max ordering is applied here, so every value is stored exactly as
        /// given.
        /// </summary>
        [UnitMeasurementAttribute("Choke_Size")]
        public double MaxBeanSize
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_BEAN_SIZE_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_BEAN_SIZE_MAX", value, false);
            }
        }
        
        /// <summary>
        /// Reads and writes the column PIPE_OPT_MAX_CPH_FOR_GASINJ, whose spelling differs from the
        /// property name. The MakeNewVersion copy and the attribute map use the same column
        /// spelling.
        /// </summary>
        [UnitMeasurementAttribute("Pressure")]
        public double MaxChpForGasInjection
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_MAX_CPH_FOR_GASINJ");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_MAX_CPH_FOR_GASINJ", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Percent")]
        public double MaxCo2
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_CO2_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_CO2_MAX", value, false);
            }
        }
        
        /// <summary>
        /// Tagged as Differential_Pressure rather than Pressure, so callers that convert units by
        /// this attribute treat it as a pressure difference.
        /// </summary>
        [UnitMeasurementAttribute("Differential_Pressure")]
        public double MaxDrawdownPressure
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_MAX_DRAWDOWN");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_MAX_DRAWDOWN", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Dimensionless")]
        public double MaxEvr
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_EVR_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_EVR_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Frequency")]
        public double MaxFrequency
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_FREQ_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_FREQ_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Gas_Flowrate")]
        public double MaxGasliftRate
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_GASLIFT_RATE_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_GASLIFT_RATE_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        public double MaxGor
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_GOR_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_GOR_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Percent")]
        public double MaxH2s
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_H2S_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_H2S_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Gas_Flowrate")]
        public double MaxInjectionGasRate
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_INJ_GAS_RATE_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_INJ_GAS_RATE_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Liquid_Flowrate")]
        public double MaxLiquidRate
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_LIQUID_RATE_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_LIQUID_RATE_MAX", value, false);
            }
        }        
        
        [UnitMeasurementAttribute("Liquid_Flowrate")]
        public double MaxOilRate
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_OIL_RATE_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_OIL_RATE_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Power")]
        public double MaxPower
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_POWER_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_POWER_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Gas_Flowrate")]
        public double MaxProducedGasRate
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_PRODUCEDGAS_RATE_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_PRODUCEDGAS_RATE_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Motor_Speed")]
        public double MaxSpeed
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_SPEED_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_SPEED_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Gas_Flowrate")]
        public double MaxTotalGasRate
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_TOTAL_GAS_RATE_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_TOTAL_GAS_RATE_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Velocity")]
        public double MaxVelocity
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_VELOCITY_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_VELOCITY_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Liquid_Flowrate")]
        public double MaxWaterRate
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_WATER_RATE_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_WATER_RATE_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Temperature")]
        public double MaxWellheadTemperature
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_WHT_MAX");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_WHT_MAX", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Choke_Size")]
        public double MinBeanSize
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_BEAN_SIZE_MIN");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_BEAN_SIZE_MIN", value, false);
            }
        }
        
        /// <summary>
        /// Also tagged Differential_Pressure, not Pressure, and stored in PIPE_PIPT_BPP_MIN. The
        /// number is kept as given, like all the other limits.
        /// </summary>
        [UnitMeasurementAttribute("Differential_Pressure")]
        public double MinBubblePointPressure
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_BPP_MIN");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_BPP_MIN", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Frequency")]
        public double MinFrequency
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_FREQ_MIN");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_FREQ_MIN", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Gas_Flowrate")]
        public double MinGasliftRate
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_GASLIFT_RATE_MIN");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_GASLIFT_RATE_MIN", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Liquid_Flowrate")]
        public double MinLiquidRate
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_LIQUID_RATE_MIN");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_LIQUID_RATE_MIN", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Power")]
        public double MinPower
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_POWER_MIN");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_POWER_MIN", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Motor_Speed")]
        public double MinSpeed
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_OPT_SPEED_MIN");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_SPEED_MIN", value, false);
            }
        }
        
        [UnitMeasurementAttribute("Gas_Flowrate")]
        public double MinTotalGasRate
        {
            get
            {
                return this.GetDouble(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_TOTAL_GAS_RATE_MIN");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_TOTAL_GAS_RATE_MIN", value, false);
            }
        }        
        
        /// <summary>
        /// Only the integer key PIPE_OPT_OPERATION_KEY is stored. The object itself is found by
        /// LoadOperation through the shared keyed query, and the setter also keeps the old and new
        /// operations' constraint collections up to date.
        /// </summary>
        [CachedAttribute()]
        public IImplWellOptimizerOperation Operation
        {
            get
            {
                return this.operationCache.Get(() => LoadOperation());
            }
            set
            {
                // As with BoundaryNode, assigning null always enters the branch. A non-null
                // instance identical to the current one is ignored. Reading Operation in the
                // comparison may run LoadOperation and its query.
                if (((value == null) 
                            || (value != this.Operation)))
                {
                    // The previous operation is captured before the cache is cleared, so it can
                    // still be told after the key change that one of its constraints has left.
                    IImplWellOptimizerOperation operationAlias = this.Operation;
                    SubscribeToObjectDeleted((IDomainObjectImpl)(value), this, OnOperationDeleted);
                    this.operationCache.Uncache();
                    // The new operation's PIPE_SIM_DB_KEY is written only when the value is
                    // non-null, IsGood, and already has a root part, which is checked without
                    // creating one. Otherwise the key column is set to null, detaching this
                    // constraint. The casts require a WellOptimizerOperationSeabedImpl.
                    if (((value != null) 
                                && ((IDomainObjectImpl)(value)).IsGood
                                && (((WellOptimizerOperationSeabedImpl)(value)).GetRootPart(EntityCreateOption.Read) != null)))
                    {
                        PutColumn(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_OPERATION_KEY", ((WellOptimizerOperationSeabedImpl)(value)).GetRootPart(EntityCreateOption.Read).GetInt("PIPE_SIM_DB_KEY"));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.Create), "PIPE_OPT_OPERATION_KEY", null);
                    }
                    // The old operation, and then the new one, drop their cached local-constraint
                    // lists and raise a change on PIPE_OPT_CONSTRAINT_BY_OPERATION. That way a
                    // constraint moved from operation A to operation B disappears from A's list
                    // and appears in B's.
                    if (((WellOptimizerOperationSeabedImpl)(operationAlias) != null))
                    {
                        ((WellOptimizerOperationSeabedImpl)(operationAlias)).LocalConstraintsUncached(false);
                        ((AbstractDOGObject)(((WellOptimizerOperationSeabedImpl)(operationAlias)))).RaiseCollectionChanged("PIPE_OPT_CONSTRAINT_BY_OPERATION");
                    }
                    if (((WellOptimizerOperationSeabedImpl)(value) != null))
                    {
                        ((WellOptimizerOperationSeabedImpl)(value)).LocalConstraintsUncached(false);
                        ((AbstractDOGObject)(((WellOptimizerOperationSeabedImpl)(value)))).RaiseCollectionChanged("PIPE_OPT_CONSTRAINT_BY_OPERATION");
                    }
                    // The cache is updated last, after the stored key and both operations'
                    // notifications, so the next read returns the assigned instance without a
                    // query.
                    this.operationCache.Update(value);
                }
            }
        }
        
        /// <summary>
        /// Integer flag in PIPE_PIPT_REGENERATE_CURVES, using the same nonzero-is-true rule and 1/0
        /// writes as the other flags.
        /// </summary>
        public bool RegenerateCurves
        {
            get
            {
                int regenerateCurvesAlias = this.GetInt(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_REGENERATE_CURVES");
                bool result = false;
                if ((regenerateCurvesAlias != 0))
                {
                    result = true;
                }
                return result;
            }
            set
            {
                int regenerateCurvesAlias = 0;
                if (value)
                {
                    regenerateCurvesAlias = 1;
                }
                PutInt(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_REGENERATE_CURVES", regenerateCurvesAlias, false);
            }
        }
        
        /// <summary>
        /// Returns a new StringDataModelType naming PIPE_LOC_OPT_CONSTRAINT on each call, so
        /// callers should compare it by value rather than by reference.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                return new StringDataModelType("PIPE_LOC_OPT_CONSTRAINT");
            }
        }
        
        /// <summary>
        /// Stored as a plain integer in PIPE_PIPT_SIBLING_WELL_DB_KEY. No lookup checks that a
        /// record with this key exists.
        /// </summary>
        public int SiblingWellId
        {
            get
            {
                return this.GetInt(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_SIBLING_WELL_DB_KEY");
            }
            set
            {
                PutInt(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_SIBLING_WELL_DB_KEY", value, false);
            }
        }
        
        /// <summary>
        /// Integer flag in PIPE_PIPT_WELL_MAY_SHUT_IN. Nonzero reads true, and a write stores 1 or
        /// 0.
        /// </summary>
        public bool WellMayShutIn
        {
            get
            {
                int wellMayShutInAlias = this.GetInt(GetRootPart(EntityCreateOption.Read), "PIPE_PIPT_WELL_MAY_SHUT_IN");
                bool result = false;
                if ((wellMayShutInAlias != 0))
                {
                    result = true;
                }
                return result;
            }
            set
            {
                int wellMayShutInAlias = 0;
                if (value)
                {
                    wellMayShutInAlias = 1;
                }
                PutInt(GetRootPart(EntityCreateOption.Create), "PIPE_PIPT_WELL_MAY_SHUT_IN", wellMayShutInAlias, false);
            }
        }
        
        /// <summary>
        /// Called with the dispatched deletion arguments. It forwards to the instance held in
        /// args.TargetObject and passes the deleted object as the sender that BoundaryNodeDeleted
        /// inspects. The cast throws if the target is some other type.
        /// </summary>
        private static void OnBoundaryNodeDeleted(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((LocalConstraintItemSeabedImpl)(args.TargetObject)).BoundaryNodeDeleted(args.DeletedObject, null);
        }
        
        /// <summary>
        /// Forwards in the same way to OperationDeleted on the instance in args.TargetObject, with
        /// the deleted object as the sender.
        /// </summary>
        private static void OnOperationDeleted(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((LocalConstraintItemSeabedImpl)(args.TargetObject)).OperationDeleted(args.DeletedObject, null);
        }
        
        /// <summary>
        /// Returns the cached query when one exists and was built for this same model instance.
        /// Otherwise it builds and caches a new one. For example, a first call with model A builds
        /// the query and a second call with A reuses it. A call with model B rebuilds it, and a
        /// later call with A rebuilds again because only one model is remembered.
        /// </summary>
        private static ISelectQuery GetOperationByKeyQuery(IModel starfishModel, IStructuredQueryFactory queryFactory)
        {
            if (((operationByKeyQuery != null) 
                        && (starfishModel == cachedQueryModel)))
            {
                return operationByKeyQuery;
            }
            // The entity and its attributes are looked up by name in the given model. That is why
            // the query is bound to the model it was built from.
            IEntityDefinition operationEntity = starfishModel.GetEntity("PIPE_OPT_OPERATION");
            ISimpleTableReference operationTableReference = queryFactory.CreateSimpleTableReference(operationEntity, "operation_Entitya0");
            // Four operation attributes are selected, including the key itself. QueryEntity in
            // LoadOperation receives this query together with its table reference.
            IAttributeExpression selectedAttributes = queryFactory.CreateAttributeExpression(false, false, 
                    new IOperand[] {
                            queryFactory.CreateAttributeOperand(operationEntity.GetAttribute("PIPE_OPT_CF_NodeValue"), operationTableReference), 
                            queryFactory.CreateAttributeOperand(operationEntity.GetAttribute("PIPE_OPT_CF_ValueNodeBoundary"), operationTableReference), 
                            queryFactory.CreateAttributeOperand(operationEntity.GetAttribute("PIPE_OPT_CF_NodeBoundary"), operationTableReference), 
                            queryFactory.CreateAttributeOperand(operationEntity.GetAttribute("PIPE_SIM_DB_KEY"), operationTableReference)});
            // The filter compares PIPE_SIM_DB_KEY with integer parameter 0, which LoadOperation
            // supplies as the stored key. The null order specification leaves the row order
            // unspecified.
            operationByKeyQuery = queryFactory.CreateSelectQuery(selectedAttributes, operationTableReference, 
                    queryFactory.CreateBinaryPredicate(
                            queryFactory.CreateAttributeOperand(operationEntity.GetAttribute("PIPE_SIM_DB_KEY"), operationTableReference), 
                            PredicateOperator.EQUAL_TO, 
                            queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "connection key", 0)), ((IOrderSpecification[])(null)));
            // The model is recorded only after the new query has been assigned. If building
            // throws, neither static field changes and the previous pair stays in place.
            cachedQueryModel = starfishModel;
            return operationByKeyQuery;
        }
        
        /// <summary>
        /// Casts the sender to IDictionaryObjectEx and clears the boundary-node cache only when bit
        /// value 8 is set in its State. Any other state leaves the cache untouched. The cast throws
        /// if the sender is not an IDictionaryObjectEx.
        /// </summary>
        private void BoundaryNodeDeleted(object sender, System.EventArgs args)
        {
            IDictionaryObjectEx changedSetAlias = ((IDictionaryObjectEx)(sender));
            if ((((int)changedSetAlias.State & 8) == 8))
            {
                LocalConstraintItem_BoundaryNodeInvalidated(true);
            }
        }
        
        /// <summary>
        /// Deletion is vetoed when the accessor's RaiseImplRemoving returns false. Otherwise the
        /// base class makes the final decision. The accessor cast throws if GetImplAccessor returns
        /// a different accessor type.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToBeDeleted)
        {
            if (!((LocalConstraintItemSeabedImplAccessor)(this.GetImplAccessor<IImplLocalConstraintItem>(this.DataSource))).RaiseImplRemoving(this))
            {
                return false;
            }
            return base.CanDelete(objectsToBeDeleted);
        }
        
        /// <summary>
        /// Starts from a new, empty collection, lets CanDelete veto it, and then hands the same
        /// collection to the base deletion. It returns false, without deleting, when the check
        /// fails.
        /// </summary>
        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> objectsToBeDeleted = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!this.CanDelete(objectsToBeDeleted))
            {
                return false;
            }
            return base.Delete(objectsToBeDeleted);
        }
        
        /// <summary>
        /// Delegates to Equals(object), so equality through this interface matches the other Equals
        /// overloads the base class defines.
        /// </summary>
        bool System.IEquatable<IImplLocalConstraintItem>.Equals(IImplLocalConstraintItem other)
        {
            return this.Equals((object)(other));
        }
        
        /// <summary>
        /// Returns null when no root part exists. Otherwise it resolves the parent across the
        /// half-association PIPE_LOC_OPT_CTR_BOUNDARY_NODE_REF. Every load subscribes its result
        /// for deletion, so each refill of the cache registers again.
        /// </summary>
        private IImplNamedItem LoadBoundaryNode()
        {
            IImplNamedItem result = null;
            if ((GetRootPart(EntityCreateOption.Read) != null))
            {
                result = GetHalfAssocParent<IImplNamedItem>(GetRootPart(EntityCreateOption.Read), "PIPE_LOC_OPT_CTR_BOUNDARY_NODE_REF");
            }
            SubscribeToObjectDeleted((IDomainObjectImpl)(result), this, OnBoundaryNodeDeleted);
            return result;
        }
        
        /// <summary>
        /// Reads the stored key as an object, starting from DBNull.Value. A missing root part or an
        /// unset key therefore both skip the query and return null. Otherwise the shared keyed
        /// query runs with the key wrapped as an integer data value, and its result is subscribed
        /// for deletion and returned.
        /// </summary>
        private IImplWellOptimizerOperation LoadOperation()
        {
            IImplWellOptimizerOperation result = null;
            object primaryKeyValue = System.DBNull.Value;
            IDictionaryObjectEx currentPart = GetRootPart(EntityCreateOption.Read);
            if ((currentPart != null))
            {
                primaryKeyValue = ((IDictionaryObject)(currentPart)).Get("PIPE_OPT_OPERATION_KEY");
            }
            if ((primaryKeyValue != System.DBNull.Value))
            {
                ISelectQuery selectQuery1 = null;
                // Uses the data source's meta model and the shared query factory. The static query
                // is reused for as long as this same model instance is passed.
                selectQuery1 = GetOperationByKeyQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                if ((result == null))
                {
                    result = this.QueryEntity<IImplWellOptimizerOperation>((ISimpleTableReference)(((IQuery)(selectQuery1)).TableReference), selectQuery1, 
                            new IValueOperand[] {
                                    AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(primaryKeyValue, QueryDataTypes.INTEGER, "connection key"))});
                }
            }
            SubscribeToObjectDeleted((IDomainObjectImpl)(result), this, OnOperationDeleted);
            return result;
        }
        
        /// <summary>
        /// Built lazily, with a single entry keyed by string.Empty that maps each stored attribute
        /// or property name to a list of names. Most names map to themselves. The last several map
        /// to other names, for example SamLocalConstraintIndex to PIPE_OPT_CF_ValueNodeBoundary.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if ((partToAttributePropertyPairsMap == null))
            {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // The initial capacity of 44 equals the number of entries added below. Adding more
                // entries only makes the dictionary grow.
                Dictionary<string, IList<string>> numberOne = new Dictionary<string, IList<string>>(44);
                numberOne.Add("PIPE_PIPT_SIBLING_WELL_DB_KEY", new string[] {
                                "PIPE_PIPT_SIBLING_WELL_DB_KEY"});
                numberOne.Add("PIPE_PIPT_IS_CONTROLLED_WELL", new string[] {
                                "PIPE_PIPT_IS_CONTROLLED_WELL"});
                numberOne.Add("PIPE_SIM_ALHANATI_CHECK", new string[] {
                                "PIPE_SIM_ALHANATI_CHECK"});
                numberOne.Add("PIPE_PIPT_STABLE_FLOW", new string[] {
                                "PIPE_PIPT_STABLE_FLOW"});
                numberOne.Add("PIPE_PIPT_WELL_MAY_SHUT_IN", new string[] {
                                "PIPE_PIPT_WELL_MAY_SHUT_IN"});
                numberOne.Add("PIPE_OPT_GASLIFT_RATE_MIN", new string[] {
                                "PIPE_OPT_GASLIFT_RATE_MIN"});
                numberOne.Add("PIPE_OPT_GASLIFT_RATE_MAX", new string[] {
                                "PIPE_OPT_GASLIFT_RATE_MAX"});
                numberOne.Add("PIPE_OPT_MAX_CPH_FOR_GASINJ", new string[] {
                                "PIPE_OPT_MAX_CPH_FOR_GASINJ"});
                numberOne.Add("PIPE_PIPT_LIQUID_RATE_MIN", new string[] {
                                "PIPE_PIPT_LIQUID_RATE_MIN"});
                numberOne.Add("PIPE_PIPT_LIQUID_RATE_MAX", new string[] {
                                "PIPE_PIPT_LIQUID_RATE_MAX"});
                numberOne.Add("PIPE_PIPT_TOTAL_GAS_RATE_MIN", new string[] {
                                "PIPE_PIPT_TOTAL_GAS_RATE_MIN"});
                numberOne.Add("PIPE_PIPT_TOTAL_GAS_RATE_MAX", new string[] {
                                "PIPE_PIPT_TOTAL_GAS_RATE_MAX"});
                numberOne.Add("PIPE_PIPT_WATER_RATE_MAX", new string[] {
                                "PIPE_PIPT_WATER_RATE_MAX"});
                numberOne.Add("PIPE_OPT_WHT_MAX", new string[] {
                                "PIPE_OPT_WHT_MAX"});
                numberOne.Add("PIPE_OPT_MAX_DRAWDOWN", new string[] {
                                "PIPE_OPT_MAX_DRAWDOWN"});
                numberOne.Add("PIPE_PIPT_BPP_MIN", new string[] {
                                "PIPE_PIPT_BPP_MIN"});
                numberOne.Add("PIPE_PIPT_EVR_MAX", new string[] {
                                "PIPE_PIPT_EVR_MAX"});
                numberOne.Add("PIPE_PIPT_VELOCITY_MAX", new string[] {
                                "PIPE_PIPT_VELOCITY_MAX"});
                numberOne.Add("PIPE_OPT_POWER_MIN", new string[] {
                                "PIPE_OPT_POWER_MIN"});
                numberOne.Add("PIPE_OPT_POWER_MAX", new string[] {
                                "PIPE_OPT_POWER_MAX"});
                numberOne.Add("PIPE_OPT_FREQ_MIN", new string[] {
                                "PIPE_OPT_FREQ_MIN"});
                numberOne.Add("PIPE_OPT_FREQ_MAX", new string[] {
                                "PIPE_OPT_FREQ_MAX"});
                numberOne.Add("PIPE_OPT_SPEED_MIN", new string[] {
                                "PIPE_OPT_SPEED_MIN"});
                numberOne.Add("PIPE_OPT_SPEED_MAX", new string[] {
                                "PIPE_OPT_SPEED_MAX"});
                numberOne.Add("PIPE_OPT_BEAN_SIZE_MIN", new string[] {
                                "PIPE_OPT_BEAN_SIZE_MIN"});
                numberOne.Add("PIPE_OPT_BEAN_SIZE_MAX", new string[] {
                                "PIPE_OPT_BEAN_SIZE_MAX"});
                numberOne.Add("PIPE_PIPT_PRODUCEDGAS_RATE_MAX", new string[] {
                                "PIPE_PIPT_PRODUCEDGAS_RATE_MAX"});
                numberOne.Add("PIPE_PIPT_INJ_GAS_RATE_MAX", new string[] {
                                "PIPE_PIPT_INJ_GAS_RATE_MAX"});
                numberOne.Add("PIPE_PIPT_GOR_MAX", new string[] {
                                "PIPE_PIPT_GOR_MAX"});
                numberOne.Add("PIPE_PIPT_CO2_MAX", new string[] {
                                "PIPE_PIPT_CO2_MAX"});
                numberOne.Add("PIPE_PIPT_H2S_MAX", new string[] {
                                "PIPE_PIPT_H2S_MAX"});
                numberOne.Add("PIPE_PIPT_OIL_RATE_MAX", new string[] {
                                "PIPE_PIPT_OIL_RATE_MAX"});
                numberOne.Add("PIPE_OPT_CONSTRAINT_TYPE", new string[] {
                                "PIPE_OPT_CONSTRAINT_TYPE"});
                numberOne.Add("PIPE_PIPT_REGENERATE_CURVES", new string[] {
                                "PIPE_PIPT_REGENERATE_CURVES"});
                numberOne.Add("PIPE_SAM_ELEMENT_FACTORY_NAME", new string[] {
                                "PIPE_SAM_ELEMENT_FACTORY_NAME"});
                numberOne.Add("PIPE_SAM_ELEMENT_KEY", new string[] {
                                "PIPE_SAM_ELEMENT_KEY"});
                numberOne.Add("PIPE_SIM_DB_KEY", new string[] {
                                "PIPE_SIM_DB_KEY"});
                // From here the keys map to different names. SamLocalConstraintName, AdmOperation
                // and PIPE_OPT_OPERATION_KEY all map to PIPE_OPT_CF_NodeBoundary, which is also
                // the cloning-rule name ExecuteOnDomainObjectFields uses for Operation.
                numberOne.Add("SamLocalConstraintIndex", new string[] {
                                "PIPE_OPT_CF_ValueNodeBoundary"});
                numberOne.Add("SamLocalConstraintName", new string[] {
                                "PIPE_OPT_CF_NodeBoundary"});
                numberOne.Add("SamLocalConstraintValueNodeName", new string[] {
                                "PIPE_OPT_CF_NodeValue"});
                numberOne.Add("AdmOperation", new string[] {
                                "PIPE_OPT_CF_NodeBoundary"});
                numberOne.Add("PIPE_OPT_OPERATION_KEY", new string[] {
                                "PIPE_OPT_CF_NodeBoundary"});
                // The two columns written by the BoundaryNode setter both map to
                // PIPE_LOC_OPT_CTR_BOUNDARY_NODE_REF. That is the association name
                // LoadBoundaryNode reads and cloning uses as the rule name.
                numberOne.Add("PIPE_SIM_REF_TO_OBJECT_ID", new string[] {
                                "PIPE_LOC_OPT_CTR_BOUNDARY_NODE_REF"});
                numberOne.Add("PIPE_SIM_NATIVE_CLASS", new string[] {
                                "PIPE_LOC_OPT_CTR_BOUNDARY_NODE_REF"});
                // Only the string.Empty part is listed, which is consistent with SetPartByName
                // accepting no named part.
                partToAttributePropertyPairsMap.Add(string.Empty, numberOne);
            }
            return partToAttributePropertyPairsMap;
        }
        
        /// <summary>
        /// Runs the base uncaching first and then drops both reference caches, so the next read of
        /// Operation or BoundaryNode reloads from the stored columns and associations.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            UncacheOperation(false);
            LocalConstraintItem_BoundaryNodeInvalidated(false);
        }
        
        /// <summary>
        /// Applies the same bit-8 test on the sender's State as BoundaryNodeDeleted and clears the
        /// operation cache only when that bit is set.
        /// </summary>
        private void OperationDeleted(object sender, System.EventArgs args)
        {
            IDictionaryObjectEx changedSetAlias = ((IDictionaryObjectEx)(sender));
            if ((((int)changedSetAlias.State & 8) == 8))
            {
                UncacheOperation(true);
            }
        }
        
        /// <summary>
        /// Returns false for every part name, so no named sub-part can be attached to this object.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }
        
        /// <summary>
        /// Clears the boundary-node cache so the next read runs LoadBoundaryNode.
        /// BoundaryNodeDeleted calls it with true and OnUncache with false.
        /// </summary>
        internal void LocalConstraintItem_BoundaryNodeInvalidated(bool notifyUtil)
        {
            this.boundaryNodeCache.Uncache();
        }
        
        /// <summary>
        /// Clears the operation cache so the next read runs LoadOperation and its query.
        /// OperationDeleted calls it with true and OnUncache with false.
        /// </summary>
        internal void UncacheOperation(bool notifyUtil)
        {
            this.operationCache.Uncache();
        }
        
        /// <summary>
        /// Returns null when implVersion is null, and the cast throws for any other type. Each
        /// reference that is set on this object is handled by its cloning rule. Execute clones the
        /// referenced object into the destination and assigns the clone. Resolve assigns later
        /// through a callback. Neglect clears the reference. Any other rule value leaves the copy's
        /// reference untouched, and a null reference here is skipped entirely.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            LocalConstraintItemSeabedImpl implVersionLocalConstraintItem = ((LocalConstraintItemSeabedImpl)(implVersion));
            if ((implVersionLocalConstraintItem == null))
            {
                return null;
            }
            ChasingTechnique executedRule;
            if ((this.Operation != null))
            {
                // The rule is asked of implVersion, not of this object, under the name
                // PIPE_OPT_CF_NodeBoundary. Executedrule is then tested against each outcome in
                // turn.
                executedRule = implVersion.GetCloningRule("PIPE_OPT_CF_NodeBoundary",cloningContext);
                if ((executedRule == ChasingTechnique.Execute))
                {
                    WellOptimizerOperationSeabedImpl executableObject = ((WellOptimizerOperationSeabedImpl)(this.Operation));
                    implVersionLocalConstraintItem.Operation = ((IImplWellOptimizerOperation)(visitor.Execute(executableObject, destinationDataSource)));
                }
                if ((executedRule == ChasingTechnique.Resolve))
                {
                    WellOptimizerOperationSeabedImpl resolvableObject = ((WellOptimizerOperationSeabedImpl)(this.Operation));
                    // The callback assigns through the Operation setter, so writing the key column
                    // and notifying both operations happen whenever the visitor invokes it, not
                    // during this call.
                    visitor.Resolve(resolvableObject, destinationDataSource, delegate (IVersionableImpl obj)
                    {
                        implVersionLocalConstraintItem.Operation = ((WellOptimizerOperationSeabedImpl)(obj));
                    });
                }
                if ((executedRule == ChasingTechnique.Neglect))
                {
                    implVersionLocalConstraintItem.Operation = null;
                }
            }
            if ((this.BoundaryNode != null))
            {
                // The boundary node's rule is looked up under its association name,
                // PIPE_LOC_OPT_CTR_BOUNDARY_NODE_REF.
                executedRule = implVersion.GetCloningRule("PIPE_LOC_OPT_CTR_BOUNDARY_NODE_REF",cloningContext);
                if ((executedRule == ChasingTechnique.Execute))
                {
                    NamedItemSeabedImpl executableObject = ((NamedItemSeabedImpl)(this.BoundaryNode));
                    implVersionLocalConstraintItem.BoundaryNode = ((IImplNamedItem)(visitor.Execute(executableObject, destinationDataSource)));
                }
                if ((executedRule == ChasingTechnique.Resolve))
                {
                    NamedItemSeabedImpl resolvableObject = ((NamedItemSeabedImpl)(this.BoundaryNode));
                    // The callback casts the resolved object to NamedItemSeabedImpl and assigns
                    // through the BoundaryNode setter, which writes the native class and key
                    // columns of the copy.
                    visitor.Resolve(resolvableObject, destinationDataSource, delegate (IVersionableImpl obj)
                    {
                        implVersionLocalConstraintItem.BoundaryNode = ((NamedItemSeabedImpl)(obj));
                    });
                }
                if ((executedRule == ChasingTechnique.Neglect))
                {
                    implVersionLocalConstraintItem.BoundaryNode = null;
                }
            }
            return implVersionLocalConstraintItem;
        }
        
        /// <summary>
        /// Creates a new object in the destination data source through the facade accessor and
        /// converts it back to this implementation type. Scalar columns are copied from this root
        /// part only when it exists, and PIPE_SIM_VERSION_INFO is set from versionInfo. The
        /// operation key and the boundary reference columns are not copied here.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            LocalConstraintItemSeabedImpl result = null;
            IDomainObject newDomainObject1 = ((LocalConstraintItemAccessor)(this.Accessor.Host.Admin.GetFacadeAccessor(this))).Create(destinationDataSource, new object[0],true);
            result = ((LocalConstraintItemSeabedImpl)(this.Accessor.Host.Admin.ToImpl<IImplLocalConstraintItem>(newDomainObject1)));
            if ((GetRootPart(EntityCreateOption.Read) != null))
            {
                // The target part is fetched with Create because the new object may not have a
                // root part yet. Values move by raw Get/Set, without the typed conversions the
                // properties apply, so flags and the constraint text are copied exactly as stored.
                IDictionaryObjectEx targetRootPart = result.GetRootPart(EntityCreateOption.Create);
                targetRootPart.Set("PIPE_SIM_VERSION_INFO", versionInfo);
                targetRootPart.Set("PIPE_SIM_ALHANATI_CHECK", GetRootPart(EntityCreateOption.Read).Get("PIPE_SIM_ALHANATI_CHECK"));
                targetRootPart.Set("PIPE_OPT_CONSTRAINT_TYPE", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_CONSTRAINT_TYPE"));
                targetRootPart.Set("PIPE_PIPT_STABLE_FLOW", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_STABLE_FLOW"));
                targetRootPart.Set("PIPE_PIPT_IS_CONTROLLED_WELL", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_IS_CONTROLLED_WELL"));
                targetRootPart.Set("PIPE_OPT_BEAN_SIZE_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_BEAN_SIZE_MAX"));
                targetRootPart.Set("PIPE_OPT_MAX_CPH_FOR_GASINJ", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_MAX_CPH_FOR_GASINJ"));
                targetRootPart.Set("PIPE_PIPT_CO2_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_CO2_MAX"));
                targetRootPart.Set("PIPE_OPT_MAX_DRAWDOWN", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_MAX_DRAWDOWN"));
                targetRootPart.Set("PIPE_PIPT_EVR_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_EVR_MAX"));
                targetRootPart.Set("PIPE_OPT_FREQ_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_FREQ_MAX"));
                targetRootPart.Set("PIPE_OPT_GASLIFT_RATE_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_GASLIFT_RATE_MAX"));
                targetRootPart.Set("PIPE_PIPT_GOR_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_GOR_MAX"));
                targetRootPart.Set("PIPE_PIPT_H2S_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_H2S_MAX"));
                targetRootPart.Set("PIPE_PIPT_INJ_GAS_RATE_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_INJ_GAS_RATE_MAX"));
                targetRootPart.Set("PIPE_PIPT_LIQUID_RATE_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_LIQUID_RATE_MAX"));
                targetRootPart.Set("PIPE_PIPT_OIL_RATE_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_OIL_RATE_MAX"));
                targetRootPart.Set("PIPE_OPT_POWER_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_POWER_MAX"));
                targetRootPart.Set("PIPE_PIPT_PRODUCEDGAS_RATE_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_PRODUCEDGAS_RATE_MAX"));
                targetRootPart.Set("PIPE_OPT_SPEED_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_SPEED_MAX"));
                targetRootPart.Set("PIPE_PIPT_TOTAL_GAS_RATE_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_TOTAL_GAS_RATE_MAX"));
                targetRootPart.Set("PIPE_PIPT_VELOCITY_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_VELOCITY_MAX"));
                targetRootPart.Set("PIPE_PIPT_WATER_RATE_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_WATER_RATE_MAX"));
                targetRootPart.Set("PIPE_OPT_WHT_MAX", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_WHT_MAX"));
                targetRootPart.Set("PIPE_OPT_BEAN_SIZE_MIN", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_BEAN_SIZE_MIN"));
                targetRootPart.Set("PIPE_PIPT_BPP_MIN", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_BPP_MIN"));
                targetRootPart.Set("PIPE_OPT_FREQ_MIN", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_FREQ_MIN"));
                targetRootPart.Set("PIPE_OPT_GASLIFT_RATE_MIN", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_GASLIFT_RATE_MIN"));
                targetRootPart.Set("PIPE_PIPT_LIQUID_RATE_MIN", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_LIQUID_RATE_MIN"));
                targetRootPart.Set("PIPE_OPT_POWER_MIN", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_POWER_MIN"));
                targetRootPart.Set("PIPE_OPT_SPEED_MIN", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_SPEED_MIN"));
                targetRootPart.Set("PIPE_PIPT_TOTAL_GAS_RATE_MIN", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_TOTAL_GAS_RATE_MIN"));
                targetRootPart.Set("PIPE_PIPT_REGENERATE_CURVES", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_REGENERATE_CURVES"));
                targetRootPart.Set("PIPE_PIPT_SIBLING_WELL_DB_KEY", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_SIBLING_WELL_DB_KEY"));
                targetRootPart.Set("PIPE_PIPT_WELL_MAY_SHUT_IN", GetRootPart(EntityCreateOption.Read).Get("PIPE_PIPT_WELL_MAY_SHUT_IN"));
                targetRootPart.Set("PIPE_SAM_ELEMENT_KEY", GetRootPart(EntityCreateOption.Read).Get("PIPE_SAM_ELEMENT_KEY"));
                targetRootPart.Set("PIPE_SAM_ELEMENT_FACTORY_NAME", GetRootPart(EntityCreateOption.Read).Get("PIPE_SAM_ELEMENT_FACTORY_NAME"));
                // Columns that no property of this class exposes are copied as well, such as the
                // name, PDA_ConnectionKey and the Sam and CF columns.
                targetRootPart.Set("PIPE_SIM_NAME", GetRootPart(EntityCreateOption.Read).Get("PIPE_SIM_NAME"));
                targetRootPart.Set("PDA_ConnectionKey", GetRootPart(EntityCreateOption.Read).Get("PDA_ConnectionKey"));
                targetRootPart.Set("SamLocalConstraintName", GetRootPart(EntityCreateOption.Read).Get("SamLocalConstraintName"));
                targetRootPart.Set("SamLocalConstraintIndex", GetRootPart(EntityCreateOption.Read).Get("SamLocalConstraintIndex"));
                targetRootPart.Set("PIPE_OPT_CF_ValueNodeName", GetRootPart(EntityCreateOption.Read).Get("PIPE_OPT_CF_ValueNodeName"));
            }
            // The new object is returned even when this object had no root part. In that case it
            // carries neither copied values nor version info.
            return result;
        }
    }
}
