/*
 * Maps a measurement point's root data row to typed properties: a flag stored as an integer
 * column, and three references (connection, well string and equipment location) stored as integer
 * id columns. Each reference getter resolves its id lazily through a static select query built
 * once per model, then keeps the result in a per-instance CacheReference. Setters write the id
 * column and drop the cache; the connection and well string setters also make the old and new
 * targets refresh their MeasurementPoints collections. Deletion handlers subscribed on resolved
 * targets clear the matching cache once a target row is flagged deleted, and OnUncache clears all
 * three. Delete cascades to the location after an accessor veto check, and the bridge methods copy
 * fields and references into a new version.
 */
#pragma warning disable 108
#pragma warning disable 1573
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
[SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1404:CodeAnalysisSuppressionMustHaveJustification", Justification = "Auto-generated code")]
[ExcludeFromCodeCoverage]
public abstract class MeasurementPointSeabedImpl : NamedItemSeabedImpl, IImplMeasurementPoint
{
	#region Fields

	/// <summary>
	/// Model the cached queries were last built against. Each Get...Query method rebuilds its query
	/// when its argument differs from this value, and every rebuild overwrites it.
	/// </summary>
	private static IModel _model;
	/// <summary>
	/// Column-to-property map shared by all instances, built lazily on the first call to
	/// GetPartToAttributePropertyPairsMap.
	/// </summary>
	private static IDictionary<string, IDictionary<string, IList<string>>> _partToAttributePropertyPairsMap;
	/// <summary>
	/// Static select queries, one per referenced entity kind, each created on first use by its
	/// Get...Query method and then reused.
	/// </summary>
	private static ISelectQuery _qSel0b9f82efa04d49508b933587a5d81cc1;
	private static ISelectQuery _qSel60f0c5c237c14140a54abf72165b39f5;
	private static ISelectQuery _qSel2b4c3e314b0541509b53f2c5b3a44dbc;
	private static ISelectQuery _qSel1b0d04bf0b3d41d8a28c6190ab7a1f73;
	/// <summary>
	/// Per-instance cache of a resolved reference: Get runs the wrapper only on a miss, Uncache
	/// forces the next Get to reload from the id column, and Update stores a value directly.
	/// </summary>
	private CacheReference<IImplConnection> _connectionPoint = new CacheReference<IImplConnection>();
	private CacheReference<IImplEquipmentLocation> _location = new CacheReference<IImplEquipmentLocation>();
	private CacheReference<IImplWellString> _wellString = new CacheReference<IImplWellString>();

	#endregion

	#region Creation

	#region TMP_BACKWARD_COMPATIBILITY_MEASUREMENT_POINT
#pragma warning disable 1591

    /// <summary>
    /// Wraps an existing root row; the other constructor builds a new object from initValuePairs.
    /// Both only forward to the base class.
    /// </summary>
    internal MeasurementPointSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
		: base(cacheApiInstance, accessor, dataSource, rootPart)
	{
	}

    internal MeasurementPointSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
		: base(cacheApiInstance, accessor, dataSource, initValuePairs)
	{
	}

#pragma warning restore 1591
	#endregion

	#endregion

	#region Attributes

	[CachedAttribute]
	public IImplConnection ConnectionPoint
	{
		get
		{
			// Returns the cached connection, or on a miss resolves it from the CONNECTION_POINT
			// column through GetConnectionPointWrapper.
			return _connectionPoint.Get(GetConnectionPointWrapper);
		}
		set
		{
			// The body runs whenever the new value differs from the current one, and always for
			// null, so assigning null rewrites the column even when it is already empty.
			if (value == null || value != ConnectionPoint)
			{
				// The old target is read before the column changes so that it can be notified
				// below that this point has left it.
				IImplConnection oldValue = ConnectionPoint;
				// Watches the new target so the cache is dropped if that target is deleted later.
				SubscribeToObjectDeleted(value, this, new ObjectDeletedDispatchedHandler(OnConnectionPointImplObjectDeleted));
				_connectionPoint.Uncache();
				// The id is written only for a good target that already has a root row; otherwise
				// the column is set to null. Example: a connection whose root row has Id 42 stores
				// 42 in CONNECTION_POINT.
				if (value != null && value.IsGood && ((ConnectionSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate) != null)
				{
					// Create makes sure this point's own root row exists before the column is
					// written.
					this.PutColumn(GetRootPart(EntityCreateOption.Create), "CONNECTION_POINT", ((ConnectionSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate).GetInt("Id"));
				}
				else
				{
					this.PutColumn(GetRootPart(EntityCreateOption.Create), "CONNECTION_POINT", null);
				}
				// Both the previous and the new connection drop their cached measurement lists and
				// raise MeasurementPoints changes, so each re-reads which points now reference it.
				if (oldValue != null)
				{
					((ConnectionSeabedImpl)oldValue).UncacheMeasurements(false);
					((AbstractDOGObject)oldValue).RaiseCollectionChanged("MeasurementPoints");
				}

				if (value != null)
				{
					((ConnectionSeabedImpl)value).UncacheMeasurements(false);
					((AbstractDOGObject)value).RaiseCollectionChanged("MeasurementPoints");
				}
				// Stores the assigned object directly, so the next read needs no query.
				_connectionPoint.Update(value);

			}
		}
	}

	public override IDataModelType RootModelType {
		get {
			// The type name is taken from the DurableId, not from this class.
			return new StringDataModelType(Velroren.Production.Engineering.Model.Infrastructure.Hosting.ObjectId.TypeNameOf(DurableId));
		}
	}

	public bool ConnectedToStartEquipment {
		get {
            // Any nonzero stored value reads as true. Example: 2 gives true and 0 gives false.
            int fieldValue = this.GetInt(GetRootPart(EntityCreateOption.DontCreate), "CONN_TO_STR");
			bool result = false;
			if (fieldValue != 0)
            {
                result = true;
            }
            return result;
		}
		set
		{
            // Stored as 1 for true and 0 for false. Create ensures the root row exists before the
            // write.
            int nativeValue = 0;
            if (value)
            {
                nativeValue = 1;
            }
            this.PutInt(GetRootPart(EntityCreateOption.Create), "CONN_TO_STR", nativeValue, false);
		}
	}

	public override Type InterfaceType {
		get { return typeof(IImplMeasurementPoint); }
	}

	[CachedAttribute]
	public IImplEquipmentLocation Location
	{
		get
		{
			// Resolves from LOCATION_ID through GetLocationWrapper on a cache miss.
			return _location.Get(GetLocationWrapper);
		}
		set
		{
			// Same update steps as ConnectionPoint, except that no MeasurementPoints collection on
			// the old or new location is refreshed.
			if (value == null || value != Location)
			{
				IImplEquipmentLocation oldValue = Location;
				SubscribeToObjectDeleted(value, this, new ObjectDeletedDispatchedHandler(OnLocationImplObjectDeleted));
				_location.Uncache();
				if (value != null && value.IsGood && ((EquipmentLocationSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate) != null)
				{
					this.PutColumn(GetRootPart(EntityCreateOption.Create), "LOCATION_ID", ((EquipmentLocationSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate).GetInt("Id"));
				}
				else
				{
					this.PutColumn(GetRootPart(EntityCreateOption.Create), "LOCATION_ID", null);
				}
				_location.Update(value);

			}
		}
	}

	[CachedAttribute]
	public IImplWellString WellString
	{
		get
		{
			// Resolves from PIPE_SYSTEM_ID through GetWellStringWrapper on a cache miss.
			return _wellString.Get(GetWellStringWrapper);
		}
		set
		{
			// Same steps as ConnectionPoint, writing PIPE_SYSTEM_ID and refreshing the old and new
			// well strings' MeasurementPoints collections.
			if (value == null || value != WellString)
			{
				IImplWellString oldValue = WellString;
				SubscribeToObjectDeleted(value, this, new ObjectDeletedDispatchedHandler(OnWellStringImplObjectDeleted));
				_wellString.Uncache();
				if (value != null && value.IsGood && ((WellStringSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate) != null)
				{
					this.PutColumn(GetRootPart(EntityCreateOption.Create), "PIPE_SYSTEM_ID", ((WellStringSeabedImpl)value).GetRootPart(EntityCreateOption.DontCreate).GetInt("Id"));
				}
				else
				{
					this.PutColumn(GetRootPart(EntityCreateOption.Create), "PIPE_SYSTEM_ID", null);
				}
				if (oldValue != null)
				{
					((WellStringSeabedImpl)oldValue).UncacheMeasurements(false);
					((AbstractDOGObject)oldValue).RaiseCollectionChanged("MeasurementPoints");
				}

				if (value != null)
				{
					((WellStringSeabedImpl)value).UncacheMeasurements(false);
					((AbstractDOGObject)value).RaiseCollectionChanged("MeasurementPoints");
				}
				_wellString.Update(value);

			}
		}
	}

	/// <summary>
	/// Static dispatch targets: each one casts the event's target back to a measurement point and
	/// passes the deleted object as sender to the instance handler, which checks its DELETED flag.
	/// </summary>
	private static void OnLocationImplObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
	{
		((MeasurementPointSeabedImpl)e.TargetObject).OnLocationImplOnObjectOrCacheDeleted(e.DeletedObject, null);
	}

	private static void OnWellStringImplObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
	{
		((MeasurementPointSeabedImpl)e.TargetObject).OnWellStringImplOnObjectOrCacheDeleted(e.DeletedObject, null);
	}

	#endregion

	#region utility

	#endregion

	#region Implement AbstractDOGObject

	/// <summary>
	/// Checks run in a fixed order: the accessor may veto first, then an existing location must
	/// itself be deletable. If it is, the location is locked in the current transaction and added
	/// to cascaded; any refusal returns false before the base check runs.
	/// </summary>
	internal override bool CanDelete(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<AbstractDOGObject> cascaded)
	{
		if(!((MeasurementPointSeabedImplAccessor)GetImplAccessor<IImplMeasurementPoint>(DataSource)).OnImplRemoving(this))
		{
			return false;
		}
        // The current transaction is used only to lock the location's facade.
        INuTransaction transaction = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
		if (Location != null) 
		{
			if(((EquipmentLocationSeabedImpl)Location).CanDelete(cascaded))
			{
				// Locks the facade form of the location, not the impl object.
				transaction.Lock(new object[] { Accessor.Host.Admin.ToFacade(Location) });
				cascaded.Add((AbstractDOGObject)Location);
			}
			else
			{
				return false;
			}
		}
		return base.CanDelete(cascaded);
	}
	/// <summary>
	/// Reacts only when the DELETED bit is set; other state changes leave the cache intact. The
	/// mask test still matches when further flags are set alongside DELETED.
	/// </summary>
	void OnConnectionPointImplOnObjectOrCacheDeleted(object sender, EventArgs e)
	{
		IDictionaryObjectEx tmpDict = (IDictionaryObjectEx)sender;
		if ((tmpDict.State & DictionaryObjectState.DELETED) == DictionaryObjectState.DELETED)
		{
			InvalidateConnectionPointCache(true);
		}
	}

	private static void OnConnectionPointImplObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
	{
		((MeasurementPointSeabedImpl)e.TargetObject).OnConnectionPointImplOnObjectOrCacheDeleted(e.DeletedObject, null);
	}

	/// <summary>
	/// A fresh collection is filled by CanDelete and then handed to base.Delete, so the location it
	/// collected is removed together with this point.
	/// </summary>
	internal override bool Delete()
	{
		var cascaded = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

		if (!CanDelete(cascaded))
		{
			return false;
		}
		return base.Delete(cascaded);
	}

	bool IEquatable<IImplMeasurementPoint>.Equals(IImplMeasurementPoint other)
	{
		// Typed equality falls back to object equality.
		return Equals((object)other);
	}

	/// <summary>
	/// Reads CONNECTION_POINT. When there is no root row or the column is DBNull, no query runs and
	/// the result is null. Otherwise the id query runs with the column value as its "ID" integer
	/// parameter.
	/// </summary>
	private IImplConnection GetConnectionPointWrapper()
	{
		IImplConnection result = null;
		object fieldValue = DBNull.Value;
		IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DontCreate);
		if (rootPart != null)
		{
			fieldValue = rootPart.Get("CONNECTION_POINT");
		}
		if (fieldValue != DBNull.Value)
		{
			ISelectQuery starfishQuery = null;
			{
				starfishQuery = GetConnectionPointQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
				
				// select at query by id level
				if (result == null)
				{
					result = QueryEntity<IImplConnection>(starfishQuery.TableReference as ISimpleTableReference, starfishQuery,
						AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
							AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fieldValue, QueryDataTypes.INTEGER, "ID")));
				}
			}
		}
		// The subscription is made on every resolution, including when the result is null.
		SubscribeToObjectDeleted(result, this, new ObjectDeletedDispatchedHandler(OnConnectionPointImplObjectDeleted));
		return result;
	}

	/// <summary>
	/// An id is looked up first as a start location and then as an end location. Example:
	/// LOCATION_ID 7 queries START_LOCATION with Id 7 and WorldId 'START_LOCATION'; if nothing is
	/// found, it queries END_LOCATION with Id 7 and 'END_LOCATION'. If neither matches, the result
	/// is null.
	/// </summary>
	private IImplEquipmentLocation GetLocationWrapper()
	{
		IImplEquipmentLocation result = null;
		object fieldValue = DBNull.Value;
		IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DontCreate);
		if (rootPart != null)
		{
			fieldValue = rootPart.Get("LOCATION_ID");
		}
		if (fieldValue != DBNull.Value)
		{
			ISelectQuery starfishQuery = null;
			starfishQuery = GetStartLocationQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
			// select at query by key id and world_id
			if (result == null)
			{
				result = QueryEntity<IImplEquipmentLocation>(starfishQuery.TableReference as ISimpleTableReference, starfishQuery,
					AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
						AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fieldValue, QueryDataTypes.INTEGER, "ID")),
					AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
						AbstractDOGObject.StarfishQueryFactory.CreateDataValue("START_LOCATION", QueryDataTypes.VARCHAR, "WORLD")));
			}
			// The end-location query is obtained even when the start lookup succeeded, but it runs
			// only when result is still null.
			starfishQuery = GetEndLocationQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
			// select at query by key id and world_id
			if (result == null)
			{
				result = QueryEntity<IImplEquipmentLocation>(starfishQuery.TableReference as ISimpleTableReference, starfishQuery,
					AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
						AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fieldValue, QueryDataTypes.INTEGER, "ID")),
					AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
						AbstractDOGObject.StarfishQueryFactory.CreateDataValue("END_LOCATION", QueryDataTypes.VARCHAR, "WORLD")));
			}
		}
        SubscribeToObjectDeleted(result, this, new ObjectDeletedDispatchedHandler(OnLocationImplObjectDeleted));
		return result;
	}

	protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
	{
		// Built once and reused: the outer key String.Empty holds the root part, and each column
		// name maps to the property names it feeds. Both LOCATION and LOCATION_ID map to Location.
		if (_partToAttributePropertyPairsMap == null)
		{
			_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
			Dictionary<string, IList<string>> partMap = new Dictionary<string, IList<string>>(11);
			partMap.Add("CONN_TO_STR", new[] { "CONN_TO_STR" });
			partMap.Add("CONN_TYPE", new[] { "CONN_TYPE" });
			partMap.Add("DISTANCE", new[] { "DISTANCE" });
			partMap.Add("Id", new[] { "Id" });
			partMap.Add("LOCATION_DIRECTION", new[] { "LOCATION_DIRECTION" });
			partMap.Add("LOCATION", new[] { "Location" });
			partMap.Add("MEASUREMENT_POINT", new[] { "MEASUREMENT_POINT" });
			partMap.Add("PROCESS_UNIT_ID", new[] { "ProcessingUnitId" });
			partMap.Add("PIPE_SYSTEM_ID", new[] { "WellString" });
			partMap.Add("CONNECTION_POINT", new[] { "ConnectionPoint" });
			partMap.Add("LOCATION_ID", new[] { "Location" });
			_partToAttributePropertyPairsMap.Add(String.Empty, partMap);
		}
		return _partToAttributePropertyPairsMap;
	}

	/// <summary>
	/// Same lookup as the connection wrapper, reading PIPE_SYSTEM_ID and querying WellString by Id.
	/// </summary>
	private IImplWellString GetWellStringWrapper()
	{
		IImplWellString result = null;
		object fieldValue = DBNull.Value;
		IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DontCreate);
		if (rootPart != null)
		{
			fieldValue = rootPart.Get("PIPE_SYSTEM_ID");
		}
		if (fieldValue != DBNull.Value)
		{
			ISelectQuery starfishQuery = null;
			{
				starfishQuery = GetWellStringQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
				
				// select at query by id level
				if (result == null)
				{
					result = QueryEntity<IImplWellString>(starfishQuery.TableReference as ISimpleTableReference, starfishQuery,
						AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
							AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fieldValue, QueryDataTypes.INTEGER, "ID")));
				}
			}
		}
		SubscribeToObjectDeleted(result, this, new ObjectDeletedDispatchedHandler(OnWellStringImplObjectDeleted));
		return result;
	}
	/// <summary>
	/// The base uncache runs first, then all three references are dropped so the next access
	/// re-resolves them from their columns.
	/// </summary>
	protected override void OnUncache()
	{
		base.OnUncache();
		InvalidateWellStringCache(false);
		InvalidateConnectionPointCache(false);
		InvalidateLocationCache(false);
	}

	#endregion

	#region Query Provider API

    /// <summary>
    /// Selects Display, DurableId and Id from WellString where Id equals parameter 0, typed INTEGER
    /// and named "ID". That name matches the data value passed by GetWellStringWrapper.
    /// </summary>
    private static ISelectQuery GetWellStringQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
      if (_qSel0b9f82efa04d49508b933587a5d81cc1 != null && model == _model)
      {
        return _qSel0b9f82efa04d49508b933587a5d81cc1;
      }
      IEntityDefinition entityDefinition = model.GetEntity("WellString");
      ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, "T");
      IAttributeExpression selection = queryFactory.CreateAttributeExpression(false, false,
		  queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Display"), tableReference), 
		  queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("DurableId"), tableReference), 
		  queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Id"), tableReference)
		  );
      _qSel0b9f82efa04d49508b933587a5d81cc1 = queryFactory.CreateSelectQuery(selection, tableReference, queryFactory.CreateBinaryPredicate(
		  queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Id"), tableReference), 
		  PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)), null);
      _model = model;
      return _qSel0b9f82efa04d49508b933587a5d81cc1;
    }

    /// <summary>
    /// Selects Display and Id from Connection where Id equals integer parameter 0 ("ID"). It is
    /// rebuilt only when the model passed in differs from _model.
    /// </summary>
    private static ISelectQuery GetConnectionPointQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
      if (_qSel60f0c5c237c14140a54abf72165b39f5 != null && model == _model)
      {
        return _qSel60f0c5c237c14140a54abf72165b39f5;
      }
      IEntityDefinition entityDefinition = model.GetEntity("Connection");
      ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, "T");
      IAttributeExpression selection = queryFactory.CreateAttributeExpression(false, false,
		  queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Display"), tableReference), 
		  queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Id"), tableReference)
		  );
      _qSel60f0c5c237c14140a54abf72165b39f5 = queryFactory.CreateSelectQuery(selection, tableReference, queryFactory.CreateBinaryPredicate(
		  queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Id"), tableReference), 
		  PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)), null);
      _model = model;
      return _qSel60f0c5c237c14140a54abf72165b39f5;
    }

    /// <summary>
    /// Selects Id from START_LOCATION where Id equals integer parameter 0 ("ID") and WorldId equals
    /// text parameter 1 ("WORLD"). GetLocationWrapper supplies the two values in that order.
    /// </summary>
    private static ISelectQuery GetStartLocationQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
      if (_qSel2b4c3e314b0541509b53f2c5b3a44dbc != null && model == _model)
      {
        return _qSel2b4c3e314b0541509b53f2c5b3a44dbc;
      }
      IEntityDefinition entityDefinition = model.GetEntity("START_LOCATION");
      ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, "T");
      IAttributeExpression selection = queryFactory.CreateAttributeExpression(false, false,
		  queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Id"), tableReference)
		  );
      _qSel2b4c3e314b0541509b53f2c5b3a44dbc = queryFactory.CreateSelectQuery(selection, tableReference, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(
		  queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Id"), tableReference), 
		  PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0))
		  , LogicalOperator.AND,
		  queryFactory.CreateBinaryPredicate(
		  queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("WorldId"), tableReference), 
		  PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, "WORLD", 0))), null);
      _model = model;
      return _qSel2b4c3e314b0541509b53f2c5b3a44dbc;
    }

    /// <summary>
    /// Same shape as the start-location query, but built on the END_LOCATION entity.
    /// </summary>
    private static ISelectQuery GetEndLocationQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
      if (_qSel1b0d04bf0b3d41d8a28c6190ab7a1f73 != null && model == _model)
      {
        return _qSel1b0d04bf0b3d41d8a28c6190ab7a1f73;
      }
      IEntityDefinition entityDefinition = model.GetEntity("END_LOCATION");
      ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, "T");
      IAttributeExpression selection = queryFactory.CreateAttributeExpression(false, false,
		  queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Id"), tableReference)
		  );
      _qSel1b0d04bf0b3d41d8a28c6190ab7a1f73 = queryFactory.CreateSelectQuery(selection, tableReference, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(
		  queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Id"), tableReference), 
		  PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0))
		  , LogicalOperator.AND,
		  queryFactory.CreateBinaryPredicate(
		  queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("WorldId"), tableReference), 
		  PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, "WORLD", 0))), null);
      _model = model;
      return _qSel1b0d04bf0b3d41d8a28c6190ab7a1f73;
    }

	/// <summary>
	/// The body only drops the cached connection, so the next read reloads it from
	/// CONNECTION_POINT.
	/// </summary>
	internal void InvalidateConnectionPointCache(Boolean sendObjectDeletedEvent)
	{
		_connectionPoint.Uncache();
	}
	/// <summary>
	/// Clears the location cache only when the sender row carries the DELETED flag.
	/// </summary>
	void OnLocationImplOnObjectOrCacheDeleted(object sender, EventArgs e)
	{
		IDictionaryObjectEx tmpDict = (IDictionaryObjectEx)sender;
		if ((tmpDict.State & DictionaryObjectState.DELETED) == DictionaryObjectState.DELETED)
		{
			InvalidateLocationCache(true);
		}
	}

	protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
	{
		// Returns false whatever part name is given.
		return false;
	}

	internal void InvalidateLocationCache(Boolean sendObjectDeletedEvent)
	{
		_location.Uncache();
	}

	internal void InvalidateWellStringCache(Boolean sendObjectDeletedEvent)
	{
		_wellString.Uncache();
	}
	/// <summary>
	/// Clears the well string cache only when the sender row carries the DELETED flag.
	/// </summary>
	void OnWellStringImplOnObjectOrCacheDeleted(object sender, EventArgs e)
	{
		IDictionaryObjectEx tmpDict = (IDictionaryObjectEx)sender;
		if ((tmpDict.State & DictionaryObjectState.DELETED) == DictionaryObjectState.DELETED)
		{
			InvalidateWellStringCache(true);
		}
	}


	#endregion

	#region Extended Bridge Implementation

	/// <summary>
	/// For each non-null reference on this object, the target version's cloning rule decides the
	/// outcome. AddToEditContext copies the referenced object through the visitor and assigns the
	/// copy; Resolve assigns whatever the visitor passes to the callback; Ignore clears the
	/// reference. Any other rule, or a null source reference, leaves the target's value as it was.
	/// Assignments go through the setters, so id columns and owner collections are updated there.
	/// </summary>
	public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, Object cloningContext, INuDataSource destinationDataSource)
	{
		// A null implVersion returns null. Any non-null object that is not a
		// MeasurementPointSeabedImpl makes this cast throw.
		MeasurementPointSeabedImpl implVersionMeasurementPoint = (MeasurementPointSeabedImpl)implVersion;
		if (implVersionMeasurementPoint == null)
		{
			return null;
		}
		ChasingTechnique chasingTechnique;
		if (WellString != null)
		{
			chasingTechnique = implVersion.GetCloningRule("WellString", cloningContext);

			if (chasingTechnique == ChasingTechnique.AddToEditContext)
			{				
				WellStringSeabedImpl referencedObject = (WellStringSeabedImpl)WellString;
				implVersionMeasurementPoint.WellString = (IImplWellString)visitor.Execute(referencedObject, destinationDataSource);
			}
			
			if (chasingTechnique == ChasingTechnique.Resolve)
			{
				WellStringSeabedImpl referencedObject = (WellStringSeabedImpl)WellString;
				visitor.Resolve(referencedObject, destinationDataSource, obj => implVersionMeasurementPoint.WellString = (WellStringSeabedImpl)obj);
			}

			if (chasingTechnique == ChasingTechnique.Ignore)
			{
				implVersionMeasurementPoint.WellString = null;
			}
		}
		if (ConnectionPoint != null)
		{
			chasingTechnique = implVersion.GetCloningRule("ConnectionPoint", cloningContext);

			if (chasingTechnique == ChasingTechnique.AddToEditContext)
			{				
				ConnectionSeabedImpl referencedObject = (ConnectionSeabedImpl)ConnectionPoint;
				implVersionMeasurementPoint.ConnectionPoint = (IImplConnection)visitor.Execute(referencedObject, destinationDataSource);
			}
			
			if (chasingTechnique == ChasingTechnique.Resolve)
			{
				ConnectionSeabedImpl referencedObject = (ConnectionSeabedImpl)ConnectionPoint;
				visitor.Resolve(referencedObject, destinationDataSource, obj => implVersionMeasurementPoint.ConnectionPoint = (ConnectionSeabedImpl)obj);
			}

			if (chasingTechnique == ChasingTechnique.Ignore)
			{
				implVersionMeasurementPoint.ConnectionPoint = null;
			}
		}
		if (Location != null)
		{
			chasingTechnique = implVersion.GetCloningRule("Location", cloningContext);

			if (chasingTechnique == ChasingTechnique.AddToEditContext)
			{				
				EquipmentLocationSeabedImpl referencedObject = (EquipmentLocationSeabedImpl)Location;
				implVersionMeasurementPoint.Location = (IImplEquipmentLocation)visitor.Execute(referencedObject, destinationDataSource);
			}
			
			if (chasingTechnique == ChasingTechnique.Resolve)
			{
				EquipmentLocationSeabedImpl referencedObject = (EquipmentLocationSeabedImpl)Location;
				visitor.Resolve(referencedObject, destinationDataSource, obj => implVersionMeasurementPoint.Location = (EquipmentLocationSeabedImpl)obj);
			}

			if (chasingTechnique == ChasingTechnique.Ignore)
			{
				implVersionMeasurementPoint.Location = null;
			}
		}
		return implVersionMeasurementPoint;
	}

	public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
	{
		MeasurementPointSeabedImpl newImpl = null;

		// A fresh object is created in the destination with no initial values, and its impl is
		// then taken from the facade.
		var dummy = ((MeasurementPointAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
		newImpl = (MeasurementPointSeabedImpl)Accessor.Host.Admin.ToImpl<IImplMeasurementPoint>(dummy);

		// Scalar columns and VERSION_INFO are copied only when this object has a root row;
		// otherwise the new object is returned as Create left it. The reference columns are not
		// copied by this method.
		if (GetRootPart(EntityCreateOption.DontCreate) != null)
		{
			var attribute = newImpl.GetRootPart(EntityCreateOption.Create);
			attribute.Set("VERSION_INFO", versionInfo);
			attribute.Set("CONN_TO_STR", GetRootPart(EntityCreateOption.DontCreate).Get("CONN_TO_STR"));
			attribute.Set("CONN_TYPE", GetRootPart(EntityCreateOption.DontCreate).Get("CONN_TYPE"));
			attribute.Set("DISTANCE", GetRootPart(EntityCreateOption.DontCreate).Get("DISTANCE"));
			attribute.Set("EQUIPMENT_ID", GetRootPart(EntityCreateOption.DontCreate).Get("EQUIPMENT_ID"));
			attribute.Set("LOCATION_DIRECTION", GetRootPart(EntityCreateOption.DontCreate).Get("LOCATION_DIRECTION"));
			attribute.Set("LOCATION", GetRootPart(EntityCreateOption.DontCreate).Get("LOCATION"));
			attribute.Set("MEASUREMENT_POINT", GetRootPart(EntityCreateOption.DontCreate).Get("MEASUREMENT_POINT"));
			attribute.Set("PROCESS_UNIT_ID", GetRootPart(EntityCreateOption.DontCreate).Get("PROCESS_UNIT_ID"));
		}

		return newImpl;
	}

	#endregion
}
}
