/*
 * Exposes one boundary pair record as typed properties over a root dictionary part: getters read
 * with DoNotCreate, so reading never creates the part, and setters write with AlwaysCreate. Three
 * references are held in CacheReference fields: the boundary node, the operation and the well
 * stream node. Each is loaded lazily by its Getter_ method, dropped when the referenced object
 * reports deletion or when OnUncache runs, and written back as ID columns by its setter. The well
 * stream node is found by running a shared select query on the NODE entity, filtered by ID. For
 * versioning, MakeNewVersion first copies the attribute columns into a new entity, and
 * ExecuteOnDomainObjectFields then applies a cloning rule to each of the three references.
 */
using System.Collections.Generic;
using System;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public partial class BoundaryPairSeabedImpl : NamedItemSeabedImpl, IImplBoundaryPair
    {
		/// <summary>
		/// Static, so shared by every instance: the model that nodeQuery was built against, and
		/// GetNodeByIdQuery compares it by reference to decide whether the cached query can be
		/// reused.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel nodeQueryModel;
		/// <summary>
		/// Built lazily on the first GetPartToAttributePropertyPairsMap call and shared by all
		/// instances afterwards.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
		/// <summary>
		/// The NODE-by-ID select query; it is valid only for nodeQueryModel and is replaced when a
		/// different model is passed in.
		/// </summary>
		private static ISelectQuery nodeQuery;
		
        /// <summary>
        /// Wraps an existing root dictionary part; all setup is done by the base class.
        /// </summary>
        internal BoundaryPairSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Builds the object from alternating initial values instead of an existing part; again all
        /// work is in the base class.
        /// </summary>
        internal BoundaryPairSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        [UnitMeasurement("Choke_Size")]
        public double BeanSize
        {
            get
            {
                // Every scalar property follows this pattern: the getter asks for the root part
                // with DoNotCreate so a read has no side effect, and the setter asks with
                // AlwaysCreate so the first write creates the part.
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.BEAN_SIZE);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.BEAN_SIZE, value, false);
            }
        }

        /// <summary>
        /// Holds the resolved boundary node between reads; it is cleared by InvalidateBoundaryNode,
        /// by OnUncache and at the start of the setter.
        /// </summary>
        private CacheReference<IImplNamedItem> boundaryNodeCache = new CacheReference<IImplNamedItem>();
        // The object that the relationship SPOOLID primes: the node this boundary pair bounds.
        internal IImplNamedItem GetImplSpoolId()
        {
            // Same object as BoundaryNode, including its caching and deletion subscription.
            return BoundaryNode;
        }

        [Cached]
        public IImplNamedItem BoundaryNode
        {
            get
            {
                // Getter_BoundaryNode is passed as the loader; besides resolving the parent, it
                // subscribes this pair to the node's deletion.
                return boundaryNodeCache.Get(Getter_BoundaryNode);
            }
            set
            {
                // Casting to object makes this a reference comparison, so any Equals or operator
                // overload is bypassed. Setting the same instance twice does nothing the second
                // time. Setting null always runs the body, even when the node is already null.
                if (value == null || (object) value != this.BoundaryNode)
                {
                    IImplNamedItem old = this.BoundaryNode;
                    
                    // Subscribing to the new value means its later deletion reaches
                    // BoundaryNode_DataObjectDeleted and clears this cache.
                    this.SubscribeToObjectDeleted(value, this, BoundaryNode_DeletedDispatched);

                    boundaryNodeCache.Uncache();
                
                    // Columns are written only for a non-null value whose IsGood is true. For null
                    // or a value that is not good, BOUNDARY_NODE_TYPE and BOUNDARY_NODE_ID keep
                    // their earlier contents, although the cache is still set to value.
                    if (value != null && value.IsGood)
                    {
                        // The casts require value to be a NamedItemSeabedImpl; any other
                        // implementation throws InvalidCastException. The node's root part is
                        // created if missing, and its type name and ID column become this pair's
                        // link columns.
                        PutString(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.BOUNDARY_NODE_TYPE, ((AbstractDOGObject) (NamedItemSeabedImpl) value).GetRootPart(EntityCreateOption.AlwaysCreate).Type.ToString(), false, 0);
                        PutInt(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.BOUNDARY_NODE_ID, GetInt(((AbstractDOGObject) (NamedItemSeabedImpl) value).GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.ID), false);
                    }

                    // Putting value straight into the cache means the next read returns it without
                    // calling Getter_BoundaryNode.
                    boundaryNodeCache.Update(value);
                }
            }
        }

        [UnitMeasurement("Pressure")]
        public double CasingHeadPressure
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.CASING_PRESSURE);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.CASING_PRESSURE, value, false);
            }
        }

        public string CompletionName
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.COMPLETION_NAME);
            }
            set
            {
                PutString(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.COMPLETION_NAME, value, false, 255);
            }
        }

        [UnitMeasurement("Frequency")]
        public double ESPOperatingFrequency
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.ESP_OPERATING_FREQUENCY);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.ESP_OPERATING_FREQUENCY, value, false);
            }
        }

        /// <summary>
        /// Parses the stored column text with EnumHelper. The matching ConvertToString overload
        /// writes the enum name via ToString.
        /// </summary>
        public static FlowDirectionType ConvertToFlowDirectionType(string originalValue)
        {
            return EnumHelper.FromString<FlowDirectionType>(originalValue);
        }

        public static string ConvertToString(FlowDirectionType originalValue)
        {
            return originalValue.ToString();
        }

        public FlowDirectionType FlowDirectionType
        {
            get
            {
                return ConvertToFlowDirectionType(GetString(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.FLOW_DIRECTION_TYPE));
            }
            set
            {
                PutString(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.FLOW_DIRECTION_TYPE, ConvertToString(value), false, 64);
            }
        }

        public static FlowRateType ConvertToFlowRateType(string originalValue)
        {
            return EnumHelper.FromString<FlowRateType>(originalValue);
        }

        public static string ConvertToString(FlowRateType originalValue)
        {
            return originalValue.ToString();
        }

        public FlowRateType FlowRateType
        {
            get
            {
                // FlowRateType lives in the BOUNDARY_NODE_IO column rather than in a column named
                // after the property; the attribute map and MakeNewVersion use that same column.
                return ConvertToFlowRateType(GetString(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.BOUNDARY_NODE_IO));
            }
            set
            {
                PutString(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.BOUNDARY_NODE_IO, ConvertToString(value), false, 64);
            }
        }

        [UnitMeasurement("Gas_Flowrate")]
        public double GasFlowRate
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.GAS_RATE);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.GAS_RATE, value, false);
            }
        }

        [UnitMeasurement("Gas_To_Liquid_Ratio")]
        public double GLR
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.GLR);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.GLR, value, false);
            }
        }

        public static GasOilRatioType ConvertToGasOilRatioType(string originalValue)
        {
            return EnumHelper.FromString<GasOilRatioType>(originalValue);
        }

        public static string ConvertToString(GasOilRatioType originalValue)
        {
            return originalValue.ToString();
        }

        [UnitMeasurement("Gas_To_Liquid_Ratio")]
        public double GOR
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.GOR);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.GOR, value, false);
            }
        }

        [UnitMeasurement("Gas_To_Liquid_Ratio")]
        public double GWR
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.GWR);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.GWR, value, false);
            }
        }

        [UnitMeasurement("Gas_Flowrate")]
        public double InjectionRate
        {
            get
            {
                // The column is named here with a string literal instead of a Configuration
                // constant.
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), "RATE2");
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), "RATE2", value, false);
            }
        }

        public override Type InterfaceType
        {
            // Every instance reports IImplBoundaryPair as its interface, whatever the runtime
            // type.
            get { return typeof(IImplBoundaryPair); }
        }

        public bool IsBottomCompletion
        {
            get
            {
                // The flag is stored as an integer. Any nonzero value reads as true (for example,
                // a stored 2 gives true), while the setter only ever writes 0 or 1.
                int value = GetInt(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.BOTTOM_COMPLETION);
                bool outReturn = false;

                if (value != 0)
                {
                    outReturn = true;
                }

                return outReturn;
            }
            set
            {
                int outBoolean = 0;
                if (value)
                {
                    outBoolean = 1;
                }
                PutInt(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.BOTTOM_COMPLETION, outBoolean, false);
            }
        }

        public bool IsSurfaceCondition
        {
            get
            {
                // Same integer encoding as IsBottomCompletion: nonzero reads true, and the setter
                // writes 1 or 0.
                int value = GetInt(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.SURFACE_CONDITION);
                bool outReturn = false;

                if (value != 0)
                {
                    outReturn = true;
                }

                return outReturn;
            }
            set
            {
                int outBoolean = 0;
                if (value)
                {
                    outBoolean = 1;
                }
                PutInt(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.SURFACE_CONDITION, outBoolean, false);
            }
        }

        public DateTime LastChanged
        {
            get
            {
                // Stored as a date column through GetDate and PutDate, with no conversion in this
                // class.
                return GetDate(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.LAST_CHANGED);
            }
            set
            {
                PutDate(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.LAST_CHANGED, value, false);
            }
        }

        [UnitMeasurement("Liquid_To_Gas_Ratio")]
        public double LGR
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.LGR);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.LGR, value, false);
            }
        }

        [UnitMeasurement("Liquid_Flowrate")]
        public double LiquidFlowRate
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.LIQUID_RATE);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.LIQUID_RATE, value, false);
            }
        }

        [UnitMeasurement("True_Vertical_Depth")]
        public double LiquidLevel
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.LIQ_LEVEL);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.LIQ_LEVEL, value, false);
            }
        }

        [UnitMeasurement("Mass_Flowrate")]
        public double MassFlowRate
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.MASS_RATE);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.MASS_RATE, value, false);
            }
        }

        [UnitMeasurement("Liquid_To_Gas_Ratio")]
        public double OGR
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.OGR);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.OGR, value, false);
            }
        }

        /// <summary>
        /// Cache for the owning operation; it is cleared by InvalidateOperation, by OnUncache and
        /// at the start of the setter.
        /// </summary>
        private CacheReference<IImplOperation> operationCache = new CacheReference<IImplOperation>();
        [Cached]
        public IImplOperation Operation
        {
            get
            {
                // Getter_Operation is the loader and also subscribes this pair to the operation's
                // deletion.
                return operationCache.Get(Getter_Operation);
            }
            set
            {
                // Same reference-equality guard as BoundaryNode: assigning the current instance
                // again is a no-op, and null always runs the body.
                if (value == null || (object) value != this.Operation)
                {
                    // Read before the cache is cleared below, so old is the previous operation,
                    // whether cached or freshly loaded.
                    IImplOperation old = this.Operation;
                    
                    this.SubscribeToObjectDeleted(value, this, Operation_DeletedDispatched);

                    operationCache.Uncache();
                
                    // The casts require an OperationSeabedImpl. The operation's root type and ID
                    // go into OBJECT_TYPE and OBJECT_ID; a null or not-good value leaves those
                    // columns unchanged.
                    if (value != null && value.IsGood)
                    {
                        PutString(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.OBJECT_TYPE, ((AbstractDOGObject) (OperationSeabedImpl) value).GetRootPart(EntityCreateOption.AlwaysCreate).Type.ToString(), false, 0);
                        PutInt(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.OBJECT_ID, GetInt(((AbstractDOGObject) (OperationSeabedImpl) value).GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.ID), false);
                    }
                    // The previous operation and the new one both drop their cached boundary
                    // conditions and raise a BoundaryPairs collection change. That way, both sides
                    // rebuild their lists after the pair moves. A null old or new value is
                    // skipped.
                    if ((OperationSeabedImpl) old != null)
                    {
                        ((OperationSeabedImpl) old).UncacheBoundaryConditions(false);
                        ((AbstractDOGObject) (OperationSeabedImpl) old).RaiseCollectionChanged(Configuration.BoundaryPairs);
                    }
                    if ((OperationSeabedImpl) value != null)
                    {
                        ((OperationSeabedImpl) value).UncacheBoundaryConditions(false);
                        ((AbstractDOGObject) (OperationSeabedImpl) value).RaiseCollectionChanged(Configuration.BoundaryPairs);
                    }

                    // The new operation is cached directly and is returned by the next read
                    // without calling Getter_Operation.
                    operationCache.Update(value);
                }
            }
        }

        /// <summary>
        /// Same DoNotCreate read and AlwaysCreate write pattern as the other scalar columns.
        /// </summary>
        [UnitMeasurement("Motor_Speed")]
        public double PCPOperatingSpeed
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.PCP_OPERATING_SPEED);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.PCP_OPERATING_SPEED, value, false);
            }
        }

        [UnitMeasurement("Pressure")]
        public double Pressure
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.PRESSURE);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.PRESSURE, value, false);
            }
        }

        /// <summary>
        /// Returns the DataModelType name (hierarchy) of the root object (IDictionaryObject).
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                // A new StringDataModelType is built on every access, always named with the
                // BOUNDARY_PAIR constant.
                return new StringDataModelType(Configuration.BOUNDARY_PAIR);
            }
        }

        [UnitMeasurement("Temperature")]
        public double Temperature
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.TEMPERATURE);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.TEMPERATURE, value, false);
            }
        }

        public GasOilRatioType UseGasRatio
        {
            get
            {
                // Read via ConvertToGasOilRatioType and written as the enum name, in the USE_GOR
                // column.
                return ConvertToGasOilRatioType(GetString(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.USE_GOR));
            }
            set
            {
                PutString(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.USE_GOR, ConvertToString(value), false, 64);
            }
        }

        public bool UsePQCurve
        {
            get
            {
                // Nonzero means true, and the setter stores only 1 or 0.
                int value = GetInt(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.USE_PQ_CURVE);
                bool outReturn = false;

                if (value != 0)
                {
                    outReturn = true;
                }

                return outReturn;
            }
            set
            {
                int outBoolean = 0;
                if (value)
                {
                    outBoolean = 1;
                }
                PutInt(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.USE_PQ_CURVE, outBoolean, false);
            }
        }

        public static GasWaterRatioType ConvertToGasWaterRatioType(string originalValue)
        {
            return EnumHelper.FromString<GasWaterRatioType>(originalValue);
        }

        public static string ConvertToString(GasWaterRatioType originalValue)
        {
            return originalValue.ToString();
        }

        public GasWaterRatioType UseWaterRatio
        {
            get
            {
                // Read via ConvertToGasWaterRatioType from the USE_WGR column, and written back as
                // the enum name.
                return ConvertToGasWaterRatioType(GetString(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.USE_WGR));
            }
            set
            {
                PutString(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.USE_WGR, ConvertToString(value), false, 64);
            }
        }

        [UnitMeasurement("Water_Cut")]
        public double WaterCut
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.WATER_CUT);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.WATER_CUT, value, false);
            }
        }

        /// <summary>
        /// Cache for the well stream source. Unlike the other two references, it is loaded by a
        /// query on NODE rather than through a half-association.
        /// </summary>
        private CacheReference<IImplSource> wellStreamNodeCache = new CacheReference<IImplSource>();
        [Cached]
        public IImplSource WellStreamNode
        {
            get
            {
                // Getter_WellStreamNode queries by the stored ID and subscribes to the deletion of
                // the result.
                return wellStreamNodeCache.Get(Getter_WellStreamNode);
            }
            set
            {
                // Reference-equality guard, as in the other relationship setters: the same
                // instance again is ignored, and null always proceeds.
                if (value == null || (object) value != this.WellStreamNode)
                {
                    IImplSource old = this.WellStreamNode;

                    // Subscribes to the new value's deletion so that deleting the source clears
                    // this cache through WellStreamNode_DataObjectDeleted.
                    this.SubscribeToObjectDeleted(value, this, WellStreamNode_DeletedDispatched);
                    wellStreamNodeCache.Uncache();

                    // The ID is written only when the value is non-null and good and already has a
                    // root part, because DoNotCreate is used here. The cast requires a
                    // SourceSeabedImpl.
                    if (value != null && value.IsGood && ((AbstractDOGObject)(SourceSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
                    {
                        PutColumn(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.WELL_STREAM_ID, ((AbstractDOGObject)(SourceSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt(Configuration.ID));
                    }
                    else
                    {
                        // Unlike the BoundaryNode and Operation setters, this one clears its
                        // column. Null, a value that is not good, or a source with no root part
                        // all set WELL_STREAM_ID to null.
                        PutColumn(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.WELL_STREAM_ID, null);
                    }

                    // The cache takes value even when the column was cleared, so a source without
                    // a root part stays readable until the next uncache.
                    wellStreamNodeCache.Update(value);
                }
            }
        }

        [UnitMeasurement("Liquid_To_Gas_Ratio")]
        public double WGR
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.WGR);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.AlwaysCreate), Configuration.WGR, value, false);
            }
        }

        /// <summary>
        /// The deletion dispatcher passes the subscribing pair as TargetObject. The cast requires
        /// that target to be a BoundaryPairSeabedImpl, and the deleted object is forwarded to the
        /// instance handler.
        /// </summary>
        private static void BoundaryNode_DeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs dispatchedEventArgs)
        {
            ((BoundaryPairSeabedImpl) dispatchedEventArgs.TargetObject).BoundaryNode_DataObjectDeleted(dispatchedEventArgs.DeletedObject, null);
        }

        /// <summary>
        /// Forwards the deleted well stream source to the instance that subscribed, which is
        /// carried in TargetObject.
        /// </summary>
        private static void WellStreamNode_DeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs dispatchedEventArgs)
        {
            ((BoundaryPairSeabedImpl) dispatchedEventArgs.TargetObject).WellStreamNode_DataObjectDeleted(dispatchedEventArgs.DeletedObject, null);
        }

        /// <summary>
        /// Forwards the deleted operation to the subscribing pair, which is carried in
        /// TargetObject.
        /// </summary>
        private static void Operation_DeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs dispatchedEventArgs)
        {
            ((BoundaryPairSeabedImpl) dispatchedEventArgs.TargetObject).Operation_DataObjectDeleted(dispatchedEventArgs.DeletedObject, null);
        }

        private void BoundaryNode_DataObjectDeleted(object o, EventArgs eventArgs)
        {
            // The deleted object must implement IDictionaryObjectEx, or the cast throws.
            IDictionaryObjectEx dictionaryObject = ((IDictionaryObjectEx) o);
            // The cache is dropped only when the Deleted flag bit is set, so notifications for
            // objects not flagged as deleted leave it alone. Other state bits may be set as well.
            if (((dictionaryObject.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted))
            {
                InvalidateBoundaryNode(true);
            }
        }

        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> relationshipsCollection)
        {
            // The boundary pair accessor's OnRemove can veto first. A false result stops the check
            // before the base class examines relationships.
            if (!((BoundaryPairSeabedImplAccessor) GetImplAccessor<IImplBoundaryPair>(DataSource)).OnRemove(this))
            {
                return false;
            }
            // Reached only after OnRemove agrees; the base class then decides, using the given
            // relationships collection.
            return base.CanDelete(relationshipsCollection);
        }

        internal override bool Delete()
        {
            // A new, empty collection is created for each delete attempt.
            DomainObjectCollection<AbstractDOGObject> relationshipsCollection = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

            // The same collection instance is passed to CanDelete and then to base.Delete, so
            // whatever the check puts into it is what the delete works on.
            if (!CanDelete(relationshipsCollection))
            {
                return false;
            }

            return base.Delete(relationshipsCollection);
        }

        /// <summary>
        /// The typed IEquatable comparison is routed to Equals(object), so both forms give the same
        /// answer.
        /// </summary>
        bool IEquatable<IImplBoundaryPair>.Equals(IImplBoundaryPair value)
        {
            return Equals((object) value);
        }

        private IImplNamedItem Getter_BoundaryNode()
        {
            // Stays null when the root part does not exist; the half-association is then not
            // queried.
            IImplNamedItem rhs = null;
            if (GetRootPart(EntityCreateOption.DoNotCreate) != null)
	        {
		        // The boundary node is resolved as the half-association parent named by
		        // BOUNDARY_NODE on the root part.
		        rhs = GetHalfAssocParent<IImplNamedItem>(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.BOUNDARY_NODE);
	        }
            
            // Runs even when rhs is null, so the subscription call must accept a null object.
            this.SubscribeToObjectDeleted(rhs, this, BoundaryNode_DeletedDispatched);
            return rhs;
        }

        private IImplOperation Getter_Operation()
        {
            // Null when there is no root part; otherwise the parent is found through the OPERATION
            // half-association.
            IImplOperation rhs = null;
            if (GetRootPart(EntityCreateOption.DoNotCreate) != null)
	        {
		        rhs = GetHalfAssocParent<IImplOperation>(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.OPERATION);
	        }
            
            // Subscribes this pair to the loaded operation's deletion, which reaches
            // Operation_DataObjectDeleted.
            this.SubscribeToObjectDeleted(rhs, this, Operation_DeletedDispatched);
            return rhs;
        }

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // The map is built only once and then shared; later calls return the same instance.
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                
                // There are 39 entries, matching the initial capacity. Adding a key twice makes
                // Dictionary.Add throw ArgumentException, so a new entry needs a distinct
                // constant.
                Dictionary<string, IList<string>> attributePropertyPairs = new Dictionary<string, IList<string>>(39);
                attributePropertyPairs.Add(Configuration.USE_PQ_CURVE, new string[] { Configuration.USE_PQ_CURVE });
                attributePropertyPairs.Add(Configuration.USE_GOR, new string[] { Configuration.USE_GOR });
                attributePropertyPairs.Add(Configuration.USE_WGR, new string[] { Configuration.USE_WGR });
                attributePropertyPairs.Add(Configuration.SURFACE_CONDITION, new string[] { Configuration.SURFACE_CONDITION });
                attributePropertyPairs.Add(Configuration.TEMPERATURE, new string[] { Configuration.TEMPERATURE });
                attributePropertyPairs.Add(Configuration.PRESSURE, new string[] { Configuration.PRESSURE });
                attributePropertyPairs.Add(Configuration.GAS_RATE, new string[] { Configuration.GAS_RATE });
                attributePropertyPairs.Add(Configuration.LIQUID_RATE, new string[] { Configuration.LIQUID_RATE });
                attributePropertyPairs.Add(Configuration.MASS_RATE, new string[] { Configuration.MASS_RATE });
                attributePropertyPairs.Add(Configuration.GOR, new string[] { Configuration.GOR });
                attributePropertyPairs.Add(Configuration.OGR, new string[] { Configuration.OGR });
                attributePropertyPairs.Add(Configuration.GLR, new string[] { Configuration.GLR });
                attributePropertyPairs.Add(Configuration.LGR, new string[] { Configuration.LGR });
                attributePropertyPairs.Add(Configuration.WATER_CUT, new string[] { Configuration.WATER_CUT });
                attributePropertyPairs.Add(Configuration.GWR, new string[] { Configuration.GWR });
                attributePropertyPairs.Add(Configuration.WGR, new string[] { Configuration.WGR });
                attributePropertyPairs.Add(Configuration.BOUNDARY_NODE_IO, new string[] { Configuration.BOUNDARY_NODE_IO });
                attributePropertyPairs.Add(Configuration.COMPLETION_NAME, new string[] { Configuration.COMPLETION_NAME });
                attributePropertyPairs.Add(Configuration.BOTTOM_COMPLETION, new string[] { Configuration.BOTTOM_COMPLETION });
                attributePropertyPairs.Add(Configuration.CASING_PRESSURE, new string[] { Configuration.CASING_PRESSURE });
                attributePropertyPairs.Add(Configuration.LIQ_LEVEL, new string[] { Configuration.LIQ_LEVEL });
                attributePropertyPairs.Add(Configuration.RATE2, new string[] { Configuration.RATE2 });
                attributePropertyPairs.Add(Configuration.ESP_OPERATING_FREQUENCY, new string[] { Configuration.ESP_OPERATING_FREQUENCY });
                attributePropertyPairs.Add(Configuration.PCP_OPERATING_SPEED, new string[] { Configuration.PCP_OPERATING_SPEED });
                attributePropertyPairs.Add(Configuration.BEAN_SIZE, new string[] { Configuration.BEAN_SIZE });
                attributePropertyPairs.Add(Configuration.LAST_CHANGED, new string[] { Configuration.LAST_CHANGED });
                attributePropertyPairs.Add(Configuration.FLOW_DIRECTION_TYPE, new string[] { Configuration.FLOW_DIRECTION_TYPE });
                attributePropertyPairs.Add(Configuration.OPERATION_START_YEAR, new string[] { Configuration.OPERATION_START_YEAR });
                attributePropertyPairs.Add(Configuration.OPERATION_START_MONTH, new string[] { Configuration.OPERATION_START_MONTH });
                // From here on, the link columns map to the relationship properties they back. For
                // example, OBJECT_ID and OBJECT_TYPE both map to OPERATION, the two BOUNDARY_NODE
                // columns map to BOUNDARY_NODE, and WELL_STREAM_ID maps to WellStreamNode.
                attributePropertyPairs.Add(Configuration.ID, new string[] { Configuration.ID });
                attributePropertyPairs.Add(Configuration.REFERENCE_ITEM_ID, new string[] { Configuration.REFERENCE_ITEM });
                attributePropertyPairs.Add(Configuration.PARENT_ITEM_ID, new string[] { Configuration.PARENT_ITEM });
                attributePropertyPairs.Add(Configuration.LINKED_ITEM_ID, new string[] { Configuration.LINKED_ITEM });
                attributePropertyPairs.Add(Configuration.OWNER_ITEM_ID, new string[] { Configuration.OWNER_ITEM });
                attributePropertyPairs.Add(Configuration.OBJECT_ID, new string[] { Configuration.OPERATION });
                attributePropertyPairs.Add(Configuration.OBJECT_TYPE, new string[] { Configuration.OPERATION });
                attributePropertyPairs.Add(Configuration.BOUNDARY_NODE_ID, new string[] { Configuration.BOUNDARY_NODE });
                attributePropertyPairs.Add(Configuration.BOUNDARY_NODE_TYPE, new string[] { Configuration.BOUNDARY_NODE });
                attributePropertyPairs.Add(Configuration.WELL_STREAM_ID, new string[] { "WellStreamNode" });

                // All attributes live on the root part, which is keyed by the empty string; no
                // other part names are registered.
                partToAttributePropertyPairsMap.Add(string.Empty, attributePropertyPairs);
            }
            return partToAttributePropertyPairsMap;
        }

        private IImplSource Getter_WellStreamNode()
        {
            IImplSource rhs = null;
            // DBNull, not null, is the missing-ID marker. With no root part, or with a DBNull
            // column value, no query runs and the result is null.
            object nodeIdValue = System.DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DoNotCreate);
            
            if (rootPart != null)
            {
                nodeIdValue = rootPart.Get(Configuration.WELL_STREAM_ID);
            }
            if ((nodeIdValue) != System.DBNull.Value)
            {
                ISelectQuery query = null;
                // Gets the shared NODE query for the current metamodel, which is rebuilt only when
                // the model changes.
                query = GetNodeByIdQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (rhs == null)
                {
                    // The stored ID is bound as an INTEGER value to the query's single parameter.
                    // The query's table reference tells QueryEntity which entity to materialise as
                    // the IImplSource.
                    rhs = QueryEntity<IImplSource>((ISimpleTableReference) ((IQuery) query).TableReference, query, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(nodeIdValue, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "1")) });
                }
            }

            // The subscription is made for null results as well, mirroring the other loaders.
            this.SubscribeToObjectDeleted(rhs, this, WellStreamNode_DeletedDispatched);
            return rhs;
        }

        protected override void OnUncache()
        {
            // The base class uncaches first, then all three relationship caches are dropped, so
            // each relationship reloads on its next read.
            base.OnUncache();

            InvalidateOperation(false);
            InvalidateBoundaryNode(false);
            InvalidateWellStreamNode(false);
        }
        
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetNodeByIdQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
	        // The query is reused only while the same model instance is passed in. Example: calls
	        // with M, M, M2 build once for M, reuse it once, then rebuild for M2 and replace the
	        // cache.
	        if (nodeQuery != null && model == nodeQueryModel)
	        {
		        return nodeQuery;
	        }
	        // Looks up the NODE entity in the given metamodel and gives it the table alias "a" for
	        // the column references.
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entityDefinition = model.GetEntity("NODE");
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entityDefinition, "a");
	        // Nine NODE attributes are selected in this order, with the ID last; the result is
	        // materialised from these columns.
	        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] { queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("NODE_ID"), table), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("NODE_NAME"), table), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("CN_NODE_NAME"), table), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DESCRIPTION"), table), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("FIXED_VOIDAGE"), table), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("CN_FIXED_VOIDAGE"), table), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("NODE_GROUP"), table), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("OPERATION_ID"), table), queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ID"), table) });
	        // The filter compares the NODE ID with parameter 0. Getter_WellStreamNode fills that
	        // parameter with the stored well stream ID on each execution.
	        nodeQuery = queryFactory.CreateSelectQuery(attributeExpression, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ID"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "1", 0)), null);
	        // The model is recorded with the new query so the next call can tell whether the query
	        // is still valid.
	        nodeQueryModel = model;
	        return nodeQuery;
        }

        internal void InvalidateBoundaryNode(bool isFirstLevel)
        {
            // Only the cache is cleared; the stored columns stay, and the next read reloads
            // through Getter_BoundaryNode.
            boundaryNodeCache.Uncache();
        }

        private void Operation_DataObjectDeleted(object o, EventArgs eventArgs)
        {
            // The cast requires the deleted object to be an IDictionaryObjectEx.
            IDictionaryObjectEx dictionaryObject = ((IDictionaryObjectEx) o);
            // Only objects carrying the Deleted state bit clear the operation cache.
            if (((dictionaryObject.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted))
            {
                InvalidateOperation(true);
            }
        }

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // No part names are recognised, so every name returns false and no part is attached.
            switch (partName)
            {
                default:
                    return false;
            }
        }

        internal void InvalidateOperation(bool isFirstLevel)
        {
            // Drops the cached operation; the next read resolves it again through
            // Getter_Operation.
            operationCache.Uncache();
        }

        internal void InvalidateWellStreamNode(bool isFirstLevel)
        {
            // Drops the cached source; the next read queries NODE again using WELL_STREAM_ID.
            wellStreamNodeCache.Uncache();
        }

        private void WellStreamNode_DataObjectDeleted(object o, EventArgs eventArgs)
        {
            IDictionaryObjectEx dictionaryObject = ((IDictionaryObjectEx) o);
            // The cache is dropped only when the deleted object carries the Deleted flag.
            if (((dictionaryObject.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted))
            {
                InvalidateWellStreamNode(true);
            }
        }

        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // The cast throws if implVersion is another non-null type; a null target returns null
            // before any field is visited.
            BoundaryPairSeabedImpl implVersionBoundaryPair = (BoundaryPairSeabedImpl) implVersion;
            
            if (implVersionBoundaryPair == null)
            {
                return null;
            }        
            // A reference that is null on the source is skipped, so the target keeps whatever it
            // had. The rule is looked up on implVersion, keyed by the relationship name.
            if (this.Operation != null)
	        {
		        ChasingTechnique cloningTechnique = implVersion.GetCloningRule(Configuration.OPERATION, cloningContext);
		        
		        if (cloningTechnique == ChasingTechnique.CloneImmediately)
		        {
			        OperationSeabedImpl fromField = (OperationSeabedImpl) this.Operation;
			        
			        // The assignment goes through the target's Operation setter, so it writes
			        // OBJECT_TYPE and OBJECT_ID and updates both operations' BoundaryPairs.
			        implVersionBoundaryPair.Operation = (IImplOperation) visitor.Execute(fromField, destinationDataSource);
		        }
		        if (cloningTechnique == ChasingTechnique.ResolveLater)
		        {
			        OperationSeabedImpl fromField = (OperationSeabedImpl) this.Operation;
			        
			        // The visitor calls this delegate later with the resolved copy; only then is
			        // the target's Operation set.
			        visitor.Resolve(fromField, destinationDataSource, delegate(IVersionableImpl obj) { 
			        	implVersionBoundaryPair.Operation = (OperationSeabedImpl)obj;
			        }
			        );
		        }
		        // SetToNull clears the target's Operation. Since the setter leaves the ID columns
		        // alone for null, only the cache changes. Any rule other than these three leaves
		        // the field untouched.
		        if (cloningTechnique == ChasingTechnique.SetToNull)
		        {
			        implVersionBoundaryPair.Operation = null;
		        }
	        }
	        if (this.BoundaryNode != null)
	        {
		        // Same three-way handling as Operation, driven by the BOUNDARY_NODE cloning rule.
		        ChasingTechnique cloningTechnique = implVersion.GetCloningRule(Configuration.BOUNDARY_NODE, cloningContext);
		        if (cloningTechnique == ChasingTechnique.CloneImmediately)
		        {
			        NamedItemSeabedImpl fromField = (NamedItemSeabedImpl) this.BoundaryNode;
			        
			        // Set through the BoundaryNode setter, which writes the type and ID columns of
			        // the cloned node.
			        implVersionBoundaryPair.BoundaryNode = (IImplNamedItem) visitor.Execute(fromField, destinationDataSource);
		        }
		        if (cloningTechnique == ChasingTechnique.ResolveLater)
		        {
			        NamedItemSeabedImpl fromField = (NamedItemSeabedImpl) this.BoundaryNode;
			        
			        // The target's BoundaryNode is assigned only when the visitor resolves the
			        // copy.
			        visitor.Resolve(fromField, destinationDataSource, delegate(IVersionableImpl obj) { 
			        	implVersionBoundaryPair.BoundaryNode = (NamedItemSeabedImpl)obj;
			        }
			        );
		        }
		        if (cloningTechnique == ChasingTechnique.SetToNull)
		        {
			        implVersionBoundaryPair.BoundaryNode = null;
		        }
	        }
	        if (WellStreamNode != null)
	        {
		        // The rule key here is the WellStreamNode property name, the same name the
		        // attribute map uses for WELL_STREAM_ID.
		        ChasingTechnique cloningTechnique = implVersion.GetCloningRule("WellStreamNode", cloningContext);
		        
		        if (cloningTechnique == ChasingTechnique.CloneImmediately)
		        {
			        SourceSeabedImpl fromField = (SourceSeabedImpl) this.WellStreamNode;
			        
			        // Set through the WellStreamNode setter, which writes the clone's ID, or null
			        // if the clone has no root part.
			        implVersionBoundaryPair.WellStreamNode = (IImplSource) visitor.Execute(fromField, destinationDataSource);
		        }
		        if (cloningTechnique == ChasingTechnique.ResolveLater)
		        {
			        SourceSeabedImpl fromField = (SourceSeabedImpl) this.WellStreamNode;
			        
			        // The assignment waits until the visitor resolves the source copy.
			        visitor.Resolve(fromField, destinationDataSource, delegate(IVersionableImpl obj) { 
			        	implVersionBoundaryPair.WellStreamNode = (SourceSeabedImpl)obj;
			        }
			        );
		        }
		        if (cloningTechnique == ChasingTechnique.SetToNull)
		        {
			        // Unlike the other two references, setting null here also clears
			        // WELL_STREAM_ID in the target's root part.
			        implVersionBoundaryPair.WellStreamNode = null;
		        }
	        }
	        
            return implVersionBoundaryPair;
        }

        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            BoundaryPairSeabedImpl newlyCreatedEntity = null;
            
	        // Creates a new pair in the destination data source through the facade accessor, with
	        // no initial values, then converts it to its implementation type.
	        IDomainObject newDomainObject = ((BoundaryPairAccessor) (this.Accessor.Host.Admin.GetFacadeAccessor(this))).Create(destinationDataSource, new object[0], true);
	        newlyCreatedEntity = (BoundaryPairSeabedImpl) this.Accessor.Host.Admin.ToImpl<IImplBoundaryPair>(newDomainObject);

            // With no source root part, the new entity is returned without any copied values or
            // version information.
            if (GetRootPart(EntityCreateOption.DoNotCreate) != null)
	        {
		        IDictionaryObjectEx newRootPart = newlyCreatedEntity.GetRootPart(EntityCreateOption.AlwaysCreate);
		        // The version information is stored first, then the source's raw column values are
		        // copied one by one without conversion.
		        newRootPart.Set(Configuration.VERSION_INFORMATION, versionInfo);
		        newRootPart.Set(Configuration.BEAN_SIZE, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.BEAN_SIZE));
		        newRootPart.Set(Configuration.CASING_PRESSURE, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.CASING_PRESSURE));
		        newRootPart.Set(Configuration.COMPLETION_NAME, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.COMPLETION_NAME));
		        newRootPart.Set(Configuration.ESP_OPERATING_FREQUENCY, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.ESP_OPERATING_FREQUENCY));
		        newRootPart.Set(Configuration.FLOW_DIRECTION_TYPE, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.FLOW_DIRECTION_TYPE));
		        newRootPart.Set(Configuration.BOUNDARY_NODE_IO, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.BOUNDARY_NODE_IO));
		        newRootPart.Set(Configuration.GAS_RATE, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.GAS_RATE));
		        newRootPart.Set(Configuration.GLR, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.GLR));
		        newRootPart.Set(Configuration.GOR, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.GOR));
		        newRootPart.Set(Configuration.GWR, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.GWR));
		        newRootPart.Set(Configuration.RATE2, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.RATE2));
		        newRootPart.Set(Configuration.BOTTOM_COMPLETION, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.BOTTOM_COMPLETION));
		        newRootPart.Set(Configuration.SURFACE_CONDITION, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.SURFACE_CONDITION));
		        newRootPart.Set(Configuration.LAST_CHANGED, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.LAST_CHANGED));
		        newRootPart.Set(Configuration.LGR, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.LGR));
		        newRootPart.Set(Configuration.LIQUID_RATE, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.LIQUID_RATE));
		        newRootPart.Set(Configuration.LIQ_LEVEL, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.LIQ_LEVEL));
		        newRootPart.Set(Configuration.MASS_RATE, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.MASS_RATE));
		        newRootPart.Set(Configuration.OGR, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.OGR));
		        newRootPart.Set(Configuration.PCP_OPERATING_SPEED, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.PCP_OPERATING_SPEED));
		        newRootPart.Set(Configuration.PRESSURE, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.PRESSURE));
		        newRootPart.Set(Configuration.TEMPERATURE, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.TEMPERATURE));
		        newRootPart.Set(Configuration.USE_GOR, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.USE_GOR));
		        newRootPart.Set(Configuration.USE_PQ_CURVE, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.USE_PQ_CURVE));
		        newRootPart.Set(Configuration.USE_WGR, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.USE_WGR));
		        newRootPart.Set(Configuration.WATER_CUT, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.WATER_CUT));
		        newRootPart.Set(Configuration.WGR, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.WGR));
		        // The link columns OBJECT_ID, OBJECT_TYPE, BOUNDARY_NODE_ID, BOUNDARY_NODE_TYPE
		        // and WELL_STREAM_ID are not in this list. They are written only when the
		        // relationship setters run.
		        newRootPart.Set(Configuration.OPERATION_START_MONTH, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.OPERATION_START_MONTH));
		        newRootPart.Set(Configuration.OPERATION_START_YEAR, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.OPERATION_START_YEAR));
		        newRootPart.Set(Configuration.ORDINAL, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.ORDINAL));
		        newRootPart.Set(Configuration.OVERRIDE_FLAG, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.OVERRIDE_FLAG));
		        newRootPart.Set(Configuration.PARENT_ITEM_ID, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.PARENT_ITEM_ID));
		        newRootPart.Set(Configuration.REFERENCE_ITEM_ID, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.REFERENCE_ITEM_ID));
		        newRootPart.Set(Configuration.STATUS, GetRootPart(EntityCreateOption.DoNotCreate).Get(Configuration.STATUS));
	        }

            return newlyCreatedEntity;
        }

        internal IImplNamedItem Internal_BoundaryNode_Getter()
        {
            // Resolves the boundary node directly, skipping the cache, the deletion subscription
            // and the root-part null check done in Getter_BoundaryNode.
            return GetHalfAssocParent<IImplNamedItem>(GetRootPart(EntityCreateOption.DoNotCreate), Configuration.BOUNDARY_NODE); 
        }
     }
}
