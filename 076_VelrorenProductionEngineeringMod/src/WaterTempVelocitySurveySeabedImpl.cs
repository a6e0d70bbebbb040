/*
 * Implements a water temperature and velocity survey entity whose stored values live in a root
 * part (a dictionary object) and whose related objects are loaded lazily. The Flowline reference
 * is read from the root part's SeabedWellId attribute, and the SurveyData points are found by
 * matching their WellId to this entity's Id. Both loads run static select queries that are built
 * once and shared by all instances, and their results sit in per-instance caches. Those caches are
 * cleared when a loaded object becomes delete-pending or when this object is uncached. Versioning
 * copies root-part attributes into a new object and then walks the references with a visitor.
 * Deletion first checks, locks and collects every survey point.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Transactions;
using System.Xml.Serialization;
using PipesimCSLink;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System.Diagnostics.CodeAnalysis;
	/// <summary>
	/// WaterTempVelocitySurvey Entity ()
	///  
	///  
	/// </summary>
	[ExcludeFromCodeCoverage]
	public partial class WaterTempVelocitySurveySeabedImpl : ModelItemSeabedImpl, IImplWaterTempVelocitySurvey, IEquatable<IImplModelItem>, IEquatable<IImplWaterTempVelocitySurvey>
	{
		/////////////////////////////////
		// GENERATED CLASS CONSTANTS
		/////////////////////////////////
		#region Constants
		private static IModel m_modelForQueryCache;
		/// <summary>
		/// Built once on first call to GetPartToAttributePropertyPairsMap and then shared by every
		/// instance.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> m_partToAttributePropertyPairsMap;
		/// <summary>
		/// Static query for the Flowline entity. It is rebuilt whenever the model passed in differs
		/// from m_modelForQueryCache, a field it shares with the survey-point query.
		/// </summary>
		private static ISelectQuery m_selectOperationForTemperatureSurveyFlowline;
		private static ISelectQuery m_selectOperationForTemperatureSurveyWell;
		#endregion

		#region Fields
		/// <summary>
		/// Holds the Flowline reference that LoadFlowline produces. It is cleared when the flowline
		/// is deleted or this object is uncached.
		/// </summary>
		private CacheReference<IImplFlowline> m_flowlineCache = new CacheReference<IImplFlowline>();
		/// <summary>
		/// Holds the survey-point collection that LoadSurveyData produces. UpdateSurveyDataCache
		/// can also fill it directly.
		/// </summary>
		private CollectionCache<IImplWaterTempVelocitySurveyPoint> m_surveyDataCache = new CollectionCache<IImplWaterTempVelocitySurveyPoint>();
		#endregion

		/////////////////////////////////
		// GENERATED METHODS
		/////////////////////////////////
		#region Methods
		internal WaterTempVelocitySurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}
		
		/// <summary>
		/// Builds the object from initial value pairs, which are handed unchanged to the base
		/// constructor.
		/// </summary>
		internal WaterTempVelocitySurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}
		
		/// <summary>
		/// Static handler registered through SubscribeToObjectDeleted. It routes the event to the
		/// target instance, which clears its survey-point cache only if the deleted part is flagged
		/// DeletePending.
		/// </summary>
		private static void OnSurveyDataDeleted(object sender, ObjectDeletedDispatchedEventArgs args)
		{
			((WaterTempVelocitySurveySeabedImpl)args.TargetObject).OnSurveyDataChanged(args.DeletedObject, null);
		}
		
		/// <summary>
		/// Same routing as OnSurveyDataDeleted, but for the Flowline cache.
		/// </summary>
		private static void OnFlowlineDeleted(object sender, ObjectDeletedDispatchedEventArgs args)
		{
			((WaterTempVelocitySurveySeabedImpl)args.TargetObject).OnFlowlineChanged(args.DeletedObject, null);
		}
		
		bool IEquatable<IImplWaterTempVelocitySurvey>.Equals(IImplWaterTempVelocitySurvey other)
		{
			// Casting to object sends the call to the object overload of Equals, so both interface
			// equalities agree with it.
			return Equals((object)other);
		}
		
		/// <summary>
		/// Builds a query on the TemperatureSurvey entity that selects the WellId and Id columns
		/// where WellId equals integer parameter 0. LoadSurveyData binds this entity's Id to that
		/// parameter.
		/// </summary>
		private static ISelectQuery CreateSelectQueryForGetStandardDomainTemperatureSurveyWell(IModel model, IStructuredQueryFactory queryFactory)
		{
			// The query is rebuilt only when it is missing or the model has changed since the last
			// build of either cached query.
			if (m_selectOperationForTemperatureSurveyWell == null || m_modelForQueryCache != model)
			{
				IEntityDefinition entityDefinition = model.GetEntity(PropertyConstants.EntityTypeTypeEPTemperatureSurvey);
				ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, AliasTableEPTemperatureSurvey);
				IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeWellId), tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeId), tableReference)
				);
				m_selectOperationForTemperatureSurveyWell = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeWellId), tableReference), 
					PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, DataModelConstants.QueryParameterWellPrefix, 0)), 
					null);
				// Recording the model here also affects the Flowline query's rebuild check,
				// because the two queries share this field.
				m_modelForQueryCache = model;
			}
			return m_selectOperationForTemperatureSurveyWell;
		}
		
		/// <summary>
		/// Builds a query on the Flowline entity that selects ten columns, Id among them, where Id
		/// equals integer parameter 0. LoadFlowline binds this survey's SeabedWellId to it.
		/// </summary>
		private static ISelectQuery CreateSelectQueryForGetStandardDomainTemperatureSurveyFlowline(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (m_selectOperationForTemperatureSurveyFlowline == null || m_modelForQueryCache != model)
			{
				IEntityDefinition entityDefinition = model.GetEntity(PropertyConstants.EntityTypeTypeEPFlowline);
				ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, AliasTableEPFlowline);
				IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeWaterCurveId), tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeWaterTemperature), tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeWaterVoidFraction), tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeGasVoidFraction), tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeLiquidVelocity), tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeGasVelocity), tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeMassTransferCoefficient), tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeContactLength), tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeSeabedTemperature), tableReference),
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeId), tableReference)
				);
				// The filter is on the flowline's own Id, so the query returns at most the one
				// flowline whose Id equals the bound value.
				m_selectOperationForTemperatureSurveyFlowline = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(
					queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(PropertyConstants.NameDataModelAttributeId), tableReference), 
					PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, DataModelConstants.QueryParameterWellPrefix, 0)), 
					null);
				m_modelForQueryCache = model;
			}
			return m_selectOperationForTemperatureSurveyFlowline;
		}
		
		/// <summary>
		/// The parameter's type is Int32, so the type test holds and the result comes from
		/// Convert.ToBoolean. Any nonzero value gives true, for example 2 gives true and 0 gives
		/// false.
		/// </summary>
		public static bool ConvertToBooleanInternal(Int32 originalValue)
		{
			Type type = originalValue.GetType();
			if (type == typeof(Int32))
				{
				return global::System.Convert.ToBoolean(originalValue);
			}
			
			return ConvertToBoolean(originalValue);
		}
		
		/// <summary>
		/// Only exactly 1 maps to true. For example, 2 and -1 both give false.
		/// </summary>
		public static Boolean ConvertToBoolean(Int32 originalValue)
		{
			if (originalValue == 1)
			{
				return (Boolean)true;
			}
			
			return (Boolean)false;
		}
		
		/// <summary>
		/// The parameter's type is Boolean, so the test holds and Convert.ToInt32 is used: true
		/// gives 1 and false gives 0.
		/// </summary>
		public static Int32 ConvertToInt32Internal(Boolean originalValue)
		{
			Type type = originalValue.GetType();
			if (type == typeof(Boolean))
				{
				return global::System.Convert.ToInt32(originalValue);
			}
			
			return ConvertToInt32(originalValue);
		}
		
		public static Int32 ConvertToInt32(Boolean originalValue)
		{
			if (originalValue)
			{
				return 1;
			}
			
			return 0;
		}
		
		/// <summary>
		/// Visits the graph of the object and executes the specified visitor on the reachable DomainObjectImpl objects.
		/// Under normal conditions the same visitor instance should be utilized to visit multiple objects.
		/// </summary>
		/// <param name="visitor">Visitor instance.</param>
		/// <param name="implVersion">Version implementation.</param>
		/// <param name="cloningContext"></param>
		/// <param name="destinationDataSource"></param>
		/// <returns>Created version.</returns>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			// The direct cast throws if implVersion is of another type. Null is returned only when
			// implVersion itself is null.
			WaterTempVelocitySurveySeabedImpl versionImpl = (WaterTempVelocitySurveySeabedImpl)implVersion;
			if (versionImpl == null)
				return null;
			
			ChasingTechnique chasingTechnique;
			if (this.Flowline != null)
			{
				// The cloning rule for the Flowline role picks the action. Execute clones the
				// flowline and assigns the clone now. Resolve assigns it later through the
				// visitor's callback. Missing leaves the version with no flowline. Any other rule
				// leaves the version's Flowline untouched.
				chasingTechnique = implVersion.GetCloningRule(DataModelConstants.NameDataModelRoleFlowline,cloningContext);
				if (chasingTechnique == ChasingTechnique.Execute)
				{
					FlowlineSeabedImpl flowlineImpl = (FlowlineSeabedImpl)this.Flowline;
					// Assigning through the Flowline setter also writes the clone's Id into the
					// version's SeabedWellId column.
					versionImpl.Flowline = (IImplFlowline)visitor.Execute((IVersionableImpl)flowlineImpl, destinationDataSource);
				}
				if (chasingTechnique == ChasingTechnique.Resolve)
				{
					FlowlineSeabedImpl flowlineImpl = (FlowlineSeabedImpl)this.Flowline;
					// The delegate captures versionImpl, so the reference is set whenever the
					// visitor resolves the target object, which may be after this method returns.
					visitor.Resolve((IVersionableImpl)flowlineImpl, destinationDataSource, delegate(IVersionableImpl obj) { versionImpl.Flowline = (FlowlineSeabedImpl)obj; });
				}
				if (chasingTechnique == ChasingTechnique.Missing)
				{
					versionImpl.Flowline = null;
				}
			}
			
			if (this.SurveyData != null)
			{
				// Only the Execute rule is handled for survey points. Each point is passed to the
				// visitor in ascending Id order, so the points are cloned in the same order on
				// every run.
				chasingTechnique = implVersion.GetCloningRule(DataModelConstants.NameDataModelRoleTemperatureSurvey,cloningContext);
				if (chasingTechnique == ChasingTechnique.Execute)
				{
					foreach (WaterTempVelocitySurveyPointSeabedImpl impl in SurveyData.OrderBy(x => x.Id))
					{
						IVersionableImpl version = visitor.Execute((IVersionableImpl)impl, destinationDataSource);    
					}
				}
			}
			return versionImpl;
		}
		
		/// <summary>
		/// Makes the new version.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		/// <param name="versionInfo">The version info.</param>
		/// <param name="destinationDataSource"></param>
		/// <returns>
		/// Newly created version of this element.
		/// </returns>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			WaterTempVelocitySurveySeabedImpl versionImpl = null;
			// Creates an empty object of the same kind in the destination data source through the
			// facade accessor, then turns it back into this implementation type.
			IDomainObject version = ((WaterTempVelocitySurveyAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			versionImpl = (WaterTempVelocitySurveySeabedImpl)Accessor.Host.Admin.ToImpl<IImplWaterTempVelocitySurvey>(version);
			// Attributes are copied only if the source already has a root part. The new version's
			// root part is created on demand. Id and SeabedWellId are not copied here; the
			// Flowline link is set later by ExecuteOnDomainObjectFields.
			if (this.GetRootPart(EntityCreateOption.DoNotCreate) != null)
			{
				IDictionaryObject targetPart = versionImpl.GetRootPart(EntityCreateOption.CreateOnDemand);
				targetPart.Set(PropertyConstants.NameDataModelAttributeVersionInfo, versionInfo);
				targetPart.Set(PropertyConstants.NameDataModelAttributeIsGlobal, this.GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyConstants.NameDataModelAttributeIsGlobal));
				targetPart.Set(PropertyConstants.NameDataModelAttributeText, this.GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyConstants.NameDataModelAttributeText));
				targetPart.Set(PropertyConstants.NameDataModelAttributeName, this.GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyConstants.NameDataModelAttributeName));
				targetPart.Set(PropertyConstants.NameDataModelAttributeGuid, this.GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyConstants.NameDataModelAttributeGuid));
				targetPart.Set(PropertyConstants.NameDataModelAttributeAssetId, this.GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyConstants.NameDataModelAttributeAssetId));
				targetPart.Set(PropertyConstants.NameDataModelAttributeModelTreeNodeInfoName, this.GetRootPart(EntityCreateOption.DoNotCreate).Get(PropertyConstants.NameDataModelAttributeModelTreeNodeInfoName));
			}
			return versionImpl;
		}
		
		/// <summary>
		/// Determines whether a specified instance can be safelly deleted.
		/// </summary>
		/// <param name="objectsToDelete">Collection containing all currently deleted objects.</param>
		/// <returns>True if it is safe to delete. False otherwise.</returns>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			#region Partition checks
			// The accessor's removal check runs first. If it refuses, nothing is added to
			// objectsToDelete.
			WaterTempVelocitySurveySeabedImplAccessor snpAccessor = (WaterTempVelocitySurveySeabedImplAccessor)GetImplAccessor<IImplWaterTempVelocitySurvey>(DataSource);
			if (!snpAccessor.BaseOnImplRemoving(this))
			{
				return false;
			}
			#endregion
			
			#region Check collection of 'SurveyData'
			// Fetches the current transaction so that each survey point can be locked before it
			// joins the delete set.
			INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

			// TrueForAll loads the survey points if they are not cached, and every point's own
			// CanDelete must pass. A single refusal makes the whole deletion fail.
			if (m_surveyDataCache.TrueForAll(LoadSurveyData, impl => ((WaterTempVelocitySurveyPointSeabedImpl)impl).CanDelete(objectsToDelete)))
			{
				// This runs only after every point has agreed: each point is locked in the
				// transaction and added to objectsToDelete, so the base delete removes them along
				// with this object.
				m_surveyDataCache.ForEach(LoadSurveyData, obj =>
				{
					txn.Lock(new[] { Accessor.Host.Admin.ToFacade(obj) });
					objectsToDelete.Add((AbstractDOGObject)obj);
				});
			}
			else
			{
				return false;
			}
			#endregion
			
			// The base checks get the collection that already holds the survey points.
			return base.CanDelete(objectsToDelete);

		}
		
		internal override bool Delete()
		{
			// A fresh collection is filled by CanDelete and then handed to base.Delete as the full
			// set to remove.
			DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			
			// Only if deletion permitted. This is important to avoid
			// considering the flag when the deletion should be stopped.
			if (!CanDelete(objectsToDelete))
			{
				return false;
			}

			return base.Delete(objectsToDelete);
		}
		
		private void OnFlowlineChanged(object impl, EventArgs args)
		{
			// The sender is the deleted object's part. The cache is cleared only when its state
			// includes the DeletePending flag, so other delete notifications leave the cached
			// flowline in place.
			IDictionaryObjectEx partNotSuppressed = (IDictionaryObjectEx)impl;
			if ((partNotSuppressed.State & DataObjectStates.DeletePending) == DataObjectStates.DeletePending)
			{
				OnFlowlineUncache(true);
			}
		}

		private void OnSurveyDataChanged(object impl, EventArgs args)
		{
			// Same check as OnFlowlineChanged. Only a part flagged DeletePending clears the
			// survey-point cache.
			IDictionaryObjectEx partNotSuppressed = (IDictionaryObjectEx)impl;
			if ((partNotSuppressed.State & DataObjectStates.DeletePending) == DataObjectStates.DeletePending)
			{
				OnSurveyDataUncache(true);
			}
		}

		/// <summary>
		/// Reads SeabedWellId from the root part and queries the flowline with that Id. With no
		/// root part or a DBNull value no query runs, and the subscribe call gets a null flowline.
		/// </summary>
		private IImplFlowline LoadFlowline()
		{
			IImplFlowline flowline = null;
			object matchId = DBNull.Value;
			IDictionaryObjectEx part = GetRootPart(EntityCreateOption.DoNotCreate);
			if (part != null)
				matchId = part.Get(PropertyConstants.NameDataModelAttributeSeabedWellId);
			if (matchId != DBNull.Value)
			{
				ISelectQuery selectOperation = null;
				IModel model = OdtDataSource.StarfishMetaModel;
				IStructuredQueryFactory queryFactory = AbstractDOGObject.StarfishQueryFactory;
				// The static query is reused, and only the value operand carrying matchId is
				// created per call.
				selectOperation = CreateSelectQueryForGetStandardDomainTemperatureSurveyFlowline(model, queryFactory);
				if (flowline == null)
				{
					flowline = QueryEntity<IImplFlowline>((ISimpleTableReference)selectOperation.TableReference, selectOperation, 
						queryFactory.CreateValueOperand(queryFactory.CreateDataValue(matchId, QueryDataTypes.INTEGER, DataModelConstants.QueryParameterWellPrefix)));
				}
			}
			// Subscribing lets a later deletion of this flowline clear m_flowlineCache through
			// OnFlowlineDeleted.
			SubscribeToObjectDeleted(flowline, this, OnFlowlineDeleted);
			return flowline;
		}

		/// <summary>
		/// Reads this entity's Id and queries every survey point whose WellId equals it. With no
		/// root part the list stays null, and that null is still passed to
		/// SubscribeToObjectDeleted.
		/// </summary>
		private DomainObjectCollection<IImplWaterTempVelocitySurveyPoint> LoadSurveyData()
		{
			DomainObjectCollection<IImplWaterTempVelocitySurveyPoint> list;
			IDictionaryObjectEx part = GetRootPart(EntityCreateOption.DoNotCreate);
			object matchId = DBNull.Value;
			if (part != null)
				matchId = part.GetInt(PropertyConstants.NameDataModelAttributeId);
			if (DBNull.Value == matchId)
			{
				list = null;
			}
			else
			{
				ISelectQuery selectOperation = null;
				IModel model = OdtDataSource.StarfishMetaModel;
				IStructuredQueryFactory queryFactory = AbstractDOGObject.StarfishQueryFactory;
				selectOperation = CreateSelectQueryForGetStandardDomainTemperatureSurveyWell(model, queryFactory);
				// The value passed to QueryEntities is the negation of part.IsNew: true for a root
				// part that is not new.
				bool isNew = !part.IsNew;
				list = QueryEntities<IImplWaterTempVelocitySurveyPoint>((ISimpleTableReference)selectOperation.TableReference, selectOperation, isNew,
					queryFactory.CreateValueOperand(queryFactory.CreateDataValue(((int)matchId), QueryDataTypes.INTEGER, DataModelConstants.QueryParameterWellPrefix)));
				// Marks the loaded collection as complete.
				list.CacheState = CollectionCacheState.Complete;
			}
			// Subscribing lets deletion of any loaded point clear m_surveyDataCache through
			// OnSurveyDataDeleted.
			SubscribeToObjectDeleted(list, this, OnSurveyDataDeleted);
			return list;
		}

		/// <summary>
		/// After the base uncache, both caches are dropped, so the next access to Flowline or
		/// SurveyData reloads from the data source.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			OnFlowlineUncache(false);
			OnSurveyDataUncache(false);
		}
		
		/// <summary>
		/// Maps each root-part attribute to the property names it feeds, under a single
		/// empty-string key for the part. The map is built lazily once and reused by all instances.
		/// </summary>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (m_partToAttributePropertyPairsMap == null)
			{
				m_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				Dictionary<string, IList<string>> partToPropertyMap = new Dictionary<string, IList<string>>(7);	// initial size is at least total number of attributes
				partToPropertyMap.Add(PropertyConstants.NameDataModelAttributeIsGlobal, new string[] { PropertyConstants.NameDataModelAttributeIsGlobal });	// $NON-NLS-1$
				partToPropertyMap.Add(PropertyConstants.NameDataModelAttributeId, new string[] { PropertyConstants.NameDataModelAttributeId });	// $NON-NLS-1$
				partToPropertyMap.Add(PropertyConstants.NameDataModelAttributeAssetId, new string[] { PropertyConstants.NameDataModelAttributeAssetId });	// $NON-NLS-1$
				partToPropertyMap.Add(PropertyConstants.NameDataModelAttributeName, new string[] { PropertyConstants.NameDataModelAttributeName });	// $NON-NLS-1$
				partToPropertyMap.Add(PropertyConstants.NameDataModelAttributeModelTreeNodeInfoName, new string[] { PropertyConstants.NameDataModelAttributeModelTreeNodeInfoName });	// $NON-NLS-1$
				partToPropertyMap.Add(PropertyConstants.NameDataModelAttributeGuid, new string[] { PropertyConstants.NameDataModelAttributeGuid });	// $NON-NLS-1$
				// SeabedWellId maps to the Flowline role rather than to a property of its own
				// name, so a change to that column is reported as a change of the Flowline
				// reference.
				partToPropertyMap.Add(PropertyConstants.NameDataModelAttributeSeabedWellId, new string[] { DataModelConstants.NameDataModelRoleFlowline });	// $NON-NLS-1$

				// This part attribute value does not map to any particular flowjs property. Use empty string for the 'flowJSPropertyName' key
				m_partToAttributePropertyPairsMap.Add(string.Empty, partToPropertyMap);
			}
			return m_partToAttributePropertyPairsMap;
		}
		
		/// <summary>
		/// Returns false for every part name.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		}
		
		/// <summary>
		/// Clears the cache whatever the flag says, so the delete path (true) and OnUncache (false)
		/// act alike.
		/// </summary>
		internal void OnFlowlineUncache(bool uncacheIfDeleted)
		{
			m_flowlineCache.Uncache();
		}
		
		internal void OnSurveyDataUncache(bool uncacheIfDeleted)
		{
			m_surveyDataCache.Uncache();
		}
		
		/// <summary>
		/// Replaces the cached survey points with the supplied collection and registers
		/// OnSurveyDataDeleted as the deletion handler for them.
		/// </summary>
		public virtual void UpdateSurveyDataCache(IEnumerable<IImplWaterTempVelocitySurveyPoint> collection)
		{
			base.UpdateCollectionCache<IImplWaterTempVelocitySurveyPoint>(m_surveyDataCache, collection, new ObjectDeletedDispatchedHandler(OnSurveyDataDeleted));
		}
		#endregion

		
		/////////////////////////////////
		// GENERATED PROPERTIES
		/////////////////////////////////
		#region Properties
		[Cached]
		public IImplFlowline Flowline
		{
			get
			{
				// The first read calls LoadFlowline, and later reads return the cached value until
				// it is cleared.
				return m_flowlineCache.Get(LoadFlowline);
			}
			
			set
			{
				// A different instance or null always goes through the update, even when the
				// current value is already null. Assigning the instance already held does nothing.
				if (value == null || !ReferenceEquals(value, Flowline))
				{
					IImplFlowline old = Flowline;
					
					// subscribe for delete of the new referenced object
					SubscribeToObjectDeleted(value, this, OnFlowlineDeleted);

					// handle old reference
					m_flowlineCache.Uncache();

					// store new reference
					if (value != null && value.IsGood && ((FlowlineSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
					{
						PutColumn(GetRootPart(EntityCreateOption.CreateOnDemand), PropertyConstants.NameDataModelAttributeSeabedWellId, (object)((FlowlineSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt(PropertyConstants.NameDataModelAttributeId));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.CreateOnDemand), PropertyConstants.NameDataModelAttributeSeabedWellId, (object)null);
					}

					// The cache holds the assigned object even when null was written to the
					// column. After a later uncache, LoadFlowline then finds no flowline.
					m_flowlineCache.Update(value);
				}
			}
		}
		
		public override System.Type InterfaceType
		{
			get
			{
				return typeof(IImplWaterTempVelocitySurvey);
			}
		}
		
		public bool IsGlobal
		{
			get
			{
				// Any nonzero stored value reads as true, for example 2 gives true. The setter
				// only ever writes 1 or 0.
				Int32 originalValue = GetInt(this.GetRootPart(EntityCreateOption.DoNotCreate), PropertyConstants.NameDataModelAttributeIsGlobal);
				Boolean boolVal = false;
				if (0 != originalValue)
				{
					boolVal = true;
				}
				return boolVal;
			}
			
			set
			{
				Int32 intValue = 0;
				if (value)
				{
					intValue = 1;
				}
				PutInt(GetRootPart(EntityCreateOption.CreateOnDemand), PropertyConstants.NameDataModelAttributeIsGlobal, intValue, false);
			}
		}
		
		public override IDataModelType RootModelType
		{
			get
			{
				// A new type object naming the WaterTempVelocitySurvey entity type is created on
				// each read.
				return new StringDataModelType(PropertyConstants.EntityTypeTypeEPWaterTempVelocitySurvey);
			}
		}

		[Cached]
		public IDomainObjectCollection<IImplWaterTempVelocitySurveyPoint>SurveyData
		{
			get
			{
				// The first read runs LoadSurveyData. The cached collection is then returned until
				// a delete-pending point, an uncache or UpdateSurveyDataCache replaces it.
				return m_surveyDataCache.Get(LoadSurveyData);
			}
		}
		#endregion
	}
}
