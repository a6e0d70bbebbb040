/*
 * Maps a multiphase booster domain object onto a stored root part and its links to booster
 * parameter bags. Scalar properties read and write named columns on the root part, while the
 * selected bag and the defined bags are loaded lazily through parameterised select queries over
 * three part entities and kept in per-instance caches. Deletion notifications, explicit uncache
 * calls and the selected-bag setter clear those caches, so the next read queries again. CanDelete
 * and Delete cascade deletion to the defined bags. ExecuteOnDomainObjectFields and MakeNewVersion
 * copy values and references into a new version of the booster.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System.ServiceModel;
using Velroren.Production.Engineering.Model.StandardDomain;




namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Extends EquipmentSeabedImpl with the booster's own columns and bag relations. Reads of the
	/// relation properties go through the two instance caches declared at the bottom. The query
	/// templates and the attribute map are static, so every instance shares them.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class MultiphaseBoosterSeabedImpl : EquipmentSeabedImpl, IImplMultiphaseBooster
	{

		#region Read/Write Nugget Methods

		
		/// <summary>
		/// Wraps an existing root part. All setup is done by the base constructor, and the bag
		/// caches start empty until first read.
		/// </summary>
		internal MultiphaseBoosterSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
			: base (cacheApiInstance, accessor, dataSource, rootPart)
		{

		}
	
		/// <summary>
		/// Builds the object from a flat array of initial values handed to the base constructor.
		/// The shown code does not check how the pairs are laid out.
		/// </summary>
		internal MultiphaseBoosterSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
			: base (cacheApiInstance, accessor, dataSource, initValuePairs)
		{

		}

		/// <summary>
		/// Reports the impl interface this class serves.
		/// </summary>
		public override System.Type InterfaceType
		{
			get
			{
				return typeof (IImplMultiphaseBooster);
			}
		}
		
		/// <summary>
		/// Returns the defined bags from definedParameterBagsCache. LoadDefinedParameterBags runs
		/// only when the cache has been cleared by OnUncache, a deletion notification or
		/// UncacheDefinedParameterBags.
		/// </summary>
		[Cached]
		public IDomainObjectCollection<IImplBoosterParameterBag> DefinedParameterBags
		{
			get
			{
				return definedParameterBagsCache.Get(LoadDefinedParameterBags);
			}
		}
		
		/// <summary>
		/// Getters read from GetRootPart() without creating anything. Setters pass
		/// EntityCreateOption.Create, so assigning a value to an object that has no root part yet
		/// creates that part first.
		/// </summary>
		[UnitMeasurement("Power")]
		public Double Power
		{
			get
			{
				return GetDouble(GetRootPart(), LocalizationIds.DomainObjectAttributeNames.POWER);
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.Create), LocalizationIds.DomainObjectAttributeNames.POWER, value, false);
			}
		}
		
		[UnitMeasurement("Pressure")]
		public Double Pressure
		{
			get
			{
				return GetDouble(GetRootPart(), LocalizationIds.DomainObjectAttributeNames.PRESSURE);
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.Create), LocalizationIds.DomainObjectAttributeNames.PRESSURE, value, false);
			}
		}
		
		[UnitMeasurement("Differential_Pressure")]
		public Double PressureDifferential
		{
			get
			{
				return GetDouble(GetRootPart(), LocalizationIds.DomainObjectAttributeNames.PRESSURE_DIFFERENTIAL);
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.Create), LocalizationIds.DomainObjectAttributeNames.PRESSURE_DIFFERENTIAL, value, false);
			}
		}
		
		/// <summary>
		/// Same read/write pattern as Power, but with no unit attribute, so no unit measurement is
		/// declared for this value.
		/// </summary>
		public Double PressureRatio
		{
			get
			{
				return GetDouble(GetRootPart(), LocalizationIds.DomainObjectAttributeNames.PRESSURE_RATIO);
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.Create), LocalizationIds.DomainObjectAttributeNames.PRESSURE_RATIO, value, false);
			}
		}
		
		/// <summary>
		/// Names the domain object entity that backs the root part. A new StringDataModelType
		/// instance is created on every call.
		/// </summary>
		public override IDataModelType RootModelType
		{
			get
			{
				return new StringDataModelType(LocalizationIds.DomainObjects.MULTIPHASE_BOOSTER);
			}
		}
		
		/// <summary>
		/// Cached reference to the chosen bag. LoadSelectedParameterBag resolves it from the
		/// SELECTED_BOOSTER_PARAMETER_BAG_ID column.
		/// </summary>
		[Cached]
		public IImplBoosterParameterBag SelectedParameterBag
		{
			get
			{
				return selectedParameterBagCache.Get(LoadSelectedParameterBag);
			}
			set
			{
				// Runs for a null value or for a bag that differs from the current one. Assigning
				// the bag that is already selected does nothing, and assigning null always
				// rewrites the column, even when nothing is selected.
				if (value == null || value != SelectedParameterBag)
				{
					// The previous bag must be captured before the cache is cleared and the column
					// rewritten. Otherwise this getter would reload and return the new selection.
					IImplBoosterParameterBag previousBag = SelectedParameterBag;
					// Subscribes for deletion of the incoming bag, with this booster as target. If
					// that bag is later deleted, OnSelectedParameterBagDeleted clears the cache.
					SubscribeToObjectDeleted(value, this, OnSelectedParameterBagDeletedDispatched);
					selectedParameterBagCache.Uncache();
					// Stores the bag's root-part integer ID only when the bag is non-null, IsGood
					// and has a root part. In every other case the column is set to null. The cast
					// throws InvalidCastException if value is a different IImplBoosterParameterBag
					// implementation.
					if (value != null && value.IsGood && ((BoosterParameterBagSeabedImpl)value).GetRootPart() != null)
					{
						PutColumn(GetRootPart(EntityCreateOption.Create), LocalizationIds.DomainObjectAttributeNames.SELECTED_BOOSTER_PARAMETER_BAG_ID, ((BoosterParameterBagSeabedImpl)value).GetRootPart().GetInt(LocalizationIds.DomainObjectAttributeNames.ID));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.Create), LocalizationIds.DomainObjectAttributeNames.SELECTED_BOOSTER_PARAMETER_BAG_ID, null);
					}
					// Both the old and the new bag drop their cached booster and raise a
					// collection change for the bag object type. Bags that point back at this
					// booster then stop serving a stale link.
					if (((BoosterParameterBagSeabedImpl) previousBag) != null)
					{
						((BoosterParameterBagSeabedImpl) previousBag).UncacheBooster(false);
						((BoosterParameterBagSeabedImpl) previousBag).RaiseCollectionChanged(LocalizationIds.DomainObjects.BOOSTER_PARAMETER_BAG);
					}
					if (((BoosterParameterBagSeabedImpl) value) != null)
					{
						((BoosterParameterBagSeabedImpl) value).UncacheBooster(false);
						((BoosterParameterBagSeabedImpl) value).RaiseCollectionChanged(LocalizationIds.DomainObjects.BOOSTER_PARAMETER_BAG);
					}
					// Puts the new value straight into the cache, so the next get returns it
					// without running the three lookup queries.
					selectedParameterBagCache.Update(value);
				}
			}
		}

		/// <summary>
		/// Static relay for deletion events. The booster is recovered from e.TargetObject, which is
		/// the `this` passed to SubscribeToObjectDeleted, and the deleted object is forwarded as
		/// the sender.
		/// </summary>
		private static void OnDefinedParameterBagDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((MultiphaseBoosterSeabedImpl)e.TargetObject).OnDefinedParameterBagDeleted(e.DeletedObject, null);
		}

		/// <summary>
		/// Same relay as above, for the selected bag's deletion subscription.
		/// </summary>
		private static void OnSelectedParameterBagDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((MultiphaseBoosterSeabedImpl)e.TargetObject).OnSelectedParameterBagDeleted(e.DeletedObject, null);
		}

		/// <summary>
		/// Builds, once per model, a query over the parameter-bag part entity that projects TO_ID
		/// and ID and filters on ID = parameter 0 (INTEGER) AND TO_CLASS = parameter 1 (VARCHAR).
		/// LoadSelectedParameterBag must supply its operands in that order: ID value first, class
		/// name second.
		/// </summary>
		private  static  ISelectQuery GetSelectedBagPartQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			// Reuses the stored template only when the model is the same one recorded by the most
			// recent rebuild. That record is cachedModel, which all six builders share, so a
			// rebuild by any builder updates it.
			if (selectedBagPartQuery != null && model == cachedModel)
			{
				return selectedBagPartQuery;
			}
			IEntityDefinition entity = model.GetEntity(LocalizationIds.Model.PARAMETER_BAG_PART_2);
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, LocalizationIds.Model.PARAMETER_BAG_PART_2_ENTITY);
			IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
				queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_ID), tableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.DomainObjectAttributeNames.ID), tableReference));

			selectedBagPartQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.DomainObjectAttributeNames.ID), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, LocalizationIds.Cache.ID, 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_CLASS), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, LocalizationIds.Cache.TO_CLASS, 0))));
			cachedModel = model;
			return selectedBagPartQuery;
		}

		/// <summary>
		/// Same shape as GetSelectedBagPartQuery, built over the pump group part entity. Parameter
		/// 0 is the ID and parameter 1 is the class name.
		/// </summary>
		private  static  ISelectQuery GetSelectedPumpGroupPartQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (selectedPumpGroupPartQuery != null && model == cachedModel)
			{
				return selectedPumpGroupPartQuery;
			}
			IEntityDefinition entity = model.GetEntity(LocalizationIds.Model.PUMP_GROUP_PART);
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, LocalizationIds.Model.PUMP_GROUP_PART_ENTITY);
			IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
				queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_ID), tableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.DomainObjectAttributeNames.ID), tableReference));

			selectedPumpGroupPartQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.DomainObjectAttributeNames.ID), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, LocalizationIds.Cache.ID, 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_CLASS), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, LocalizationIds.Cache.TO_CLASS, 0))));
			cachedModel = model;
			return selectedPumpGroupPartQuery;
		}

		/// <summary>
		/// Same shape again, over the process routine pump group part entity. The same parameter
		/// order applies as for the other two selected-bag queries.
		/// </summary>
		private  static  ISelectQuery GetSelectedRoutinePumpGroupPartQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (selectedRoutinePumpGroupPartQuery != null && model == cachedModel)
			{
				return selectedRoutinePumpGroupPartQuery;
			}
			IEntityDefinition entity = model.GetEntity(LocalizationIds.Model.PROCESS_ROUTINE_PUMP_GROUP_PART);
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, LocalizationIds.Model.PROCESS_ROUTINE_PUMP_GROUP_PART_ENTITY);
			IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
				queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_ID), tableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.DomainObjectAttributeNames.ID), tableReference));

			selectedRoutinePumpGroupPartQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.DomainObjectAttributeNames.ID), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, LocalizationIds.Cache.ID, 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_CLASS), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, LocalizationIds.Cache.TO_CLASS, 0))));
			cachedModel = model;
			return selectedRoutinePumpGroupPartQuery;
		}

		/// <summary>
		/// Builds the defined-bag query over the parameter-bag part entity. It projects TO_ID and
		/// ID like the selected query, but filters on TO_ID rather than ID, and the parameter
		/// indices are swapped: TO_CLASS = parameter 0 (VARCHAR) AND TO_ID = parameter 1 (INTEGER).
		/// LoadDefinedParameterBags therefore passes the class name first and the booster ID
		/// second.
		/// </summary>
		private  static  ISelectQuery GetDefinedBagPartQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (definedBagPartQuery != null && model == cachedModel)
			{
				return definedBagPartQuery;
			}
			IEntityDefinition entity = model.GetEntity(LocalizationIds.Model.PARAMETER_BAG_PART_2);
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, LocalizationIds.Model.PARAMETER_BAG_PART_2_ENTITY);
			IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
				queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_ID), tableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.DomainObjectAttributeNames.ID), tableReference));

			definedBagPartQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_ID), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, LocalizationIds.Cache.ID, 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_CLASS), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, LocalizationIds.Cache.TO_CLASS, 0))));
			cachedModel = model;
			return definedBagPartQuery;
		}

		/// <summary>
		/// Defined-bag query over the pump group part entity, with the same swapped parameter
		/// order: class name at 0, ID at 1.
		/// </summary>
		private  static  ISelectQuery GetDefinedPumpGroupPartQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (definedPumpGroupPartQuery != null && model == cachedModel)
			{
				return definedPumpGroupPartQuery;
			}
			IEntityDefinition entity = model.GetEntity(LocalizationIds.Model.PUMP_GROUP_PART);
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, LocalizationIds.Model.PUMP_GROUP_PART_ENTITY);
			IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
				queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_ID), tableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.DomainObjectAttributeNames.ID), tableReference));

			definedPumpGroupPartQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_ID), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, LocalizationIds.Cache.ID, 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_CLASS), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, LocalizationIds.Cache.TO_CLASS, 0))));
			cachedModel = model;
			return definedPumpGroupPartQuery;
		}

		/// <summary>
		/// Defined-bag query over the process routine pump group part entity, again taking the
		/// class name at 0 and the ID at 1.
		/// </summary>
		private  static  ISelectQuery GetDefinedRoutinePumpGroupPartQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (definedRoutinePumpGroupPartQuery != null && model == cachedModel)
			{
				return definedRoutinePumpGroupPartQuery;
			}
			IEntityDefinition entity = model.GetEntity(LocalizationIds.Model.PROCESS_ROUTINE_PUMP_GROUP_PART);
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, LocalizationIds.Model.PROCESS_ROUTINE_PUMP_GROUP_PART_ENTITY);
			IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
				queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_ID), tableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.DomainObjectAttributeNames.ID), tableReference));

			definedRoutinePumpGroupPartQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_ID), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, LocalizationIds.Cache.ID, 0)), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(LocalizationIds.Model.TO_CLASS), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, LocalizationIds.Cache.TO_CLASS, 0))));
			cachedModel = model;
			return definedRoutinePumpGroupPartQuery;
		}

		/// <summary>
		/// The model for which the last template rebuild happened. Each builder compares its
		/// argument with this value before reusing its own stored query.
		/// </summary>
		private  static IModel cachedModel = null;
		
		/// <summary>
		/// Fills the caller's collection with everything that must go when this booster is deleted,
		/// and returns false as soon as any part of the cascade refuses.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection< AbstractDOGObject> collection)
		{
			DomainObjectCollection<AbstractDOGObject> objectsToDelete = collection;
			// Asks the accessor first. A false answer aborts before any bag is inspected or
			// locked.
			if (! ((MultiphaseBoosterSeabedImplAccessor)this.GetImplAccessor< IImplMultiphaseBooster>(DataSource)).OnImplRemovingBase(this))
			{
				return false;
			}
			// The current transaction is fetched up front so that each bag collected below can be
			// locked in it.
			INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
			// Two passes. Every defined bag must first agree to deletion through its own
			// CanDelete, which receives the same collection. Only if all agree are the bags locked
			// through their facades and appended. One refusing bag makes the whole call return
			// false without locking any bag.
			if (definedParameterBagsCache.TrueForAll(LoadDefinedParameterBags, impl => ((BoosterParameterBagSeabedImpl)impl).CanDelete(objectsToDelete)))
			{
				definedParameterBagsCache.ForEach(LoadDefinedParameterBags,
							obj =>
							{
								txn.Lock(new object[] { this.Accessor.Host.Admin.ToFacade(obj) });
								objectsToDelete.Add((AbstractDOGObject)obj);
							});
			}
			else
			{
				return false;
			}
			// The base class then applies its own checks to the collection, which now includes the
			// bags.
			return base.CanDelete(objectsToDelete);
		}

		/// <summary>
		/// Ignores notifications whose object state lacks the Deleted flag. Only a real deletion
		/// clears the defined-bag cache.
		/// </summary>
		private void OnDefinedParameterBagDeleted(object sender, EventArgs e)
		{
			IDictionaryObjectEx deletedObject = (IDictionaryObjectEx)sender;
			if ((deletedObject.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				UncacheDefinedParameterBags(true);
			}
		}
		
		/// <summary>
		/// Starts from an empty collection that CanDelete fills with this booster's dependants.
		/// Nothing is deleted if that check fails.
		/// </summary>
		internal override Boolean Delete()
		{
			DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(objectsToDelete))
			{
				return false;
			}
			return base.Delete(objectsToDelete);
		}

		/// <summary>
		/// Typed equality delegates to the object-level Equals override, so both forms give the
		/// same answer.
		/// </summary>
		bool IEquatable<IImplMultiphaseBooster>.Equals(IImplMultiphaseBooster other)
		{
			return Equals((object)other);
		}

		/// <summary>
		/// Builds the defined-bag list by running three queries, one per part entity (parameter
		/// bag, pump group, process routine pump group), each filtered on the booster's root-part
		/// ID. The results are concatenated in that order. Each query re-reads GetRootPart().
		/// </summary>
		private DomainObjectCollection<IImplBoosterParameterBag> LoadDefinedParameterBags()
		{
			DomainObjectCollection<IImplBoosterParameterBag> DefinedParameterBags_f = DomainObjectCollectionFactory<IImplBoosterParameterBag>.NewCollection();
			DomainObjectCollection<IImplBoosterParameterBag> DefinedParameterBags_tempDomainObjectCollection_1;
			IDictionaryObjectEx DefinedParameterBags_testPart = GetRootPart();
			object DefinedParameterBags_targetObject = DBNull.Value;
			// With no root part the ID stays DBNull, the query is skipped, and a null collection
			// is passed on to AddRange for that entity.
			if (DefinedParameterBags_testPart != null)
			{
				DefinedParameterBags_targetObject = DefinedParameterBags_testPart.GetInt(LocalizationIds.DomainObjectAttributeNames.ID);		
			}
			DomainObjectCollection<IImplBoosterParameterBag> DefinedParameterBags_tempDomainObjectCollection_2;
			IDictionaryObjectEx DefinedParameterBags_testPart_1;
			object DefinedParameterBags_targetObject_1;
			DomainObjectCollection<IImplBoosterParameterBag> DefinedParameterBags_tempDomainObjectCollection_3;
			IDictionaryObjectEx DefinedParameterBags_testPart_2;
			object DefinedParameterBags_targetObject_2;
			if (DBNull.Value == DefinedParameterBags_targetObject)
			{
				DefinedParameterBags_tempDomainObjectCollection_1 = null;
			}
			else
			{
				ISelectQuery DefinedParameterBags_selectQuery = GetDefinedBagPartQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				// The flag passed to QueryEntities is true only for a root part that is not new,
				// i.e. one that already existed before this session created it.
				bool DefinedParameterBags_evaluateIntersect = ! DefinedParameterBags_testPart.IsNew;
				DefinedParameterBags_tempDomainObjectCollection_1 = QueryEntities<IImplBoosterParameterBag>((ISimpleTableReference) DefinedParameterBags_selectQuery.TableReference, DefinedParameterBags_selectQuery, DefinedParameterBags_evaluateIntersect, 
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(LocalizationIds.Model.PARAMETER_BAG_PART_2)),
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)DefinedParameterBags_targetObject, QueryDataTypes.INTEGER, LocalizationIds.Cache.ID)));
				// Each partial result, and the merged list below, is marked Uncached before the
				// caller's cache takes it over.
				DefinedParameterBags_tempDomainObjectCollection_1.CacheState = CollectionCacheState.Uncached;
			}
			DefinedParameterBags_f.AddRange(DefinedParameterBags_tempDomainObjectCollection_1);
			DefinedParameterBags_testPart_1 = GetRootPart();
			DefinedParameterBags_targetObject_1 = DBNull.Value;
			if (DefinedParameterBags_testPart_1 != null)
			{
				DefinedParameterBags_targetObject_1 = DefinedParameterBags_testPart_1.GetInt(LocalizationIds.DomainObjectAttributeNames.ID);		
			}
			if (DBNull.Value == DefinedParameterBags_targetObject_1)
			{
				DefinedParameterBags_tempDomainObjectCollection_2 = null;
			}
			else
			{
				ISelectQuery DefinedParameterBags_selectQuery = GetDefinedPumpGroupPartQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				bool DefinedParameterBags_evaluateIntersect = ! DefinedParameterBags_testPart_1.IsNew;
				DefinedParameterBags_tempDomainObjectCollection_2 = QueryEntities<IImplBoosterParameterBag>((ISimpleTableReference) DefinedParameterBags_selectQuery.TableReference, DefinedParameterBags_selectQuery, DefinedParameterBags_evaluateIntersect, 
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(LocalizationIds.Model.PUMP_GROUP_PART)),
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)DefinedParameterBags_targetObject_1, QueryDataTypes.INTEGER, LocalizationIds.Cache.ID)));
				DefinedParameterBags_tempDomainObjectCollection_2.CacheState = CollectionCacheState.Uncached;
			}
			DefinedParameterBags_f.AddRange(DefinedParameterBags_tempDomainObjectCollection_2);
			DefinedParameterBags_testPart_2 = GetRootPart();
			DefinedParameterBags_targetObject_2 = DBNull.Value;
			if (DefinedParameterBags_testPart_2 != null)
			{
				DefinedParameterBags_targetObject_2 = DefinedParameterBags_testPart_2.GetInt(LocalizationIds.DomainObjectAttributeNames.ID);		
			}
			if (DBNull.Value == DefinedParameterBags_targetObject_2)
			{
				DefinedParameterBags_tempDomainObjectCollection_3 = null;
			}
			else
			{
				ISelectQuery DefinedParameterBags_selectQuery = GetDefinedRoutinePumpGroupPartQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				bool DefinedParameterBags_evaluateIntersect = ! DefinedParameterBags_testPart_2.IsNew;
				DefinedParameterBags_tempDomainObjectCollection_3 = QueryEntities<IImplBoosterParameterBag>((ISimpleTableReference) DefinedParameterBags_selectQuery.TableReference, DefinedParameterBags_selectQuery, DefinedParameterBags_evaluateIntersect, 
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(LocalizationIds.Model.PROCESS_ROUTINE_PUMP_GROUP_PART)),
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)DefinedParameterBags_targetObject_2, QueryDataTypes.INTEGER, LocalizationIds.Cache.ID)));
				DefinedParameterBags_tempDomainObjectCollection_3.CacheState = CollectionCacheState.Uncached;
			}
			DefinedParameterBags_f.AddRange(DefinedParameterBags_tempDomainObjectCollection_3);
			if (DefinedParameterBags_f != null)
			{
				DefinedParameterBags_f.CacheState = CollectionCacheState.Uncached;
			}
			// Subscribes to deletion of the loaded bags with this booster as target. Deleting any
			// of them triggers UncacheDefinedParameterBags.
			SubscribeToObjectDeleted(DefinedParameterBags_f, this, OnDefinedParameterBagDeletedDispatched);
			return DefinedParameterBags_f;
		}
		 

		/// <summary>
		/// Lazily builds the static map from column names to property names and returns the same
		/// instance on every later call. It has one entry, keyed by string.Empty, holding all 15
		/// column mappings, which matches the capacity hint of 15.
		/// </summary>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if( partToAttributePropertyPairsMap == null)
			{
				partToAttributePropertyPairsMap = new Dictionary<string,IDictionary<string,IList<string>>>();

				Dictionary<string,IList<string>> map = new Dictionary<string,IList<string>>( 15 );
				map.Add( LocalizationIds.DomainObjectAttributeNames.POWER, new string[] {  LocalizationIds.DomainObjectAttributeNames.POWER } );
				map.Add( LocalizationIds.DomainObjectAttributeNames.PRESSURE, new string[] {  LocalizationIds.DomainObjectAttributeNames.PRESSURE } );
				map.Add( LocalizationIds.DomainObjectAttributeNames.PRESSURE_DIFFERENTIAL, new string[] {  LocalizationIds.DomainObjectAttributeNames.PRESSURE_DIFFERENTIAL } );
				map.Add( LocalizationIds.DomainObjectAttributeNames.PRESSURE_RATIO, new string[] {  LocalizationIds.DomainObjectAttributeNames.PRESSURE_RATIO } );
				map.Add( LocalizationIds.DomainObjectAttributeNames.EMISSIONS_CO2, new string[] {  LocalizationIds.DomainObjectAttributeNames.EMISSIONS_CO2 } );
				map.Add( LocalizationIds.DomainObjectAttributeNames.DURATION, new string[] {  LocalizationIds.DomainObjectAttributeNames.DURATION } );
				map.Add( LocalizationIds.DomainObjectAttributeNames.ID, new string[] {  LocalizationIds.DomainObjectAttributeNames.ID } );
				map.Add( LocalizationIds.Model.FROM_ID, new string[] {  LocalizationIds.DomainObjectAttributeNames.BOOSTER__PROCESS_ROUTINE_PUMP_GROUP_ID_ } );
				map.Add( LocalizationIds.Model.MODEL_CLASS_NAME, new string[] {  LocalizationIds.Model.BOOSTER__PROCESS_ROUTINE_PUMP_GROUP_NAME } );
				map.Add( LocalizationIds.Model.FROM_CLASS, new string[] {  LocalizationIds.Model.BOOSTER__PARAMETER_BAG_NAME } );
				map.Add( LocalizationIds.Model.IN_BS_GROUP_ID, new string[] {  LocalizationIds.DomainObjectAttributeNames.IN_BS_GROUP_ID } );
				map.Add( LocalizationIds.DomainObjectAttributeNames.SELECTED_BOOSTER_PARAMETER_BAG_ID, new string[] {  LocalizationIds.DomainObjectAttributeNames.BOOSTER__SELECTED_PARAMETER_BAG_ID } );
				map.Add( LocalizationIds.Model.WELL_STRING_ID, new string[] {  LocalizationIds.Model.WELL_STRING } );
				map.Add( LocalizationIds.Model.LOCATION_ID, new string[] {  LocalizationIds.DomainObjects.EQUIPMENT_LOCATION } );
				map.Add( LocalizationIds.Model.NETWORK_ID, new string[] {  LocalizationIds.DomainObjects.NETWORK_LOCATION } );

				partToAttributePropertyPairsMap.Add(string.Empty, map);
			}
			return partToAttributePropertyPairsMap;
		}

		/// <summary>
		/// Resolves the selected bag from the stored ID by trying the parameter-bag, pump-group and
		/// process-routine pump-group queries in turn. It stops executing queries once one returns
		/// a bag.
		/// </summary>
		private IImplBoosterParameterBag LoadSelectedParameterBag()
		{
			IImplBoosterParameterBag SelectedParameterBag_f = null;
			object SelectedParameterBag_parentIdValue = DBNull.Value;
			IDictionaryObjectEx SelectedParameterBag_testPart = GetRootPart();
			if (SelectedParameterBag_testPart != null)
			{
				// Uses Get rather than GetInt, so a missing selection stays DBNull and skips every
				// query.
				SelectedParameterBag_parentIdValue = SelectedParameterBag_testPart.Get(LocalizationIds.DomainObjectAttributeNames.SELECTED_BOOSTER_PARAMETER_BAG_ID);
			}
			if (SelectedParameterBag_parentIdValue != DBNull.Value)
			{
				ISelectQuery SelectedParameterBag_selectQuery = null;
				SelectedParameterBag_selectQuery = GetSelectedBagPartQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (SelectedParameterBag_f == null)
				{
					SelectedParameterBag_f = QueryEntity<IImplBoosterParameterBag>((ISimpleTableReference) SelectedParameterBag_selectQuery.TableReference,SelectedParameterBag_selectQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SelectedParameterBag_parentIdValue, QueryDataTypes.INTEGER, LocalizationIds.Cache.ID)), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(LocalizationIds.Model.PARAMETER_BAG_PART_2, QueryDataTypes.VARCHAR, LocalizationIds.Cache.TO_CLASS))) as IImplBoosterParameterBag;
				}
				// Each later template is still fetched, but its query runs only if the earlier
				// ones found nothing. A result that is not an IImplBoosterParameterBag becomes
				// null through the as-cast, and the next query is tried.
				SelectedParameterBag_selectQuery = GetSelectedPumpGroupPartQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (SelectedParameterBag_f == null)
				{
					SelectedParameterBag_f = QueryEntity<IImplBoosterParameterBag>((ISimpleTableReference) SelectedParameterBag_selectQuery.TableReference,SelectedParameterBag_selectQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SelectedParameterBag_parentIdValue, QueryDataTypes.INTEGER, LocalizationIds.Cache.ID)), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(LocalizationIds.Model.PUMP_GROUP_PART, QueryDataTypes.VARCHAR, LocalizationIds.Cache.TO_CLASS))) as IImplBoosterParameterBag;
				}
				SelectedParameterBag_selectQuery = GetSelectedRoutinePumpGroupPartQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (SelectedParameterBag_f == null)
				{
					SelectedParameterBag_f = QueryEntity<IImplBoosterParameterBag>((ISimpleTableReference) SelectedParameterBag_selectQuery.TableReference,SelectedParameterBag_selectQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SelectedParameterBag_parentIdValue, QueryDataTypes.INTEGER, LocalizationIds.Cache.ID)), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(LocalizationIds.Model.PROCESS_ROUTINE_PUMP_GROUP_PART, QueryDataTypes.VARCHAR, LocalizationIds.Cache.TO_CLASS))) as IImplBoosterParameterBag;
				}
			}
			// Subscribes with this booster as target to watch for deletion of whatever was found,
			// including a null result when no bag matched.
			SubscribeToObjectDeleted(SelectedParameterBag_f, this, OnSelectedParameterBagDeletedDispatched);
			return SelectedParameterBag_f;
		}
		 
		/// <summary>
		/// Clears the base caches first, then both bag caches, so every relation is reloaded on its
		/// next read.
		/// </summary>
		protected override void OnUncache()
		{
               base.OnUncache();
            UncacheSelectedParameterBag(false);
            UncacheDefinedParameterBags(false);
		}

		/// <summary>
		/// Returning false tells the caller that no part was accepted by name.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			//Do not want set parts
			return false;
		}
		 
		/// <summary>
		/// Drops the defined-bag cache so the next DefinedParameterBags read runs
		/// LoadDefinedParameterBags again. The notify flag is not read here.
		/// </summary>
		internal void UncacheDefinedParameterBags(bool notify)
		{	
			definedParameterBagsCache.Uncache();	
		}

		/// <summary>
		/// Like OnDefinedParameterBagDeleted, acts only when the Deleted state flag is set, then
		/// forces SelectedParameterBag to reload.
		/// </summary>
		private void OnSelectedParameterBagDeleted(object sender, EventArgs e)
		{
			IDictionaryObjectEx deletedObject = (IDictionaryObjectEx)sender;
			if ((deletedObject.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				this.UncacheSelectedParameterBag(true);
			}
		}

		/// <summary>
		/// Drops the cached selected bag so the next read queries the stored ID again. The notify
		/// flag is not read here.
		/// </summary>
		internal void UncacheSelectedParameterBag(bool notify)
		{	
			selectedParameterBagCache.Uncache();
		}
		/// <summary>
		/// Copies this booster's references onto implVersion, the new version object, following the
		/// cloning rule that implVersion returns for each reference and the cloning context. A null
		/// implVersion returns null, while an implVersion of another type makes the cast throw.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, Object cloningContext, INuDataSource destinationDataSource)
		{

		    MultiphaseBoosterSeabedImpl implVersionMultiphaseBooster = (MultiphaseBoosterSeabedImpl) implVersion;
		    if (implVersionMultiphaseBooster == null)
		    {
			return null;
		    }
		
		
		    // ChasingFieldTechnique
		    if (SelectedParameterBag != null)
		    {
			// Rule None visits the bag and assigns the visitor's result. ResolveRefId assigns
			// later, through the callback, once the visitor resolves the bag in the destination.
			// Empty leaves the version without a selection. Any other rule value changes nothing.
			ChasingTechnique SelectedParameterBagChasingType =implVersion.GetCloningRule(LocalizationIds.DomainObjectAttributeNames.BOOSTER__SELECTED_PARAMETER_BAG_ID, cloningContext);
			if (SelectedParameterBagChasingType == ChasingTechnique.None)
			{
				BoosterParameterBagSeabedImpl obj = (BoosterParameterBagSeabedImpl)SelectedParameterBag;
				implVersionMultiphaseBooster.SelectedParameterBag = (IImplBoosterParameterBag)visitor.Execute(obj, destinationDataSource);
			}
			if (SelectedParameterBagChasingType == ChasingTechnique.ResolveRefId)
			{
				BoosterParameterBagSeabedImpl obj = (BoosterParameterBagSeabedImpl)SelectedParameterBag;
				visitor.Resolve(obj, destinationDataSource, delegate(IVersionableImpl v) { implVersionMultiphaseBooster.SelectedParameterBag = (BoosterParameterBagSeabedImpl)v;});
			}
			if (SelectedParameterBagChasingType == ChasingTechnique.Empty)
			{
				implVersionMultiphaseBooster.SelectedParameterBag = null;
			}
		    }
		
		
		    // ChasingCollectionTechnique
		    if (DefinedParameterBags != null)
		    {
			// For defined bags only the None rule has an effect. Each bag is visited in ascending
			// Id order, so runs are deterministic, and the visitor's results are not assigned
			// here.
			ChasingTechnique DefinedParameterBagsChasingType =implVersion.GetCloningRule(LocalizationIds.DomainObjectAttributeNames.DEFINED_PARAMETER_BAGS, cloningContext);
			if (DefinedParameterBagsChasingType == ChasingTechnique.None)
			{
			    var DefinedParameterBagsOrderedList = DefinedParameterBags.OrderBy(x => x.Id);
			    
				foreach(BoosterParameterBagSeabedImpl obj in DefinedParameterBagsOrderedList)
				{
					visitor.Execute(obj, destinationDataSource);
				}
			}
			// Nothing to do  - ResolveRefId from RefObj to FeildObj is not supported - Move linking is not supported.
			// Nothing to do - Empty from RefObj to FeildObj is not supported - Move linking is not supported.
		    }
		
		
		    // ChasingFieldTechnique
		    if (WellString != null)
		    {
			// Well string, location and network follow the same three-rule pattern as the selected
			// bag, each under its own cloning-rule key.
			ChasingTechnique WellStringChasingType =implVersion.GetCloningRule(LocalizationIds.Model.WELL_STRING, cloningContext);
			if (WellStringChasingType == ChasingTechnique.None)
			{
				WellStringSeabedImpl obj = (WellStringSeabedImpl)WellString;
				implVersionMultiphaseBooster.WellString = (IImplWellString)visitor.Execute(obj, destinationDataSource);
			}
			if (WellStringChasingType == ChasingTechnique.ResolveRefId)
			{
				WellStringSeabedImpl obj = (WellStringSeabedImpl)WellString;
				visitor.Resolve(obj, destinationDataSource, delegate(IVersionableImpl v) { implVersionMultiphaseBooster.WellString = (WellStringSeabedImpl)v;});
			}
			if (WellStringChasingType == ChasingTechnique.Empty)
			{
				implVersionMultiphaseBooster.WellString = null;
			}
		    }
		
		
		    // ChasingFieldTechnique
		    if (Location != null)
		    {
			ChasingTechnique LocationChasingType =implVersion.GetCloningRule(LocalizationIds.DomainObjects.EQUIPMENT_LOCATION, cloningContext);
			if (LocationChasingType == ChasingTechnique.None)
			{
				EquipmentLocationSeabedImpl obj = (EquipmentLocationSeabedImpl)Location;
				implVersionMultiphaseBooster.Location = (IImplEquipmentLocation)visitor.Execute(obj, destinationDataSource);
			}
			if (LocationChasingType == ChasingTechnique.ResolveRefId)
			{
				EquipmentLocationSeabedImpl obj = (EquipmentLocationSeabedImpl)Location;
				visitor.Resolve(obj, destinationDataSource, delegate(IVersionableImpl v) { implVersionMultiphaseBooster.Location = (EquipmentLocationSeabedImpl)v;});
			}
			if (LocationChasingType == ChasingTechnique.Empty)
			{
				implVersionMultiphaseBooster.Location = null;
			}
		    }
		
		
		    // ChasingFieldTechnique
		    if (Network != null)
		    {
			ChasingTechnique NetworkChasingType =implVersion.GetCloningRule(LocalizationIds.DomainObjects.NETWORK_LOCATION, cloningContext);
			if (NetworkChasingType == ChasingTechnique.None)
			{
				NetworkSeabedImpl obj = (NetworkSeabedImpl)Network;
				implVersionMultiphaseBooster.Network = (IImplNetwork)visitor.Execute(obj, destinationDataSource);
			}
			if (NetworkChasingType == ChasingTechnique.ResolveRefId)
			{
				NetworkSeabedImpl obj = (NetworkSeabedImpl)Network;
				visitor.Resolve(obj, destinationDataSource, delegate(IVersionableImpl v) { implVersionMultiphaseBooster.Network = (NetworkSeabedImpl)v;});
			}
			if (NetworkChasingType == ChasingTechnique.Empty)
			{
				implVersionMultiphaseBooster.Network = null;
			}
		    }		

			return implVersionMultiphaseBooster;
		}
		/// <summary>
		/// Creates an empty booster through the facade accessor in the destination data source and
		/// converts it to this impl type.
		/// </summary>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			MultiphaseBoosterSeabedImpl produceObject = null;
			IDomainObject produceObjectFacade = ((MultiphaseBoosterAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			produceObject = (MultiphaseBoosterSeabedImpl)Accessor.Host.Admin.ToImpl< IImplMultiphaseBooster>(produceObjectFacade);
			// When this object has a root part, the new object's root part is created and stamped
			// with versionInfo, and the listed scalar and class columns are copied raw. The
			// selected-bag ID, well string, location and network columns are not copied here;
			// ExecuteOnDomainObjectFields is where those references are assigned on a version
			// object.
			if (GetRootPart() != null)
			{
				IDictionaryObjectEx root = produceObject.GetRootPart(EntityCreateOption.Create);
				root.Set(@LocalizationIds.DomainObjectAttributeNames.VERSION_INFO, versionInfo);
				root.Set(@LocalizationIds.DomainObjectAttributeNames.POWER, GetRootPart().Get(@LocalizationIds.DomainObjectAttributeNames.POWER));
				root.Set(@LocalizationIds.DomainObjectAttributeNames.PRESSURE, GetRootPart().Get(@LocalizationIds.DomainObjectAttributeNames.PRESSURE));
				root.Set(@LocalizationIds.DomainObjectAttributeNames.PRESSURE_DIFFERENTIAL, GetRootPart().Get(@LocalizationIds.DomainObjectAttributeNames.PRESSURE_DIFFERENTIAL));
				root.Set(@LocalizationIds.DomainObjectAttributeNames.PRESSURE_RATIO, GetRootPart().Get(@LocalizationIds.DomainObjectAttributeNames.PRESSURE_RATIO));
				root.Set(@LocalizationIds.DomainObjectAttributeNames.DURATION, GetRootPart().Get(@LocalizationIds.DomainObjectAttributeNames.DURATION));
				root.Set(@LocalizationIds.DomainObjectAttributeNames.EMISSIONS_CO2, GetRootPart().Get(@LocalizationIds.DomainObjectAttributeNames.EMISSIONS_CO2));
				root.Set(@LocalizationIds.DomainObjectAttributeNames.EMISSIONS_CO2_RECORDED, GetRootPart().Get(@LocalizationIds.DomainObjectAttributeNames.EMISSIONS_CO2_RECORDED));
				root.Set(@LocalizationIds.DomainObjectAttributeNames.POWER_RECORDED, GetRootPart().Get(@LocalizationIds.DomainObjectAttributeNames.POWER_RECORDED));
				root.Set(@LocalizationIds.Model.MODEL_CLASS_NAME, GetRootPart().Get(@LocalizationIds.Model.MODEL_CLASS_NAME));
				root.Set(@LocalizationIds.Model.FROM_ID, GetRootPart().Get(@LocalizationIds.Model.FROM_ID));
				root.Set(@LocalizationIds.DomainObjectAttributeNames.CONTRIBUTION_DURATION, GetRootPart().Get(@LocalizationIds.DomainObjectAttributeNames.CONTRIBUTION_DURATION));
			}
			return produceObject;
		}

		/// <summary>
		/// Replaces the defined-bag cache contents with the given bags. It passes the same deletion
		/// relay that LoadDefinedParameterBags subscribes with.
		/// </summary>
		public virtual void UpdateDefinedParameterBagsCache(IEnumerable<IImplBoosterParameterBag> collection)
		{
			UpdateCollectionCache(definedParameterBagsCache, collection, OnDefinedParameterBagDeletedDispatched);
		}
		 #endregion

		 #region internal fields

		 /// <summary>
		 /// Per-instance caches behind DefinedParameterBags and SelectedParameterBag. Every load,
		 /// update and uncache path in this class goes through them.
		 /// </summary>
		 private CollectionCache<IImplBoosterParameterBag> definedParameterBagsCache = new CollectionCache<IImplBoosterParameterBag>();
		 private CacheReference<IImplBoosterParameterBag> selectedParameterBagCache = new CacheReference<IImplBoosterParameterBag>();
		 #endregion

		 #region Static Fields

		 /// <summary>
		 /// Shared by all instances. The map and each query template start null and are built on
		 /// first use by their getters.
		 /// </summary>
		 private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap = null;
		 private static ISelectQuery selectedBagPartQuery = null;
		 private static ISelectQuery selectedPumpGroupPartQuery = null;
		 private static ISelectQuery selectedRoutinePumpGroupPartQuery = null;
		 private static ISelectQuery definedBagPartQuery = null;
		 private static ISelectQuery definedPumpGroupPartQuery = null;
		 private static ISelectQuery definedRoutinePumpGroupPartQuery = null;
		 #endregion
	}
}
