/*
 * Holds a measured data point whose four readings (liquid holdup, measured depth, pressure,
 * temperature) are columns of a root dictionary part, and whose links to a flowline and a well
 * calibration operation are stored as integer ClassId columns on that part. Each link getter turns
 * its stored ClassId into an object through a cached select query, trying
 * ModelCalibrationOperation rows first and ModelItem rows second, and keeps the result in its own
 * cache reference. That cache is cleared on reassignment, on uncache, or when the linked object
 * reports deletion. Setters write the new ClassId and make both the old and new operation refresh
 * their child collections. Other members handle delete checks, the column-to-property map, link
 * cloning and copying columns into a new version.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Hosting = Velroren.Production.Engineering.Model.Infrastructure.Hosting;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Generated class MeasuredDataPointSeabedImpl.
	/// </summary>
	[ExcludeFromCodeCoverage]
	
	public class MeasuredDataPointSeabedImpl : ModelItemSeabedImpl, IImplMeasuredDataPoint, IEquatable<IImplMeasuredDataPoint>
	{
	    /// <summary>
	    /// Built on the first call to GetPartToAttributePropertyPairsMap and then shared by every
	    /// instance, since it is static.
	    /// </summary>
	    private static IDictionary<string, IDictionary<string, IList<string>>> metaAttributeNameToPropertyMapFromPartDictionaryName;
	    /// <summary>
	    /// The metamodel passed to the last query build; QueryByForeignKey and QueryByKey both
	    /// compare against it and both overwrite it.
	    /// </summary>
	    private static IModel _queryCacheAlphaKey;
	    /// <summary>
	    /// Static select against ModelCalibrationOperation, reused while the metamodel matches
	    /// _queryCacheAlphaKey.
	    /// </summary>
	    private static ISelectQuery queryByForeignKey;
	    /// <summary>
	    /// Static select against ModelItem, the fallback lookup, reused under the same metamodel
	    /// check.
	    /// </summary>
	    private static ISelectQuery queryByKey;
		
		#region Constructor methods
		/// <summary>
		/// Wraps an existing root dictionary part; all setup is done by the base class.
		/// </summary>
		internal MeasuredDataPointSeabedImpl(Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Toolkit.Common.AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}
		/// <summary>
		/// Creates the object from alternating initial value pairs, passed unchanged to the base
		/// class.
		/// </summary>
		internal MeasuredDataPointSeabedImpl(Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Toolkit.Common.AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}
		#endregion
		
		#region Association Caches
		/// <summary>
		/// Resolved flowline operation; emptied by Uncache and filled either by the getter's
		/// delegate or directly by the setter's Update.
		/// </summary>
		private Toolkit.Common.CacheReference<IImplModelCalibrationOperation> flowlineModelCalibrationOperationCache = new Toolkit.Common.CacheReference<IImplModelCalibrationOperation>();
		/// <summary>
		/// Resolved well operation, kept under the same rules as the flowline cache.
		/// </summary>
		private Toolkit.Common.CacheReference<IImplModelCalibrationOperation> wellModelCalibrationOperationCache = new Toolkit.Common.CacheReference<IImplModelCalibrationOperation>();
		
		#endregion

		#region Association Relationships
		/// <summary>
		/// The getter resolves the link from the FlowlineModelCalibrationOperation column; the
		/// setter writes that column and notifies the operations involved.
		/// </summary>
		[Cached]
		public IImplModelCalibrationOperation FlowlineModelCalibrationOperation
		{
			get
			{
				// The lookup below is the delegate handed to the cache reference, so the queries
				// are not run while a value is held in the cache.
				return flowlineModelCalibrationOperationCache.Get(delegate {
				
					IImplModelCalibrationOperation obj = null;
					// DBNull marks "no link": when there is no root part or the column is DBNull,
					// no query runs and null is returned and cached.
					Object value = System.DBNull.Value;
					var containedPart = GetRootPart(Toolkit.Common.EntityCreateOption.Default);
					
					if (containedPart != null){ 
						value = ((IDictionaryObject) containedPart).Get ( "FlowlineModelCalibrationOperation" );
					}
		
					if (value != DBNull.Value) {
						// First lookup binds parameter 0 to the stored ClassId as INTEGER and
						// parameter 1 to the DictionaryName "ModelCalibrationOperation".
						var query = QueryByForeignKey(OdtDataSource.StarfishMetaModel, Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
									
						if (obj == null) {
							obj = (IImplModelCalibrationOperation) QueryEntity<IImplModelCalibrationOperation> ((ISimpleTableReference) query.TableReference, query, Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand ( Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue ( value, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ClassId" ) ), Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand ( Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue ( "ModelCalibrationOperation", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "DictionaryName" ) ));
						}
				        	
						// Fallback when the first lookup found nothing: the same ClassId is
						// matched against ModelItem with DictionaryName "ModelItem".
						var query2 = QueryByKey(OdtDataSource.StarfishMetaModel, Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
						if (obj == null) {
							obj = (IImplModelCalibrationOperation) QueryEntity<IImplModelCalibrationOperation> ((ISimpleTableReference) query2.TableReference, query2, Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand ( Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue ( value, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ClassId" ) ), Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand ( Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue ( "ModelItem", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "DictionaryName" ) ));
						}
					}

					// Subscribes this instance so that deleting the resolved operation clears the
					// flowline cache through OnFlowlineModelCalibrationOperationDeleted; this runs
					// even when obj is null.
					SubscribeToObjectDeleted((IDomainObjectImpl) obj, this, new ObjectDeletedDispatchedHandler(OnFlowlineModelCalibrationOperationDeleted));
					return obj;
					
				}
				);
			}
			set {
		
				// Assigning the same object again does nothing, but assigning null always goes
				// through, even when the link is already empty.
				if (value == null || (object) value != (object) FlowlineModelCalibrationOperation) {
					// remove and notify the current parent's child collection
					var oldParent = FlowlineModelCalibrationOperation;
					
					// The new operation is subscribed before the cache is cleared; the old parent
					// was already read through the getter, which may have run a query to resolve
					// it.
					SubscribeToObjectDeleted((IDomainObjectImpl)value, this, new ObjectDeletedDispatchedHandler(OnFlowlineModelCalibrationOperationDeleted));
					// Clearing the cache here means the final Update is the only thing that fills
					// it, so no value resolved before the column write survives.
					flowlineModelCalibrationOperationCache.Uncache();
					
					// Update newly referenced object out key column(s)
					if (value != null && ((IDomainObjectImpl)value).IsGood && ((ModelCalibrationOperationSeabedImpl)value).GetRootPart(Toolkit.Common.EntityCreateOption.Default) != null)
					{
						// The link column takes the new operation's ClassId only if it is
						// non-null, IsGood and has a root part; in every other case the column is
						// set to null, so an operation without a root part clears the link.
						this.PutColumn(this.GetRootPart(), "FlowlineModelCalibrationOperation", ((ModelCalibrationOperationSeabedImpl)value).GetRootPart(Toolkit.Common.EntityCreateOption.Default).GetInt("ClassId"));
					}
					else
					{
						// A null column value is what makes the getter's column check skip the
						// queries once the cache is cleared again.
						this.PutColumn(this.GetRootPart(), "FlowlineModelCalibrationOperation", (object) null);
					}
					// Both the old and new operation drop their cached WellBoreOperation and
					// ObservedData collections and raise change events, because this point may
					// have left one collection and joined the other; the well link's setter
					// notifies these same two collections.
					if ((ModelCalibrationOperationSeabedImpl) oldParent != null) ((ModelCalibrationOperationSeabedImpl)oldParent).UncacheWellBoreOperation(false);
					if ((ModelCalibrationOperationSeabedImpl) oldParent != null) ((ModelCalibrationOperationSeabedImpl) oldParent).RaiseCollectionChanged("WellBoreOperation");
					if ((ModelCalibrationOperationSeabedImpl) value != null) ((ModelCalibrationOperationSeabedImpl)value).UncacheWellBoreOperation(false);
					if ((ModelCalibrationOperationSeabedImpl) value != null) ((ModelCalibrationOperationSeabedImpl) value).RaiseCollectionChanged("WellBoreOperation");
					if ((ModelCalibrationOperationSeabedImpl) oldParent != null) ((ModelCalibrationOperationSeabedImpl)oldParent).UncacheObservedData(false);
					if ((ModelCalibrationOperationSeabedImpl) oldParent != null) ((ModelCalibrationOperationSeabedImpl) oldParent).RaiseCollectionChanged("FlowLineObservedData");
					if ((ModelCalibrationOperationSeabedImpl) value != null) ((ModelCalibrationOperationSeabedImpl)value).UncacheObservedData(false);
					if ((ModelCalibrationOperationSeabedImpl) value != null) ((ModelCalibrationOperationSeabedImpl) value).RaiseCollectionChanged("FlowLineObservedData");
					
					// Stores the assigned object directly, so the next get returns it without
					// querying; null is stored the same way.
					flowlineModelCalibrationOperationCache.Update(value);
				}
			}
		}
		#endregion
		
		#region DataModelProperty methods
		///<summary>
		/// Type of MeasuredDataPoint.
		///</summary>
		public override Type InterfaceType
		{
			get
			{
				// Reports the implementation interface this object is exposed through.
				return typeof(IImplMeasuredDataPoint);
			}

		}

		///<summary>
		/// % of total liquid volume fraction ( in situ )
		///</summary>
		[Hosting.UnitMeasurement("Percent")]
		public double LiquidHoldup
		{
			get
			{
				// Getters read through GetRootPart with EntityCreateOption.Default, while setters
				// call GetRootPart() without an option; the other readings below follow the same
				// pattern.
				return GetDouble (GetRootPart(Toolkit.Common.EntityCreateOption.Default),@"LiquidHoldup");
			}
			set
			{
				// The final false argument is passed through to PutDouble unchanged for every
				// reading setter here.
				PutDouble (GetRootPart(), @"LiquidHoldup", value, false);
			}
		}


		///<summary>
		/// The coordinate along the well or flowline 
		///</summary>
		[Hosting.UnitMeasurement("Measured_Depth")]
		public double MeasuredDepth
		{
			get
			{
				return GetDouble (GetRootPart(Toolkit.Common.EntityCreateOption.Default),@"MeasuredDepth");
			}
			set
			{
				PutDouble (GetRootPart(), @"MeasuredDepth", value, false);
			}
		}


		///<summary>
		/// Pressure
		///</summary>
		[Hosting.UnitMeasurement("Pressure")]
		public double Pressure
		{
			get
			{
				return GetDouble (GetRootPart(Toolkit.Common.EntityCreateOption.Default),@"Pressure");
			}
			set
			{
				PutDouble (GetRootPart(), @"Pressure", value, false);
			}
		}

		public override IDataModelType RootModelType
		{
		    // A new StringDataModelType is created on every call, naming "ModelItem", which is
		    // also the dictionary name used by the fallback lookup.
		    get { return new StringDataModelType("ModelItem"); }		
		}
		///<summary>
		/// Temperature
		///</summary>
		[Hosting.UnitMeasurement("Temperature")]
		public double Temperature
		{
			get
			{
				return GetDouble (GetRootPart(Toolkit.Common.EntityCreateOption.Default),@"Temperature");
			}
			set
			{
				PutDouble (GetRootPart(), @"Temperature", value, false);
			}
		}
		#endregion

		#region Association Relationships
		/// <summary>
		/// Mirrors FlowlineModelCalibrationOperation but reads and writes the
		/// WellModelCalibrationOperation column and has its own cache and deletion handler.
		/// </summary>
		[Cached]
		public IImplModelCalibrationOperation WellModelCalibrationOperation
		{
			get
			{
				// Same two-stage resolution as the flowline link: ModelCalibrationOperation by
				// ClassId first, then ModelItem.
				return wellModelCalibrationOperationCache.Get(delegate {
				
					IImplModelCalibrationOperation obj = null;
					Object value = System.DBNull.Value;
					var containedPart = GetRootPart(Toolkit.Common.EntityCreateOption.Default);
					
					if (containedPart != null){ 
						value = ((IDictionaryObject) containedPart).Get ( "WellModelCalibrationOperation" );
					}
		
					// With no root part, or a DBNull column, no lookup runs and the cached result
					// is null.
					if (value != DBNull.Value) {
						var query = QueryByForeignKey(OdtDataSource.StarfishMetaModel, Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
									
						if (obj == null) {
							obj = (IImplModelCalibrationOperation) QueryEntity<IImplModelCalibrationOperation> ((ISimpleTableReference) query.TableReference, query, Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand ( Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue ( value, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ClassId" ) ), Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand ( Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue ( "ModelCalibrationOperation", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "DictionaryName" ) ));
						}
				        	
						var query2 = QueryByKey(OdtDataSource.StarfishMetaModel, Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
						if (obj == null) {
							obj = (IImplModelCalibrationOperation) QueryEntity<IImplModelCalibrationOperation> ((ISimpleTableReference) query2.TableReference, query2, Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand ( Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue ( value, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ClassId" ) ), Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand ( Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue ( "ModelItem", Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "DictionaryName" ) ));
						}
					}

					// Ties deletion of the resolved well operation to clearing the well cache.
					SubscribeToObjectDeleted((IDomainObjectImpl) obj, this, new ObjectDeletedDispatchedHandler(OnWellModelCalibrationOperationDeleted));
					return obj;
					
				}
				);
			}
			set {
		
				// As with the flowline link, reassigning the identical object is skipped and null
				// is always processed.
				if (value == null || (object) value != (object) WellModelCalibrationOperation) {
					// remove and notify the current parent's child collection
					var oldParent = WellModelCalibrationOperation;
					
					// Subscription happens before the cache is cleared, mirroring the flowline
					// setter.
					SubscribeToObjectDeleted((IDomainObjectImpl)value, this, new ObjectDeletedDispatchedHandler(OnWellModelCalibrationOperationDeleted));
					wellModelCalibrationOperationCache.Uncache();
					
					// Update newly referenced object out key column(s)
					if (value != null && ((IDomainObjectImpl)value).IsGood && ((ModelCalibrationOperationSeabedImpl)value).GetRootPart(Toolkit.Common.EntityCreateOption.Default) != null)
					{
						// Writes the new operation's ClassId, which is the same key the getter
						// later binds as query parameter 0.
						this.PutColumn(this.GetRootPart(), "WellModelCalibrationOperation", ((ModelCalibrationOperationSeabedImpl)value).GetRootPart(Toolkit.Common.EntityCreateOption.Default).GetInt("ClassId"));
					}
					else
					{
						this.PutColumn(this.GetRootPart(), "WellModelCalibrationOperation", (object) null);
					}
					// Notifies the same WellBoreOperation and ObservedData collections as the
					// flowline setter, for both the old and new operation.
					if ((ModelCalibrationOperationSeabedImpl) oldParent != null) ((ModelCalibrationOperationSeabedImpl)oldParent).UncacheWellBoreOperation(false);
					if ((ModelCalibrationOperationSeabedImpl) oldParent != null) ((ModelCalibrationOperationSeabedImpl) oldParent).RaiseCollectionChanged("WellBoreOperation");
					if ((ModelCalibrationOperationSeabedImpl) value != null) ((ModelCalibrationOperationSeabedImpl)value).UncacheWellBoreOperation(false);
					if ((ModelCalibrationOperationSeabedImpl) value != null) ((ModelCalibrationOperationSeabedImpl) value).RaiseCollectionChanged("WellBoreOperation");
					if ((ModelCalibrationOperationSeabedImpl) oldParent != null) ((ModelCalibrationOperationSeabedImpl)oldParent).UncacheObservedData(false);
					if ((ModelCalibrationOperationSeabedImpl) oldParent != null) ((ModelCalibrationOperationSeabedImpl) oldParent).RaiseCollectionChanged("FlowLineObservedData");
					if ((ModelCalibrationOperationSeabedImpl) value != null) ((ModelCalibrationOperationSeabedImpl)value).UncacheObservedData(false);
					if ((ModelCalibrationOperationSeabedImpl) value != null) ((ModelCalibrationOperationSeabedImpl) value).RaiseCollectionChanged("FlowLineObservedData");
					
					// Fills the well cache with the assigned value so the next read needs no
					// query.
					wellModelCalibrationOperationCache.Update(value);
				}
			}
		}
		#endregion

		#region Relationship Resolvers
		/// <summary>
		/// Static callback: the instance to update comes from e.TargetObject, which is the object
		/// passed as the subscriber in SubscribeToObjectDeleted.
		/// </summary>
		private static void OnFlowlineModelCalibrationOperationDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((MeasuredDataPointSeabedImpl) e.TargetObject).HandleFlowlineModelCalibrationOperationDeleted(e.DeletedObject, null);
		}
		/// <summary>
		/// Same dispatch for the well link; the null passed through is the EventArgs, which the
		/// handler does not read.
		/// </summary>
		private static void OnWellModelCalibrationOperationDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((MeasuredDataPointSeabedImpl) e.TargetObject).HandleWellModelCalibrationOperationDeleted(e.DeletedObject, null);
		}
		#endregion
		
		/// <summary>
		/// The accessor's OnImplRemoving is asked first and can veto the delete; the base class
		/// check runs only if the accessor allows it.
		/// </summary>
		internal override bool CanDelete(Toolkit.Common.DomainObjectCollection<Toolkit.Common.AbstractDOGObject> checkedObjects)
		{
			bool flag = false;
			flag = ((MeasuredDataPointSeabedImplAccessor) GetImplAccessor<IImplMeasuredDataPoint>(DataSource)).OnImplRemoving(this);
			
			if (!flag) {
				return flag;
			}
			
			return base.CanDelete(checkedObjects);
		}
		
		internal override bool Delete()
		{
			// A new collection is handed to CanDelete and that same collection is then passed to
			// base.Delete.
			var Deleted = DomainObjectCollectionFactory<Toolkit.Common.AbstractDOGObject>.NewCollection();
			if (!this.CanDelete(Deleted))
			{
				return false;
			}
			return base.Delete((IDomainObjectCollection<Toolkit.Common.AbstractDOGObject>) Deleted);
		}

		/// <summary>
		/// Typed equality defers to the object Equals override, so both paths compare the same way.
		/// </summary>
		bool IEquatable<IImplMeasuredDataPoint>.Equals(IImplMeasuredDataPoint other)
		{
			return this.Equals((object) other);
		}

		/// <summary>
		/// Builds a select over ModelCalibrationOperation returning ten attributes, filtered by
		/// ClassId = parameter 0 (INTEGER) AND DictionaryName = parameter 1 (VARCHAR), with no
		/// ordering.
		/// </summary>
		private static ISelectQuery QueryByForeignKey(IModel metamodel, IStructuredQueryFactory aqfactory)
		{
		    // Reuse requires a built query and the very metamodel object last stored by either
		    // query method; otherwise the query is rebuilt.
		    if (queryByForeignKey != null && metamodel == _queryCacheAlphaKey)
		    {
		        return queryByForeignKey;
		    }
		
		    // The entity, its attributes and the table alias all come from the given metamodel,
		    // which is why a different metamodel forces a rebuild.
		    var entity = metamodel.GetEntity ( "ModelCalibrationOperation" );
		    var tableReference = aqfactory.CreateSimpleTableReference ( entity, "mia" );
		
		    var attributes = aqfactory.CreateAttributeExpression(false, false, 
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("ClassID"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("DomainFact"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("DisplayName"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("Description"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("ModelInstanceKey"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("HostObjectFK"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("UserObjectFK"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("DictionaryName"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("Version"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("ClassId"), tableReference)
		    );
		
		    // Parameter indexes 0 and 1 must match the order of the two value operands passed to
		    // QueryEntity by the link getters.
		    var query = aqfactory.CreateSelectQuery(attributes, tableReference, 
		              aqfactory.CreateBinaryConditional(
		                  aqfactory.CreateBinaryPredicate(
		                    aqfactory.CreateAttributeOperand(entity.GetAttribute("ClassId"), tableReference), 
		                    PredicateOperator.EQUAL_TO, 
		                    aqfactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ClassId", 0)
		                  ), 
		                  LogicalOperator.AND, 
		                  aqfactory.CreateBinaryPredicate(
		                    aqfactory.CreateAttributeOperand(entity.GetAttribute("DictionaryName"), tableReference), 
		                    PredicateOperator.EQUAL_TO, 
		                    aqfactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "DictionaryName", 0)
		                  )
		              ), (IOrderSpecification[]) null);
		    
		    // Storing the query and the metamodel together is what lets the check at the top of
		    // this method reuse it.
		    queryByForeignKey = query;
		    _queryCacheAlphaKey = metamodel;
		    return queryByForeignKey;
		}
		
		/// <summary>
		/// Same shape as QueryByForeignKey but over the ModelItem entity, used as the second lookup
		/// when no calibration operation row matches.
		/// </summary>
		private static ISelectQuery QueryByKey(IModel metamodel, IStructuredQueryFactory aqfactory)
		{
		    // Shares _queryCacheAlphaKey with QueryByForeignKey, so a build in either method
		    // updates the key both of them compare against.
		    if (queryByKey != null && metamodel == _queryCacheAlphaKey)
		    {
		        return queryByKey;
		    }
		
		    var entity = metamodel.GetEntity ( "ModelItem" );
		    var tableReference = aqfactory.CreateSimpleTableReference ( entity, "mea" );
		
		    var attributes = aqfactory.CreateAttributeExpression(false, false, 
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("ClassID"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("DomainFact"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("DisplayName"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("Description"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("ModelInstanceKey"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("HostObjectFK"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("UserObjectFK"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("DictionaryName"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("Version"), tableReference),
		                aqfactory.CreateAttributeOperand(entity.GetAttribute("ClassId"), tableReference)
		    );
		
		    var query = aqfactory.CreateSelectQuery(attributes, tableReference, 
		              aqfactory.CreateBinaryConditional(
		                  aqfactory.CreateBinaryPredicate(
		                    aqfactory.CreateAttributeOperand(entity.GetAttribute("ClassId"), tableReference), 
		                    PredicateOperator.EQUAL_TO, 
		                    aqfactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ClassId", 0)
		                  ), 
		                  LogicalOperator.AND, 
		                  aqfactory.CreateBinaryPredicate(
		                    aqfactory.CreateAttributeOperand(entity.GetAttribute("DictionaryName"), tableReference), 
		                    PredicateOperator.EQUAL_TO, 
		                    aqfactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "DictionaryName", 0)
		                  )
		              ), (IOrderSpecification[]) null);
		    
		    // Saves the built query together with the metamodel it was built from.
		    queryByKey = query;
		    _queryCacheAlphaKey = metamodel;
		    return queryByKey;
		}
		
		/// <summary>
		/// Builds, once per process, a map from column name to the property names it backs; each of
		/// the eleven columns maps to a single property of the same name.
		/// </summary>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (metaAttributeNameToPropertyMapFromPartDictionaryName == null)
			{
				metaAttributeNameToPropertyMapFromPartDictionaryName = new Dictionary<string, IDictionary<string, IList<string>>>();
				// The capacity of 11 matches the number of entries added below.
				var poms = new Dictionary<string, IList<string>>(11);
				
				poms.Add("MeasuredDepth", (IList<string>) new[] {(string) "MeasuredDepth"});
				poms.Add("Pressure", (IList<string>) new[] {(string) "Pressure"});
				poms.Add("Temperature", (IList<string>) new[] {(string) "Temperature"});
				poms.Add("LiquidHoldup", (IList<string>) new[] {(string) "LiquidHoldup"});
				poms.Add("ClassId", (IList<string>) new[] {(string) "ClassId"});
				poms.Add("ModelInstanceKey", (IList<string>) new[] {(string) "ModelInstanceKey"});
				poms.Add ("DomainFact", (IList<string>) new[] { (string) "DomainFact" });
				poms.Add("Description", (IList<string>) new[] {(string) "Description"});
				poms.Add("DisplayName", (IList<string>) new[] {(string) "DisplayName"});
				poms.Add("WellModelCalibrationOperation", (IList<string>) new[] {(string) "WellModelCalibrationOperation"});
				poms.Add("FlowlineModelCalibrationOperation", (IList<string>) new[] {(string) "FlowlineModelCalibrationOperation"});
				
				// The whole map is stored under string.Empty, its only key.
				metaAttributeNameToPropertyMapFromPartDictionaryName.Add(string.Empty, poms);
			}
			return metaAttributeNameToPropertyMapFromPartDictionaryName;
		}
		
		/// <summary>
		/// The base class clears its own state first, then both link caches are emptied so the next
		/// get queries again.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UncacheWellModelCalibrationOperation(false);
			UncacheFlowlineModelCalibrationOperation(false);
		}
		
		
		/// <summary>
		/// Returns false for every name, so no part is ever accepted by name for this object.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
		    return false;
		}
		
		/// <summary>
		/// Empties the flowline cache; the same thing happens whatever value deleted has.
		/// </summary>
		internal void UncacheFlowlineModelCalibrationOperation(bool deleted)
		{
			flowlineModelCalibrationOperationCache.Uncache();
		}
		
		/// <summary>
		/// Empties the well cache; as with the flowline link, the flag does not change the result.
		/// </summary>
		internal void UncacheWellModelCalibrationOperation(bool deleted)
		{
			wellModelCalibrationOperationCache.Uncache();
		}
		
		/// <summary>
		/// Clears the flowline cache only when the notifier's State has the Deleted flag set; other
		/// notifications leave the cache alone, and a notifier that is not an IDictionaryObjectEx
		/// makes the cast throw.
		/// </summary>
		private void HandleFlowlineModelCalibrationOperationDeleted(object deletedObject, EventArgs e)
		{
			IDictionaryObjectEx changeNotifier = (IDictionaryObjectEx) deletedObject;
			if ((changeNotifier.State & IDictionaryObjectExState.Deleted) == IDictionaryObjectExState.Deleted)
				UncacheFlowlineModelCalibrationOperation(true);
		}
		
		/// <summary>
		/// Same Deleted-flag test as the flowline handler, applied to the well cache.
		/// </summary>
		private void HandleWellModelCalibrationOperationDeleted(object deletedObject, EventArgs e)
		{
			IDictionaryObjectEx changeNotifier = (IDictionaryObjectEx) deletedObject;
			if ((changeNotifier.State & IDictionaryObjectExState.Deleted) == IDictionaryObjectExState.Deleted)
				UncacheWellModelCalibrationOperation(true);
		}
		#region Facade interface members
		
		/// <summary>
		/// Copies links onto the target version according to each link's cloning rule: Chase
		/// assigns a clone made by the visitor, Resolve assigns later through the visitor's
		/// callback, and None clears the link.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields(Toolkit.Common.DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			var implVersionMeasuredDataPoint = (MeasuredDataPointSeabedImpl) implVersion;
			// A null target version stops the method, which then returns null without touching any
			// links.
			if (implVersionMeasuredDataPoint == null){ 
				return null;
			}

			
			// A link that is null on this object is skipped, so the target keeps whatever value it
			// already had; a rule other than the three tested also leaves it unchanged.
			if (this.WellModelCalibrationOperation != null){
				var rule = implVersion.GetCloningRule("WellModelCalibrationOperation", cloningContext);
				if (rule == Toolkit.Common.ChasingTechnique.Chase){
					var tmp_ = (ModelCalibrationOperationSeabedImpl) this.WellModelCalibrationOperation;
					var clone = (IImplModelCalibrationOperation)visitor.Execute(tmp_, destinationDataSource);
					implVersionMeasuredDataPoint.WellModelCalibrationOperation = clone;
				}
				if (rule == Toolkit.Common.ChasingTechnique.Resolve){
					var tmp_ = (ModelCalibrationOperationSeabedImpl) this.WellModelCalibrationOperation;
					// The lambda captures the target, so the link is set whenever the visitor
					// calls back, which may happen after this method returns.
					visitor.Resolve(tmp_, destinationDataSource, (obj) => implVersionMeasuredDataPoint.WellModelCalibrationOperation = (ModelCalibrationOperationSeabedImpl) obj);
				}
				if (rule == Toolkit.Common.ChasingTechnique.None ){
					implVersionMeasuredDataPoint.WellModelCalibrationOperation = null;
				}
			}

			
			// The flowline link is handled after the well link, using the same three rules.
			if (this.FlowlineModelCalibrationOperation != null){
				var rule = implVersion.GetCloningRule("FlowlineModelCalibrationOperation", cloningContext);
				if (rule == Toolkit.Common.ChasingTechnique.Chase){
					var tmp_ = (ModelCalibrationOperationSeabedImpl) this.FlowlineModelCalibrationOperation;
					var clone = (IImplModelCalibrationOperation)visitor.Execute(tmp_, destinationDataSource);
					implVersionMeasuredDataPoint.FlowlineModelCalibrationOperation = clone;
				}
				if (rule == Toolkit.Common.ChasingTechnique.Resolve){
					var tmp_ = (ModelCalibrationOperationSeabedImpl) this.FlowlineModelCalibrationOperation;
					visitor.Resolve(tmp_, destinationDataSource, (obj) => implVersionMeasuredDataPoint.FlowlineModelCalibrationOperation = (ModelCalibrationOperationSeabedImpl) obj);
				}
				if (rule == Toolkit.Common.ChasingTechnique.None ){
					implVersionMeasuredDataPoint.FlowlineModelCalibrationOperation = null;
				}
			}
			// Returns the same object that was passed in as implVersion, now updated.
			return implVersionMeasuredDataPoint;
		}

		/// <summary>
		/// Creates a new object in the destination data source through the facade accessor and
		/// converts it to its implementation class before any values are copied.
		/// </summary>
		public override IVersionableImpl MakeNewVersion(Toolkit.Common.DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			MeasuredDataPointSeabedImpl impl = null;
			// The empty array means no initial values; the columns are copied below instead.
			IDomainObject domainObj = ((MeasuredDataPointAccessor) Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			impl = (MeasuredDataPointSeabedImpl) Accessor.Host.Admin.ToImpl<IImplMeasuredDataPoint>(domainObj);
			
			// When this object has no root part, the new object is returned with no columns
			// copied, not even the version info.
			if (this.GetRootPart(Toolkit.Common.EntityCreateOption.Default) != null) {
				var aNewVersionImpl = impl.GetRootPart();
				// [version info]
		  		aNewVersionImpl.Set("Version", versionInfo);
		  		// Values are copied as raw column objects through Get and Set, so the typed
		  		// property setters and their collection notifications are not run.
		  		aNewVersionImpl.Set("LiquidHoldup", this.GetRootPart(Toolkit.Common.EntityCreateOption.Default).Get("LiquidHoldup"));
		  		aNewVersionImpl.Set("MeasuredDepth", this.GetRootPart(Toolkit.Common.EntityCreateOption.Default).Get("MeasuredDepth"));
		  		aNewVersionImpl.Set("Pressure", this.GetRootPart(Toolkit.Common.EntityCreateOption.Default).Get("Pressure"));
		  		aNewVersionImpl.Set("Temperature", this.GetRootPart(Toolkit.Common.EntityCreateOption.Default).Get("Temperature"));
		  		aNewVersionImpl.Set("Description", this.GetRootPart(Toolkit.Common.EntityCreateOption.Default).Get("Description"));
		  		aNewVersionImpl.Set("DisplayName", this.GetRootPart(Toolkit.Common.EntityCreateOption.Default).Get("DisplayName"));
		  		aNewVersionImpl.Set("DomainFact", this.GetRootPart(Toolkit.Common.EntityCreateOption.Default).Get("DomainFact"));
		  		aNewVersionImpl.Set("ModelInstanceKey", this.GetRootPart(Toolkit.Common.EntityCreateOption.Default).Get("ModelInstanceKey"));
		  		// The flowline link column is copied as its stored ClassId value, not resolved to
		  		// an object.
		  		aNewVersionImpl.Set("FlowlineModelCalibrationOperation", this.GetRootPart(Toolkit.Common.EntityCreateOption.Default).Get("FlowlineModelCalibrationOperation"));
			}
			// The new version keeps its own identity; only the columns set above come from this
			// object.
			return (IVersionableImpl) impl;
		}
		

		#endregion
	}
}
