using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System.Linq;



namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
	/// The actual data record.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class ReciprocatingCompressorCatalogDataSeabedImpl : BaseCatalogPumpDataSeabedImpl, IImplReciprocatingCompressorCatalogData
	{

		#region IModelItemFields Members

		#endregion IModelItemFields Members

		#region IModelItemElementaryFields Members

		#endregion IModelItemElementaryFields Members

		#region IBaseCatalogPumpFields Members

		#endregion IBaseCatalogPumpFields Members

		#region IBaseCatalogPumpElementaryFields Members

		/// <summary>
		/// Name-value pairs used to initialize a new record.
		/// </summary>
		protected override object[] InitNameValuePairs
		{
			get { return CombineInitNameValuePairs(base.InitNameValuePairs, new object[] { DictOfPackages.c_KeyEntityType, PktReciprocatingCompressorCatalogData.c_EntityName }); }
		}

		/// <summary>
		/// Magnitude of the maximum capacity. Note: represented in the user's display units.
		/// </summary>
		[UnitMeasurementAttribute("Gas_Flowrate")]
		public double AbsMaxCapacity
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly), PktReciprocatingCompressorCatalogData.c_AbsMaxCapacity); }
			set { PutDouble(GetRootPart(EntityCreateOption.CreateOnHierarchyPartOnly), PktReciprocatingCompressorCatalogData.c_AbsMaxCapacity, value, false); }
		}

		/// <summary>
		/// Magnitude of the min suction pressure. Note: represented in the user's display units.
		/// </summary>
		[UnitMeasurementAttribute("Pressure")]
		public double AbsMinSuctionPressure
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly), PktReciprocatingCompressorCatalogData.c_AbsMinSuctionPressure); }
			set { PutDouble(GetRootPart(EntityCreateOption.CreateOnHierarchyPartOnly), PktReciprocatingCompressorCatalogData.c_AbsMinSuctionPressure, value, false); }
		}

		/// <summary>
		/// Defines the InterfaceType of this DomainObjectImpl.
		/// </summary>
		public override Type InterfaceType
		{
			get { return typeof(IImplReciprocatingCompressorCatalogData); }
		}

		///<summary>
		/// Note: represented in the user's display units.
		/// </summary>
		[UnitMeasurementAttribute("Temperature")]
		public double InterstageTemperature
		{
			get { return GetDouble(GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly), "InterstageTemperature"); }
			set { PutDouble(GetRootPart(EntityCreateOption.CreateOnHierarchyPartOnly), "InterstageTemperature", value, false); }
		}

		public int NumberStages
		{
			get { return GetInt(GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly), PktReciprocatingCompressorCatalogData.c_NumberStages); }
			set { PutInt(GetRootPart(EntityCreateOption.CreateOnHierarchyPartOnly), PktReciprocatingCompressorCatalogData.c_NumberStages, value, false); }
		}

		#endregion IBaseCatalogPumpElementaryFields Members

		#region IReciprocatingCompressorCatalogDataFields Members

		#endregion IReciprocatingCompressorCatalogDataFields Members

		#region IReciprocatingCompressorCatalogDataElementaryFields Members

		///<summary>
		///List of IsoEfficiency Curves for the compressor.
		///</summary>
		[Cached]
		public IDomainObjectCollection<IImplReciprocatingCompressorCurveData> PerformanceCurves
		{
			get
			{
				return m_performanceCurves.Get(PerformanceCurves_Cached);
			}
		}

		/// <summary>
		/// The model type of the root part.
		/// </summary>
		public override IDataModelType RootModelType
		{
			get { return new StringDataModelType(PktReciprocatingCompressorCatalogData.c_EntityName); }
		}

		#endregion IReciprocatingCompressorCatalogDataElementaryFields Members

		#region IModelItemNavigations Members

		#endregion IModelItemNavigations Members

		#region IBaseCatalogPumpNavigations Members

		#endregion IBaseCatalogPumpNavigations Members

		#region IReciprocatingCompressorCatalogDataNavigations Members

		#endregion IReciprocatingCompressorCatalogDataNavigations Members

		#region IModelItemCustomNavigations Members

		#region IModelItemCustomCompositeNavigations Members

		#endregion IModelItemCustomCompositeNavigations Members

		#region IModelItemCustomLookupNavigations Members

		#endregion IModelItemCustomLookupNavigations Members

		#endregion IModelItemCustomNavigations Members

		#region IBaseCatalogPumpCustomNavigations Members

		#region IBaseCatalogPumpCustomCompositeNavigations Members

		#endregion IBaseCatalogPumpCustomCompositeNavigations Members

		#region IBaseCatalogPumpCustomLookupNavigations Members

		#endregion IBaseCatalogPumpCustomLookupNavigations Members

		#endregion IBaseCatalogPumpCustomNavigations Members

		#region IReciprocatingCompressorCatalogDataCustomNavigations Members

		#region IReciprocatingCompressorCatalogDataCustomCompositeNavigations Members

		#endregion IReciprocatingCompressorCatalogDataCustomCompositeNavigations Members

		#region IReciprocatingCompressorCatalogDataCustomLookupNavigations Members

		#endregion IReciprocatingCompressorCatalogDataCustomLookupNavigations Members

		#endregion IReciprocatingCompressorCatalogDataCustomNavigations Members
		
		#region IModelItemElementaryFields Members

		#endregion IModelItemElementaryFields Members

		#region IReciprocatingCompressorCatalogDataFields Members

		#endregion IReciprocatingCompressorCatalogDataFields Members

		#region IReciprocatingCompressorCatalogDataElementaryFields Members

		#endregion IReciprocatingCompressorCatalogDataElementaryFields Members

		#region IModelItemNavigations Members

		#endregion IModelItemNavigations Members

		#region IReciprocatingCompressorCatalogDataNavigations Members

		#endregion IReciprocatingCompressorCatalogDataNavigations Members

		#region IModelItemCustomNavigations Members

		#region IModelItemCustomCompositeNavigations Members

		#endregion IModelItemCustomCompositeNavigations Members

		#region IModelItemCustomLookupNavigations Members

		#endregion IModelItemCustomLookupNavigations Members

		#endregion IModelItemCustomNavigations Members

		#region IReciprocatingCompressorCatalogDataCustomNavigations Members

		#region IReciprocatingCompressorCatalogDataCustomCompositeNavigations Members

		#endregion IReciprocatingCompressorCatalogDataCustomCompositeNavigations Members

		#region IReciprocatingCompressorCatalogDataCustomLookupNavigations Members

		#endregion IReciprocatingCompressorCatalogDataCustomLookupNavigations Members

		#endregion IReciprocatingCompressorCatalogDataCustomNavigations Members

		/// <summary>
		/// Query model.
		/// </summary>
		new private static IModel s_queryModel;
		
		/// <summary>
		/// A map which associates each part name to its attribute-property map.
		/// </summary>
		static private IDictionary<string, IDictionary<string, IList<string>>> s_partToAtributePropertyPairsMap;

		/// <summary>
		/// Cached query for reading the performance curve records.
		/// </summary>
		private static ISelectQuery s_readReciprocatingCompressorCurveDataRecordsSql;

		/// <summary>
		/// Cache of the performance curves.
		/// </summary>
		private CollectionCache<IImplReciprocatingCompressorCurveData> m_performanceCurves = new CollectionCache<IImplReciprocatingCompressorCurveData>();

		#region Constructors and utilities

		internal ReciprocatingCompressorCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
			: base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

		internal ReciprocatingCompressorCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
			: base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		#endregion Constructors and utilities
		
		#region CanDelete

		/// <summary>
		/// Checks if this object can be deleted in the current transaction context and is not prevented due to the
		/// object's domain specific rules. The accessControl property determines whether
		/// access control is also respected while performing this operation.
		/// Related objects will also be asked to allow deletion whenever needed as well. These objects will have out references
		/// to objects that need to be deleted as well for the deletion to be complete for all indicated objects, and not just this instance
		/// </summary>
		/// <param name="objectsToDelete">The collection which will build up the objects to be deleted.</param>
		/// <returns>
		/// False if the object and it's associated objects cannot be deleted.
		/// </returns>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			// Note that all of these fail if the results are false; must delete AFTER these.
			if (!((ReciprocatingCompressorCatalogDataSeabedImplAccessor)GetImplAccessor<IImplReciprocatingCompressorCatalogData>(DataSource)).CanDelete(this))
				return false;

			INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
			if (m_performanceCurves.TrueForAll(PerformanceCurves_Cached, x => ((ReciprocatingCompressorCurveDataSeabedImpl)x).CanDelete(objectsToDelete)))
			{
				m_performanceCurves.ForEach(PerformanceCurves_Cached, obj =>
				{
					txn.Lock(Accessor.Host.Admin.ToFacade(obj));
					objectsToDelete.Add((AbstractDOGObject)obj);
				});	
			}
			else return false;
				
			return base.CanDelete(objectsToDelete);
		}
		#endregion CanDelete

		#region Delete
		/// <summary>
		/// Deletes this object from the data source. This can fail if the object does not
		/// exist has extra constraints such as not being touchable.
		/// The accessControl property determines whether the object cannot be deleted should
		/// the user not have write and affiliation permissions.
		/// </summary>
		/// <returns>
		/// False if the object cannot be deleted.
		/// </returns>
		internal override bool Delete()
		{
			DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!this.CanDelete(objectsToDelete))
				return false;

			return base.Delete(objectsToDelete);
		}
		#endregion Delete

		#region IEquatable<IImplReciprocatingCompressorCatalogData> Members

		bool IEquatable<IImplReciprocatingCompressorCatalogData>.Equals(IImplReciprocatingCompressorCatalogData other)
		{
			return Equals(other as object);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Returns a map which associates each part name to its attribute-property map.
		/// </summary>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (s_partToAtributePropertyPairsMap == null)
			{
				s_partToAtributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				var pmap = new Dictionary<string, IList<string>>(14);
				pmap.Add(PktReciprocatingCompressorCatalogData.c_AbsMinSuctionPressure, new string[1] { PktReciprocatingCompressorCatalogData.c_AbsMinSuctionPressure });
				pmap.Add(PktReciprocatingCompressorCatalogData.c_AbsMaxCapacity, new string[1] { PktReciprocatingCompressorCatalogData.c_AbsMaxCapacity });
				pmap.Add(PktReciprocatingCompressorCatalogData.c_NumberStages, new string[1] { PktReciprocatingCompressorCatalogData.c_NumberStages });
				pmap.Add("InterstageTemperature", new string[1] { "InterstageTemperature" });
				pmap.Add(PktCatalogData.c_FK_CatalogData, new string[1] { PktCatalogData.c_FK_CatalogData });
				pmap.Add(PktCatalogItem.c_ObjectId, new string[1] { PktCatalogItem.c_ObjectId });
				pmap.Add(PktAttributeDefinition.c_Manufacturer, new string[1] { PktAttributeDefinition.c_Manufacturer });
				pmap.Add(PktAttributeDefinition.c_Model, new string[1] { PktAttributeDefinition.c_Model });
				pmap.Add(PktAttributeDefinition.c_ModelSeries, new string[1] { PktAttributeDefinition.c_ModelSeries });
				pmap.Add(PktReciprocatingCompressorCatalogData.c_ID, new string[1] { PktReciprocatingCompressorCatalogData.c_ID });
				pmap.Add(PktAttributeDefinition.c_SerialNumber, new string[1] { PktAttributeDefinition.c_SerialNumber });
				pmap.Add(PktAttributeDefinition.c_Volts, new string[1] { PktAttributeDefinition.c_Volts });
				pmap.Add(PktAttributeDefinition.c_Watts, new string[1] { PktAttributeDefinition.c_Watts });
				pmap.Add(PktAttributeDefinition.c_Revision, new string[1] { PktAttributeDefinition.c_Revision });
				s_partToAtributePropertyPairsMap.Add(string.Empty, pmap);
			}
			
			return s_partToAtributePropertyPairsMap;
		}

		/// <summary>
		/// Reads the curve data for PerformanceCurves property from underlying storage. 
		/// The structured query is constructed here. All data about this particular 
		/// query, such as "which attributes to be read", "which entity to read from" 
		/// are wrapped in this query object and returned.
		/// </summary>
		/// <returns>Curve data collection</returns>
		private DomainObjectCollection<IImplReciprocatingCompressorCurveData> PerformanceCurves_Cached()
		{
			DomainObjectCollection<IImplReciprocatingCompressorCurveData> collection;

			var id = GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly);
			object recordID = DBNull.Value;
			if (id != null)
				recordID = id.GetInt(PktReciprocatingCompressorCatalogData.c_ID);

			if (DBNull.Value == recordID)
			{
				collection = null;
			}
			else
			{
				IStructuredQueryFactory queryFactory = AbstractDOGObject.StarfishQueryFactory;
				ISelectQuery selectQuery = GetReadReciprocatingCompressorCurveDataRecordsSQL(OdtDataSource.StarfishMetaModel, queryFactory);

				bool isNew = !id.IsNew;

				var predicate = queryFactory.CreateValueOperand(queryFactory.CreateDataValue(recordID, QueryDataTypes.INTEGER, PktReciprocatingCompressorCurveData.c_FK_ReciprocatingCompressorCurve));
				collection = QueryEntities<IImplReciprocatingCompressorCurveData>((ISimpleTableReference)selectQuery.TableReference, selectQuery, isNew, predicate);
				collection.CacheState = CollectionCacheState.WriteOnCache;
			}

			// Since the collection is a pure list of all items relevant to this object, let's follow up with
			// all delete events on all incoming elements to make sure this collection has the fresh updated list
			SubscribeToObjectDeleted(collection, this, PerformanceCurves_ObjectDeletedDispatched);
			return collection;
		}
		
		/// <summary>
		/// Method gets called by underlying infrastructure if any of the underlying data gets modified externally for the
		/// current MWS session. This method should invalidate the details of the current object that may or maynnot cause data 
		/// corruption (in the object's view of the record's data to what is in the database after the given udpate)
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			Uncache(unsubscribe: false);
		}
		#endregion Private methods
		
		#region Helper for SetPartByName method

		#endregion Helper for SetPartByName method

		#region Query Model
		/// <summary>
		/// Obtains a query for reading the curve data 
		/// The structured query is constructed here. All data about this particular 
		/// query, such as "which attributes to be read", "which entity to read from" 
		/// are wrapped in this query object and returned.
		/// </summary>
		/// <returns>SELECT query object for reading the curve data </returns>/// <param name="model">Query model</param>
		/// <param name="queryFactory">Query factory</param>
		private static ISelectQuery GetReadReciprocatingCompressorCurveDataRecordsSQL(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (s_readReciprocatingCompressorCurveDataRecordsSql != null && model == s_queryModel)
					return s_readReciprocatingCompressorCurveDataRecordsSql;

			IEntityDefinition entity = model.GetEntity(PktReciprocatingCompressorCurveData.c_EntityName);

			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "__MAIN_TABLE_REFERENCE");

			IAttributeExpression tableAttributesArray = queryFactory.CreateAttributeExpression(false, false,
				queryFactory.CreateAttributeOperand(entity.GetAttribute(PktReciprocatingCompressorCurveData.c_FK_ReciprocatingCompressorCurve), tableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute(PktDataRecord.c_ID), tableReference)
			);
			
			var selectQuery = queryFactory.CreateSelectQuery( tableAttributesArray, 
				tableReference, 
				queryFactory.CreateBinaryPredicate( queryFactory.CreateAttributeOperand(entity.GetAttribute(PktReciprocatingCompressorCurveData.c_FK_ReciprocatingCompressorCurve), tableReference), 
					PredicateOperator.EQUAL_TO, 
					queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, PktReciprocatingCompressorCurveData.c_FK_ReciprocatingCompressorCurve, 0) ) );

			s_queryModel = model;
			s_readReciprocatingCompressorCurveDataRecordsSql = selectQuery;
			return s_readReciprocatingCompressorCurveDataRecordsSql;
		}
				
		#region PerformanceCurves_ObjectDeleted  handler
		private static void PerformanceCurves_ObjectDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((ReciprocatingCompressorCatalogDataSeabedImpl)e.TargetObject).PerformanceCurves_ObjectDeleted(e.DeletedObject, null);
		}

		private void PerformanceCurves_ObjectDeleted(object sender, EventArgs e)
		{
			var t = (IDictionaryObjectEx)sender;
			if ((t.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				Uncache(unsubscribe: true);
			}
		}
		#endregion PerformanceCurves_ObjectDeleted  handler
		#endregion
		
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		}

		internal void Uncache(bool unsubscribe)
		{
			
			m_performanceCurves.Uncache();
		}

		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			ReciprocatingCompressorCatalogDataSeabedImpl implVersionCasted = (ReciprocatingCompressorCatalogDataSeabedImpl)implVersion;
			if (implVersionCasted == null)  return null;

			if (this.PerformanceCurves != null)
			{
				ChasingTechnique pTechnique = implVersion.GetCloningRule.Invoke("ReciprocatingCompressorCatalogData" + "." + "PerformanceCurves", cloningContext);
				if (pTechnique == ChasingTechnique.NewVersionOfTarget)
				{
					// for sake of compatibility collections must be sorted by Id (see WL7930)
					var collection = this.PerformanceCurves.OrderBy(x => x.Id).ToList();
					for (int i = 0; i < collection.Count; i++)
					{
						var v = (ReciprocatingCompressorCurveDataSeabedImpl)collection[i];
						visitor.Execute(v, destinationDataSource);
					}
				}
			}
			return implVersionCasted;
		}

		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			ReciprocatingCompressorCatalogDataSeabedImpl retV = null;

			var td = ((ReciprocatingCompressorCatalogDataAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);

			retV = (ReciprocatingCompressorCatalogDataSeabedImpl)Accessor.Host.Admin.ToImpl<IImplReciprocatingCompressorCatalogData>(td);
			if (GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly) != null)
			{
				IDictionaryObjectEx part = retV.GetRootPart(EntityCreateOption.CreateOnHierarchyPartOnly);
				part.Set(DictOfPackages.c_KeyVersionInfo, versionInfo);
				part.Set(PktReciprocatingCompressorCatalogData.c_AbsMaxCapacity, GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get(PktReciprocatingCompressorCatalogData.c_AbsMaxCapacity));
				part.Set(PktReciprocatingCompressorCatalogData.c_AbsMinSuctionPressure, GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get(PktReciprocatingCompressorCatalogData.c_AbsMinSuctionPressure));
				part.Set("InterstageTemperature", GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get("InterstageTemperature"));
				part.Set(PktReciprocatingCompressorCatalogData.c_NumberStages, GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get(PktReciprocatingCompressorCatalogData.c_NumberStages));
				part.Set(PktCatalogData.c_FK_CatalogData, GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get(PktCatalogData.c_FK_CatalogData));
				part.Set(PktCatalogItem.c_ObjectId, GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get(PktCatalogItem.c_ObjectId));
				part.Set(PktAttributeDefinition.c_Manufacturer, GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get(PktAttributeDefinition.c_Manufacturer));
				part.Set(PktAttributeDefinition.c_Model, GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get(PktAttributeDefinition.c_Model));
				part.Set(PktAttributeDefinition.c_ModelSeries, GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get(PktAttributeDefinition.c_ModelSeries));
				part.Set(PktAttributeDefinition.c_PartNumber, GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get(PktAttributeDefinition.c_PartNumber));
				part.Set(PktAttributeDefinition.c_SerialNumber, GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get(PktAttributeDefinition.c_SerialNumber));
				part.Set(PktAttributeDefinition.c_Volts, GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get(PktAttributeDefinition.c_Volts));
				part.Set(PktCatalogItem.c_DataFlags, GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get(PktCatalogItem.c_DataFlags));
				part.Set(PktCatalogData.c_VisibleToAll, GetRootPart(EntityCreateOption.WriteOnHierarchyPartOnly).Get(PktCatalogData.c_VisibleToAll));
			}
			return retV;
		}

		#region Collection update methods

		public virtual void UpdatePerformanceCurvesCache(IEnumerable<IImplReciprocatingCompressorCurveData> collection)
		{
			UpdateCollectionCache(m_performanceCurves, collection, PerformanceCurves_ObjectDeletedDispatched);
		}

		#endregion Collection update methods


	}
}
