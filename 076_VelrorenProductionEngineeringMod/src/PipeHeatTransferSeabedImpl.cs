/*
 * Exposes one pipe heat-transfer record whose scalar values live in columns of a single root part,
 * converting between the stored ints and strings and the bool and enum types exposed to callers.
 * Two related objects are loaded lazily and cached: one survey, found through the id held in the
 * survey column, and a collection of owned coating records, found by querying for rows whose owner
 * id equals this record's id. Each loaded object is subscribed for deletion, so a deleted object
 * clears the matching cache, and OnUncache clears both. CanDelete gathers the survey, the coatings
 * and this record into one list, locking each in the current transaction, and Delete removes that
 * list. MakeNewVersion and ExecuteOnDomainObjectFields copy columns and related objects when a
 * version or clone is made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[ExcludeFromCodeCoverage]
	public class PipeHeatTransferSeabedImpl : ModelItemSeabedImpl, IImplPipeHeatTransfer
	{
		/// <summary>
		/// Model instance the cached select queries were last built against; all four query
		/// builders read and write this one field.
		/// </summary>
		private static IModel m_ValidModel;
		/// <summary>
		/// Column-to-property map built once on first request and then shared by every instance.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> m_PartToAttributeMap;
		/// <summary>
		/// Cached select queries, each built on first use for a model and reused while the same
		/// model instance is passed in.
		/// </summary>
		private static ISelectQuery m_QueryGeothermalSystemSurvey;
		private static ISelectQuery m_QueryGeothermalSurveySeabed;
		private static ISelectQuery m_QueryGeothermalSurvey;
		private static ISelectQuery m_QueryCoatingHeatTransfer;

		/// <summary>
		/// Lazy cache of the related survey, filled by QueryRelatedImpl and cleared on uncache or
		/// when the survey is deleted.
		/// </summary>
		private CacheReference<IImplGeothermalSurvey> m__GeothermalSurvey_Survey = new CacheReference<IImplGeothermalSurvey>();
		/// <summary>
		/// Lazy cache of the owned coating collection, filled by GetOwnedCoatingProperties or
		/// replaced through UpdateCoatingPropertiesCache.
		/// </summary>
		private CollectionCache<IImplCoatingHeatTransfer> m__heattransfer_collPipeHeatTransfer = new CollectionCache<IImplCoatingHeatTransfer>();

		#region Implementation creation methods

		/// <summary>
		/// Both constructors pass their arguments straight to the base; one takes an existing root
		/// part, the other takes initValuePairs.
		/// </summary>
		internal PipeHeatTransferSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) :
			base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

		internal PipeHeatTransferSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, params object[] initValuePairs) :
			base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		#endregion


		#region IImplPipeHeatTransfer Members
		[UnitMeasurement("Thermal_Conductivity")]
		public double GroundConductivity
		{
			// Scalar properties read from a root part obtained with BeginEditIfNeeded and write to
			// one obtained with BeginEditIfNew, using the property's column name.
			get { return GetDouble(GetRootPart(EntityCreateOption.BeginEditIfNeeded), Strings.GroundConductivity); }
			set { PutDouble(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.GroundConductivity, value, false); }
		}

		public bool IncludeInsideFilmCoeff
		{
			get
			{
				// The flag is stored as an int; any nonzero value reads as true, so a stored 2
				// gives true here.
				int dbValue = GetInt(GetRootPart(EntityCreateOption.BeginEditIfNeeded), Strings.IncludeInsideFilmCoeff);
				bool retVal = false;
				if (dbValue != 0) retVal = true;
				return retVal;
			}

			set
			{
				// Only 1 or 0 is ever written back, so a stored 2 becomes 1 after a round trip
				// through this property.
				int modelValue;
				if (value)
				{
					modelValue = 1;
				}
				else
				{
					modelValue = 0;
				}
				PutInt(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.IncludeInsideFilmCoeff, modelValue, false);
			}
		}

		public override Type InterfaceType
		{
			get { return typeof(IImplPipeHeatTransfer); }
		}

		public bool IsUCalculated
		{
			get
			{
				// Same int-backed flag pattern: a nonzero value reads as true, and the setter
				// writes 1 or 0.
				int dbValue = GetInt(GetRootPart(EntityCreateOption.BeginEditIfNeeded), Strings.IsUCalculated);
				bool retVal = false;
				if (dbValue != 0) retVal = true;
				return retVal;
			}

			set
			{
				int modelValue;
				if (value)
				{
					modelValue = 1;
				}
				else
				{
					modelValue = 0;
				}
				PutInt(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.IsUCalculated, modelValue, false);
			}
		}

		[UnitMeasurement("Inside_Diameter")]
		public double PipeBurialDepth
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.BeginEditIfNeeded), Strings.PipeBurialDepth); }
			set { PutDouble(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.PipeBurialDepth, value, false); }
		}

		[UnitMeasurement("Thermal_Conductivity")]
		public double PipeConductivity
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.BeginEditIfNeeded), Strings.PipeConductivity); }
			set { PutDouble(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.PipeConductivity, value, false); }
		}

		public override IDataModelType RootModelType
		{
			// A new type descriptor is created on each call; it names the entity type used for the
			// root part.
			get { return new StringDataModelType(Strings.PipeHeatTransferType); }
		}

		[UnitMeasurement("Flow_Velocity")]
		public double SurroundingFluidVelocity
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.BeginEditIfNeeded), Strings.SurroundingFluidVelocity); }
			set { PutDouble(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.SurroundingFluidVelocity, value, false); }
		}

		[Cached]
		public IImplGeothermalSurvey Survey
		{
			get
			{
				// The first read runs QueryRelatedImpl and caches its result, including a null
				// result, until the cache is cleared.
				return m__GeothermalSurvey_Survey.Get(() =>
				{
				    return QueryRelatedImpl();
				});
            }
			set
			{
				// The block runs when the new value is null or differs from the current survey;
				// assigning the same non-null survey again does nothing.
				if (value == null || value != Survey)
				{
					// oldItem is read here, before the cache is cleared, which forces a lookup if
					// the survey was not cached yet.
					var oldItem = Survey;
					// The new survey is subscribed for deletion before the cache changes, so
					// deleting it later clears this record's cached link.
					SubscribeToObjectDeleted(value, this, ObjectDeleted__Survey);
					m__GeothermalSurvey_Survey.Uncache();
					// The survey's id is stored in the survey column only when the survey is good
					// and has a root part; in every other case, null included, the column is set
					// to null.
					if (value != null && value.IsGood && ((GeothermalSurveySeabedImpl)value).GetRootPart(EntityCreateOption.BeginEditIfNeeded) != null)
						PutColumn(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.ColSurvey, ((GeothermalSurveySeabedImpl)value).GetRootPart(EntityCreateOption.BeginEditIfNeeded).GetInt(Strings.ColId));
					else
						PutColumn(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.ColSurvey, null);
					// The cache is filled with the value just assigned, so the next read does not
					// query the store.
					m__GeothermalSurvey_Survey.Update(value);
				}
			}
		}

		/// <summary>
		/// Builds the coating collection for this record, with the result passed to the collection
		/// cache.
		/// </summary>
		private DomainObjectCollection<IImplCoatingHeatTransfer> GetOwnedCoatingProperties()
		{
			DomainObjectCollection<IImplCoatingHeatTransfer> retVal;
			var partThis = GetRootPart(EntityCreateOption.BeginEditIfNeeded);
			// roleValue stays DBNull only when there is no root part; that case returns null, and
			// callers such as ExecuteOnDomainObjectFields test for null.
			object roleValue = DBNull.Value;
			if (partThis != null)
				roleValue = partThis.GetInt(Strings.ColId);

			if (DBNull.Value == roleValue)
			{
				retVal = null;
			}
			else
			{
				// The query selects coating rows whose owner id equals this record's id, which is
				// bound as the single integer parameter.
				var query = QueryCoatingHeatTransfer(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
				// A root part that is still new is passed false for the retrieve flag; a stored
				// part is passed true.
				bool retrieveNew = !partThis.IsNew;
				retVal = QueryEntities<IImplCoatingHeatTransfer>((ISimpleTableReference)query.TableReference, query, retrieveNew, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(roleValue, QueryDataTypes.INTEGER, Strings.IdParameter)));
				// The collection is marked Dirty as soon as it is built.
				retVal.CacheState = CollectionCacheState.Dirty;
			}


			// The collection is subscribed for deletion so that deleting a coating clears the
			// cached collection.
			SubscribeToObjectDeleted(retVal, this, ObjectDeleted__PipeHeatTransfer);
			return retVal;
		}
		[Cached]
		public IDomainObjectCollection<IImplCoatingHeatTransfer> CoatingProperties
		{
			get
			{
				// The collection is built once on first read and reused until
				// UncacheOwnedCoatingProperties or OnUncache clears it.
				return m__heattransfer_collPipeHeatTransfer.Get(() =>
				{
				    return GetOwnedCoatingProperties();
				});
			}
		}

		/// <summary>
		/// Static deletion handler: it casts the subscribing target back to this class and passes
		/// the deleted object as sender, so StateChanged__CoatingProperties can test that object's
		/// state.
		/// </summary>
		private static void ObjectDeleted__PipeHeatTransfer(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((PipeHeatTransferSeabedImpl)e.TargetObject).StateChanged__CoatingProperties(e.DeletedObject, null);
		}

		[UnitMeasurement("Heat_Transfer_Coefficient")]
		public double UCoeffUser
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.BeginEditIfNeeded), Strings.UCoeffUser); }
			set { PutDouble(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.UCoeffUser, value, false); }
		}

		[UnitMeasurement("Heat_Transfer_Coefficient")]
		public double UCoeffUserAir
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.BeginEditIfNeeded), Strings.UCoeffUserAir); }
			set { PutDouble(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.UCoeffUserAir, value, false); }
		}

		[UnitMeasurement("Heat_Transfer_Coefficient")]
		public double UCoeffUserWater
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.BeginEditIfNeeded), Strings.UCoeffUserWater); }
			set { PutDouble(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.UCoeffUserWater, value, false); }
		}

		public bool UseThermalSurvey
		{
			get
			{
				int dbValue = GetInt(GetRootPart(EntityCreateOption.BeginEditIfNeeded), Strings.UseThermalSurvey);
				bool retVal = false;
				if (dbValue != 0) retVal = true;
				return retVal;
			}

			set
			{
				int modelValue;
				if (value)
				{
					modelValue = 1;
				}
				else
				{
					modelValue = 0;
				}
				PutInt(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.UseThermalSurvey, modelValue, false);
			}
		}

		public PipeSurrounding UType
		{
			get { return ConvertToPipeSurrounding(GetString(GetRootPart(EntityCreateOption.BeginEditIfNeeded), Strings.UType)); }
			// The enum is stored under its name, with the 64 passed as the length limit for the
			// string column.
			set { PutString(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.UType, ConvertToString(value), false, 64); }
		}

		public PipeSurrounding UTypeAir
		{
			get { return ConvertToPipeSurrounding(GetString(GetRootPart(EntityCreateOption.BeginEditIfNeeded), Strings.UTypeAir)); }
			set { PutString(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.UTypeAir, ConvertToString(value), false, 64); }
		}

		public PipeSurrounding UTypeWater
		{
			get { return ConvertToPipeSurrounding(GetString(GetRootPart(EntityCreateOption.BeginEditIfNeeded), Strings.UTypeWater)); }
			set { PutString(GetRootPart(EntityCreateOption.BeginEditIfNew), Strings.UTypeWater, ConvertToString(value), false, 64); }
		}
		/// <summary>
		/// Static deletion handler for the survey; it passes the deleted object on so the cached
		/// survey is dropped only if that object is flagged Deleted.
		/// </summary>
		private static void ObjectDeleted__Survey(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((PipeHeatTransferSeabedImpl)e.TargetObject).StateChanged__Survey(e.DeletedObject, null);
		}
		#endregion


		#region Internal methods


		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			// The accessor gets the first veto; if it refuses, nothing is added to the list and
			// nothing is locked.
			var accessor = GetImplAccessor<IImplPipeHeatTransfer>(DataSource);
			if (!((PipeHeatTransferSeabedImplAccessor)accessor).CanDelete(this))
				return false;
            // The current transaction is fetched once and used to lock every related object before
            // it is added to the deletion list.
            INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

            var objSurvey = Survey;
			if (objSurvey != null)
			{
				// A survey that cannot be deleted blocks the whole deletion. A deletable one is
				// locked and added, and its own CanDelete has already added whatever it depends
				// on.
				if (((GeothermalSurveySeabedImpl)objSurvey).CanDelete(objectsToDelete))
				{
					txn.Lock( Accessor.Host.Admin.ToFacade(objSurvey));
					objectsToDelete.Add((AbstractDOGObject)objSurvey);
				}
				else
					return false;
			}

			// TrueForAll and ForEach take GetOwnedCoatingProperties as the loader, so the
			// collection is loaded if not cached. Every coating must pass CanDelete before any of
			// them is locked or added.
			if (m__heattransfer_collPipeHeatTransfer.TrueForAll(GetOwnedCoatingProperties, impl => ((CoatingHeatTransferSeabedImpl)impl).CanDelete(objectsToDelete)))
			{
				m__heattransfer_collPipeHeatTransfer.ForEach(GetOwnedCoatingProperties, obj =>
				{
                    txn.Lock(Accessor.Host.Admin.ToFacade(obj));
                    objectsToDelete.Add((AbstractDOGObject)obj);
				});
			}
			else
				return false;

			// The base check comes last, so the survey and coatings are already in the list before
			// the base adds anything.
			return base.CanDelete(objectsToDelete);
		}

		private void StateChanged__CoatingProperties(object sender, EventArgs e)
		{
            var par = (IDictionaryObjectEx)sender;
            // State is a flag set; the test requires the Deleted bit and ignores any other bits
            // set with it.
            if ((par.State & ObjectState.Deleted) == ObjectState.Deleted)
                UncacheOwnedCoatingProperties(true);
		}

		private void StateChanged__Survey(object sender, EventArgs e)
		{
            var par = (IDictionaryObjectEx)sender;
            if ((par.State & ObjectState.Deleted) == ObjectState.Deleted)
                UncacheGeothermalSurvey_Survey(true);
		}

		/// <summary>
		/// CanDelete fills objectsToDelete with this record and its cascade; if any part vetoes,
		/// false is returned and base.Delete is not called.
		/// </summary>
		internal override bool Delete()
		{
			var objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(objectsToDelete))
				return false;

			return base.Delete(objectsToDelete);
		}

		/// <summary>
		/// Typed equality forwards to the object overload, so both give the same answer.
		/// </summary>
		bool IEquatable<IImplPipeHeatTransfer>.Equals(IImplPipeHeatTransfer other)
		{
			return Equals((object)other);
		}


		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			// The map is built only while the static field is null and then reused by every
			// instance.
			if (m_PartToAttributeMap == null)
			{
				m_PartToAttributeMap = new Dictionary<string, IDictionary<string, IList<string>>>();

				// The 19 entries match the capacity passed here. Most columns map to a property of
				// the same name; five of them (COR, TOR, type, name and survey) map to a property
				// with a different name.
				Dictionary<string, IList<string>> mainMap = new Dictionary<string, IList<string>>(19);
				mainMap.Add(Strings.GroundConductivity, new[] {Strings.GroundConductivity});
				mainMap.Add(Strings.IncludeInsideFilmCoeff, new[] {Strings.IncludeInsideFilmCoeff});
				mainMap.Add(Strings.IsUCalculated, new[] {Strings.IsUCalculated});
				mainMap.Add(Strings.PipeBurialDepth, new[] {Strings.PipeBurialDepth});
				mainMap.Add(Strings.PipeConductivity, new[] {Strings.PipeConductivity});
				mainMap.Add(Strings.SurroundingFluidVelocity, new[] {Strings.SurroundingFluidVelocity});
				mainMap.Add(Strings.UseThermalSurvey, new[] {Strings.UseThermalSurvey});
				mainMap.Add(Strings.UCoeffUser, new[] {Strings.UCoeffUser});
				mainMap.Add(Strings.UCoeffUserAir, new[] {Strings.UCoeffUserAir});
				mainMap.Add(Strings.UCoeffUserWater, new[] {Strings.UCoeffUserWater});
				mainMap.Add(Strings.UType, new[] {Strings.UType});
				mainMap.Add(Strings.UTypeAir, new[] {Strings.UTypeAir});
				mainMap.Add(Strings.UTypeWater, new[] {Strings.UTypeWater});
				mainMap.Add(Strings.ColId, new[] {Strings.ColId});
				mainMap.Add(Strings.ColCOR, new[] {Strings.OwnedParentRole});
				mainMap.Add(Strings.ColTOR, new[] {Strings.OwnedParentType});
				mainMap.Add(Strings.ColType, new[] {Strings.TypeName});
				mainMap.Add(Strings.ColName, new[] {Strings.Name});
				mainMap.Add(Strings.ColSurvey, new[] {Strings.Survey});

				// This class has one part, the root part, so its attributes are stored under the
				// empty-string key.
				m_PartToAttributeMap.Add(String.Empty, mainMap);
			}

			return m_PartToAttributeMap;
		}

		private IImplGeothermalSurvey QueryRelatedImpl()
		{
			IImplGeothermalSurvey retVal = null;
			object roleValueGeothermalSurvey_Survey = DBNull.Value;

			// The survey column is read as a raw value, so a DBNull there skips every lookup and
			// null is returned.
			var rootPart = GetRootPart(EntityCreateOption.BeginEditIfNeeded);
			if (rootPart != null)
				roleValueGeothermalSurvey_Survey = rootPart.Get(Strings.ColSurvey);

			if (DBNull.Value != roleValueGeothermalSurvey_Survey)
			{
				ISelectQuery querySurvey = null;
				// Iterate on instance hierarchy to choose proper query
				querySurvey = QueryGeothermalSystemSurvey(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				// Three entity types are tried in turn with the same id and a type name. The first
				// lookup that returns a non-null result wins, and the later ones are skipped by
				// the null checks.
				if (null == retVal)
				{
					retVal = QueryEntity<IImplGeothermalSurvey>((ISimpleTableReference)querySurvey.TableReference, querySurvey, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(roleValueGeothermalSurvey_Survey, QueryDataTypes.INTEGER, Strings.IdParameter)), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("GeothermalSystemSurvey", QueryDataTypes.VARCHAR, Strings.OdtTypeColumn_IN)));
				}
				// Each query is still fetched after a match is found; fetching only reads or
				// builds the static query, and no lookup is run.
				querySurvey = QueryGeothermalSurveySeabed(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (null == retVal)
				{
					retVal = QueryEntity<IImplGeothermalSurvey>((ISimpleTableReference)querySurvey.TableReference, querySurvey, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(roleValueGeothermalSurvey_Survey, QueryDataTypes.INTEGER, Strings.IdParameter)), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(Strings.idGeothermalSurveySeabedInterface, QueryDataTypes.VARCHAR, Strings.OdtTypeColumn_IN)));
				}
				querySurvey = QueryGeothermalSurvey(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (null == retVal)
				{
					retVal = QueryEntity<IImplGeothermalSurvey>((ISimpleTableReference)querySurvey.TableReference, querySurvey, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(roleValueGeothermalSurvey_Survey, QueryDataTypes.INTEGER, Strings.IdParameter)), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("GeothermalSurvey", QueryDataTypes.VARCHAR, Strings.OdtTypeColumn_IN)));
				}
			}

			// The result is subscribed for deletion so the survey cache is cleared when that
			// survey is deleted.
			SubscribeToObjectDeleted(retVal, this, ObjectDeleted__Survey);
			return retVal;
		}


		/// <summary>
		/// The base cache is cleared first, then both relationship caches, so the next read of
		/// Survey or CoatingProperties queries again.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UncacheGeothermalSurvey_Survey(false);
			UncacheOwnedCoatingProperties(false);
		}

		/// <summary>
		/// The query has the form "select Id from the entity where Id equals parameter 0 and the
		/// type column equals parameter 1". It is rebuilt whenever a different model instance is
		/// passed in.
		/// </summary>
		private static ISelectQuery QueryGeothermalSystemSurvey(IModel validModel, IStructuredQueryFactory f)
		{
			if (m_QueryGeothermalSystemSurvey != null && validModel == m_ValidModel)
				return m_QueryGeothermalSystemSurvey;
			IEntityDefinition entity = validModel.GetEntity("GeothermalSystemSurvey");
			ISimpleTableReference tableReference = f.CreateSimpleTableReference(entity, Strings.TableReferenceColumn_GS);
			IAttributeExpression attributeExpressions = f.CreateAttributeExpression(false, false, f.CreateAttributeOperand(entity.GetAttribute(Strings.ColId), tableReference));
			m_QueryGeothermalSystemSurvey = f.CreateSelectQuery(attributeExpressions, tableReference, f.CreateBinaryConditional(f.CreateBinaryPredicate(f.CreateAttributeOperand(entity.GetAttribute(Strings.ColId), tableReference), PredicateOperator.EQUAL_TO, f.CreateParameterOperand(0, QueryDataTypes.INTEGER, Strings.IdParameter, 0)), LogicalOperator.AND, f.CreateBinaryPredicate(f.CreateAttributeOperand(entity.GetAttribute(Strings.ColOdtType), tableReference), PredicateOperator.EQUAL_TO, f.CreateParameterOperand(1, QueryDataTypes.VARCHAR, Strings.OdtTypeColumn_IN, 0))), null);
			// m_ValidModel is updated only after the query is built, so a failure while building
			// leaves the previous model recorded.
			m_ValidModel = validModel;
			return m_QueryGeothermalSystemSurvey;
		}

		private static ISelectQuery QueryGeothermalSurveySeabed(IModel validModel, IStructuredQueryFactory f)
		{
			if (m_QueryGeothermalSurveySeabed != null && validModel == m_ValidModel)
				return m_QueryGeothermalSurveySeabed;
			IEntityDefinition entity = validModel.GetEntity(Strings.idGeothermalSurveySeabedInterface);
			ISimpleTableReference tableReference = f.CreateSimpleTableReference(entity, Strings.TableReferenceColumn_OT);
			IAttributeExpression attributeExpressions = f.CreateAttributeExpression(false, false, f.CreateAttributeOperand(entity.GetAttribute(Strings.ColId), tableReference));
			m_QueryGeothermalSurveySeabed = f.CreateSelectQuery(attributeExpressions, tableReference, f.CreateBinaryConditional(f.CreateBinaryPredicate(f.CreateAttributeOperand(entity.GetAttribute(Strings.ColId), tableReference), PredicateOperator.EQUAL_TO, f.CreateParameterOperand(0, QueryDataTypes.INTEGER, Strings.IdParameter, 0)), LogicalOperator.AND, f.CreateBinaryPredicate(f.CreateAttributeOperand(entity.GetAttribute(Strings.ColOdtType), tableReference), PredicateOperator.EQUAL_TO, f.CreateParameterOperand(1, QueryDataTypes.VARCHAR, Strings.OdtTypeColumn_IN, 0))), null);
			m_ValidModel = validModel;
			return m_QueryGeothermalSurveySeabed;
		}

		private static ISelectQuery QueryGeothermalSurvey(IModel validModel, IStructuredQueryFactory f)
		{
			if (m_QueryGeothermalSurvey != null && validModel == m_ValidModel)
				return m_QueryGeothermalSurvey;
			IEntityDefinition entity = validModel.GetEntity("GeothermalSurvey");
			ISimpleTableReference tableReference = f.CreateSimpleTableReference(entity, Strings.OdtNameColumn_OT);
			IAttributeExpression attributeExpressions = f.CreateAttributeExpression(false, false, f.CreateAttributeOperand(entity.GetAttribute(Strings.ColId), tableReference));
			m_QueryGeothermalSurvey = f.CreateSelectQuery(attributeExpressions, tableReference, f.CreateBinaryConditional(f.CreateBinaryPredicate(f.CreateAttributeOperand(entity.GetAttribute(Strings.ColId), tableReference), PredicateOperator.EQUAL_TO, f.CreateParameterOperand(0, QueryDataTypes.INTEGER, Strings.IdParameter, 0)), LogicalOperator.AND, f.CreateBinaryPredicate(f.CreateAttributeOperand(entity.GetAttribute(Strings.ColOdtType), tableReference), PredicateOperator.EQUAL_TO, f.CreateParameterOperand(1, QueryDataTypes.VARCHAR, Strings.OdtTypeColumn_IN, 0))), null);
			m_ValidModel = validModel;
			return m_QueryGeothermalSurvey;
		}

		/// <summary>
		/// This query selects owner id and Id from coating rows where the owner id equals parameter
		/// 0; unlike the survey queries, it has no type filter.
		/// </summary>
		private static ISelectQuery QueryCoatingHeatTransfer(IModel validModel, IStructuredQueryFactory f)
		{
			if (m_QueryCoatingHeatTransfer != null && validModel == m_ValidModel)
				return m_QueryCoatingHeatTransfer;
			IEntityDefinition entity = validModel.GetEntity(Strings.CoatingHeatTransferType);
			ISimpleTableReference tableReference = f.CreateSimpleTableReference(entity, Strings.TableReferenceColumn_X);
			IAttributeExpression attributeExpressions = f.CreateAttributeExpression(false, false, f.CreateAttributeOperand(entity.GetAttribute(Strings.ColOwnedParentId), tableReference), f.CreateAttributeOperand(entity.GetAttribute(Strings.ColId), tableReference));
			m_QueryCoatingHeatTransfer = f.CreateSelectQuery(attributeExpressions, tableReference, f.CreateBinaryPredicate(f.CreateAttributeOperand(entity.GetAttribute(Strings.ColOwnedParentId), tableReference), PredicateOperator.EQUAL_TO, f.CreateParameterOperand(0, QueryDataTypes.INTEGER, Strings.IdParameter, 0)), null);
			m_ValidModel = validModel;
			return m_QueryCoatingHeatTransfer;
		}
		#endregion


		#region Custom methods


		/// <summary>
		/// Always returns false, so no part name is accepted through this override.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		}

		/// <remarks>
		/// Please use <see cref="ConvertToBoolean"/> instead.
		/// </remarks>		
		public static bool ConvertToBooleanInternal(int originalValue)
		{
			// The type check always holds for an int argument, so the result comes from
			// Convert.ToBoolean, which is true for any nonzero value; for example, 2 gives true.
			Type type = typeof(int);
			// Check just to be safe, but it shouldn't happen
			// since the method is statically typed
			if (originalValue.GetType() == typeof(int))
			{
				return global::System.Convert.ToBoolean(originalValue);
			}

			return ConvertToBoolean(originalValue);
		}


		public static bool ConvertToBoolean(int originalValue)
		{
			// Only exactly 1 gives true, so 2 gives false here, unlike the property getters and
			// ConvertToBooleanInternal, which treat any nonzero value as true.
			if (originalValue == 1)
				return true;
			else
				return false;
		}

		/// <remarks>
		/// Please use <see cref="ConvertToInt32"/> instead.
		/// </remarks>		
		public static int ConvertToInt32Internal(bool originalValue)
		{
			Type type = typeof(bool);
			// Check just to be safe, but it shouldn't happen
			// since the method is statically typed
			if (originalValue.GetType() == typeof(bool))
			{
				// The check holds for every bool, so the result is Convert.ToInt32: true gives 1
				// and false gives 0.
				return global::System.Convert.ToInt32(originalValue);
			}
			return ConvertToInt32(originalValue);
		}

		public static int ConvertToInt32(bool originalValue)
		{
			if (originalValue)
				return 1;
			else
				return 0;
		}

		/// <summary>
		/// The bool argument is not read; the collection cache is always cleared.
		/// </summary>
		internal void UncacheOwnedCoatingProperties(bool dummy)
		{
		    m__heattransfer_collPipeHeatTransfer.Uncache();
		}

		internal void UncacheGeothermalSurvey_Survey(bool dummy)
		{
			m__GeothermalSurvey_Survey.Uncache();
		}

		/// <summary>
		/// Converts a stored column string back to the enum through EnumHelper; it is the reverse
		/// of ConvertToString, which stores the enum name.
		/// </summary>
		public static PipeSurrounding ConvertToPipeSurrounding(string originalValue)
		{
			return EnumHelper.FromString<PipeSurrounding>(originalValue);

		}

		public static string ConvertToString(PipeSurrounding originalValue)
		{
			return originalValue.ToString();
		}
		#endregion

		//property clone
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			// If implVersion is null, the cast gives null and the method returns null; an object
			// of another type makes the cast throw.
			PipeHeatTransferSeabedImpl implVersionPipeHeatTransfer = (PipeHeatTransferSeabedImpl)implVersion;
			if (implVersionPipeHeatTransfer == null)
				return null;
			ChasingTechnique chasing;
			// Survey reads the cached link or loads it. The cloning rule for it chooses the
			// action: Duplicate assigns a copy made by the visitor, Resolve assigns whatever the
			// visitor's callback later supplies, Evict clears the link, and any other rule leaves
			// the target unchanged.
			if (Survey != null)
			{
				chasing = implVersion.GetCloningRule(Strings.Survey, cloningContext);
				if (chasing == ChasingTechnique.Duplicate)
				{
					var castedDomainObject = (GeothermalSurveySeabedImpl)Survey;
					implVersionPipeHeatTransfer.Survey = (IImplGeothermalSurvey)visitor.Execute(castedDomainObject, destinationDataSource);
				}
				else
				{
					if (chasing == ChasingTechnique.Resolve)
					{
						var castedDomainObject = (GeothermalSurveySeabedImpl)Survey;
						visitor.Resolve(castedDomainObject, destinationDataSource, (obj) =>
						{
							implVersionPipeHeatTransfer.Survey = (GeothermalSurveySeabedImpl)obj;
						});
					}
					else
					{
						if (chasing == ChasingTechnique.Evict)
						{
							implVersionPipeHeatTransfer.Survey = null;
						}
					}
				}
			}

			// Only the Duplicate rule acts on coatings. They are visited in ascending Id order so
			// that copies are made in a stable order.
			if (CoatingProperties != null)
			{
				chasing = implVersion.GetCloningRule(Strings.CoatingProperties, cloningContext);
				if (chasing == ChasingTechnique.Duplicate)
				{
					foreach (var castedDomainObject in (from x in CoatingProperties orderby x.Id select (CoatingHeatTransferSeabedImpl)x))
					{
						var itemVersionImpl = visitor.Execute(castedDomainObject, destinationDataSource);
					}
				}
			}
			return implVersionPipeHeatTransfer;
		}

		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			PipeHeatTransferSeabedImpl implVersionPipeHeatTransfer = null;
				// The new record is created empty in the destination data source through the
				// facade accessor and then converted to its implementation object.
				var newItemVersionFacade = ((PipeHeatTransferAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
				implVersionPipeHeatTransfer = (PipeHeatTransferSeabedImpl)Accessor.Host.Admin.ToImpl<IImplPipeHeatTransfer>(newItemVersionFacade);
			if (GetRootPart(EntityCreateOption.BeginEditIfNeeded) != null)
			{
				// The columns are copied only when the source has a root part; otherwise the new
				// version keeps its default values.
				var target = implVersionPipeHeatTransfer.GetRootPart(EntityCreateOption.BeginEditIfNew);
				// The version info and the scalar and bookkeeping columns are copied as raw
				// values. The id and survey columns are not among them.
				target.Set(Strings.VersionInfo, versionInfo);
				target.Set(Strings.GroundConductivity, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.GroundConductivity));
				target.Set(Strings.IncludeInsideFilmCoeff, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.IncludeInsideFilmCoeff));
				target.Set(Strings.IsUCalculated, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.IsUCalculated));
				target.Set(Strings.PipeBurialDepth, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.PipeBurialDepth));
				target.Set(Strings.PipeConductivity, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.PipeConductivity));
				target.Set(Strings.SurroundingFluidVelocity, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.SurroundingFluidVelocity));
				target.Set(Strings.UCoeffUser, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.UCoeffUser));
				target.Set(Strings.UCoeffUserAir, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.UCoeffUserAir));
				target.Set(Strings.UCoeffUserWater, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.UCoeffUserWater));
				target.Set(Strings.UseThermalSurvey, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.UseThermalSurvey));
				target.Set(Strings.UType, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.UType));
				target.Set(Strings.UTypeAir, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.UTypeAir));
				target.Set(Strings.UTypeWater, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.UTypeWater));
				target.Set(Strings.ColScope, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.ColScope));
				target.Set(Strings.ColOdtName, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.ColOdtName));
				target.Set(Strings.ColTOR, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.ColTOR));
				target.Set(Strings.ColCOR, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.ColCOR));
				target.Set(Strings.ColOwnedParentType, GetRootPart(EntityCreateOption.BeginEditIfNeeded).Get(Strings.ColOwnedParentType));
			}
			
			return implVersionPipeHeatTransfer;
		}

		public virtual void UpdateCoatingPropertiesCache(IEnumerable<IImplCoatingHeatTransfer> collection)
		{
			// The collection cache is replaced with the given items, which are subscribed through
			// the same deletion handler that GetOwnedCoatingProperties uses.
			UpdateCollectionCache<IImplCoatingHeatTransfer>(m__heattransfer_collPipeHeatTransfer, collection, ObjectDeleted__PipeHeatTransfer);
		}
	}
}
