/*
 * Implements a calibration collection as a domain object stored in a dictionary-backed root
 * record. It holds a PointType value stored as text, and a lazily loaded, cached collection of
 * calibration points fetched by a query bound to the collection's integer Id. The first read of
 * Points calls LoadPoints, which also subscribes to point deletion, so a deleted point or an
 * uncache of this object empties the cache. Delete runs CanDelete first: it asks the accessor and
 * every point, then locks each point in the current transaction and adds it to the shared list
 * that the base delete removes. Versioning creates a new object in the destination source and
 * copies root fields; the visitor walk follows the points in ascending Id order.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class CalibrationCollectionSeabedImpl : ModelItemSeabedImpl, IImplCalibrationCollection, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplCalibrationCollection>
	{
		/// <summary>
		/// Model that the static points query was built for, shared by all instances; a different
		/// model makes GetPointsQuery rebuild the query.
		/// </summary>
		private static IModel cachedQueryModel;

		/// <summary>
		/// Built on the first call and then shared by all instances; maps the empty part name, the
		/// root part, to property-to-attribute names.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

		private static ISelectQuery cachedPointsQuery;

		/// <summary>
		/// Per-instance cache: Get calls LoadPoints only when nothing is cached, and Uncache
		/// empties it so the next read reloads.
		/// </summary>
		private CollectionCache<IImplCalibrationPoint> pointsCache = new CollectionCache<IImplCalibrationPoint>();

		[CachedAttribute]
		public IDomainObjectCollection<IImplCalibrationPoint> Points => pointsCache.Get(LoadPoints);

		public CalibrationPointDataType PointType
		{
			get
			{
				// SkipIfNotExists means a read never creates the root part; the stored text is
				// parsed into the enum by EnumHelper.
				return ConvertToCalibrationPointDataType(base.GetString(GetRootPart(EntityCreateOption.SkipIfNotExists), "PointType"));
			}
			set
			{
				// A write creates the root part if it is missing and stores the enum member's
				// name.
				base.PutString(GetRootPart(EntityCreateOption.CreateIfNotExists), "PointType", ConvertToString(value), false, 64);
			}
		}

		public override IDataModelType RootModelType => new StringDataModelType("CalibrationCollection.V1");

		internal CalibrationCollectionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
			: base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

		internal CalibrationCollectionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
			: base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		public static CalibrationPointDataType ConvertToCalibrationPointDataType(string originalValue)
		{
			return EnumHelper.FromString<CalibrationPointDataType>(originalValue);
		}

		public static string ConvertToString(CalibrationPointDataType originalValue)
		{
			// Stores the member name, which ConvertToCalibrationPointDataType parses back into the
			// same value.
			return originalValue.ToString();
		}

		public override Type InterfaceType => typeof(IImplCalibrationCollection);

		CalibrationPointDataType IImplCalibrationCollection.PointType
		{
			get
			{
				return PointType;
			}
			set
			{
				PointType = value;
			}
		}

		/// <summary>
		/// Static so subscriptions carry no closure; the event's TargetObject is the owning
		/// collection, which is cast back and told a point was deleted.
		/// </summary>
		private static void OnPointDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((CalibrationCollectionSeabedImpl)e.TargetObject).OnPointDeleted(e.DeletedObject, null);
		}

		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objects)
		{
			DomainObjectCollection<AbstractDOGObject> objectsToDelete = objects;
			// The accessor can veto removal; false here returns before any point is checked or
			// locked.
			if (!((CalibrationCollectionSeabedImplAccessor)GetImplAccessor<IImplCalibrationCollection>(base.DataSource)).OnImplRemoving(this))
			{
				return false;
			}
			INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
			// Every point must agree before any is locked. Each point's CanDelete gets the same
			// list and can add its own dependants; if one refuses, no point is added and false is
			// returned.
			if (pointsCache.TrueForAll(LoadPoints, (IImplCalibrationPoint impl) => ((CalibrationPointSeabedImpl)impl).CanDelete(objectsToDelete)))
			{
				pointsCache.ForEach(LoadPoints, delegate(IImplCalibrationPoint obj)
				{
					// Each point is locked in the current transaction through its facade, then
					// queued for deletion along with this collection.
					txn.Lock(base.Accessor.Host.Admin.ToFacade(obj));
					objectsToDelete.Add((AbstractDOGObject)obj);
				});
			}
			else
			{
				return false;
			}
			// The base check runs last, when the list already holds the points.
			return base.CanDelete(objectsToDelete);
		}

		internal override bool Delete()
		{
			// New list that gathers this object and everything CanDelete adds; base.Delete then
			// removes them together.
			DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(objectsToDelete))
			{
				return false;
			}
			return base.Delete(objectsToDelete);
		}

		bool IEquatable<IImplCalibrationCollection>.Equals(IImplCalibrationCollection other)
		{
			return Equals((object)other);
		}

		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (partToAttributePropertyPairsMap == null)
			{
				partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				Dictionary<string, IList<string>> dict = new Dictionary<string, IList<string>>(6);
				dict.Add("Type", new string[1]
				{
					"Type"
				});
				dict.Add("Id", new string[1]
				{
					"Id"
				});
				dict.Add("Points", new string[1]
				{
					"ÎÔÂÓÔÐÚĒÞśÍÐÚ"
				});
				dict.Add("PointType", new string[1]
				{
					"PointType"
				});
				dict.Add("Name", new string[1]
				{
					"Name"
				});
				dict.Add("DatasetPrimaryKey", new string[1]
				{
					"DatasetPrimaryKey"
				});
				// The empty key stands for the root part.
				partToAttributePropertyPairsMap.Add(string.Empty, dict);
			}
			return partToAttributePropertyPairsMap;
		}

		private DomainObjectCollection<IImplCalibrationPoint> LoadPoints()
		{
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.SkipIfNotExists);
			// DBNull means there is no root part, so no query runs and the result is null.
			object r_id = DBNull.Value;
			if (rootPart != null)
			{
				r_id = rootPart.GetInt("Id");
			}
			DomainObjectCollection<IImplCalibrationPoint> domainObjectCollection;
			if (DBNull.Value == r_id)
			{
				domainObjectCollection = null;
			}
			else
			{
				ISelectQuery r_q = GetPointsQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
				// True when the root record is not new; passed on to QueryEntities.
				bool r_edited = !rootPart.IsNew;
				// The collection's Id is bound as the integer value for the query's single
				// parameter.
				domainObjectCollection = QueryEntities<IImplCalibrationPoint>((ISimpleTableReference)r_q.TableReference, r_q, r_edited, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)r_id, QueryDataTypes.INTEGER, "CalibrationPoint_CalibrationCollectionIdRef")));
				domainObjectCollection.CacheState = CollectionCacheState.LazyLoading;
			}
			// Subscribes this object to deletions in the loaded collection, so OnPointDeleted can
			// drop the cache.
			SubscribeToObjectDeleted(domainObjectCollection, this, OnPointDeletedDispatched);
			return domainObjectCollection;
		}

		protected override void OnUncache()
		{
			base.OnUncache();
			// Dropping this object's cached state also drops the points, so the next read reloads
			// them.
			UncachePoints(false);
		}

		private static ISelectQuery GetPointsQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			// The cached query is reused only for the same model reference; otherwise both static
			// fields are replaced.
			if (cachedPointsQuery != null && model == cachedQueryModel)
			{
				return cachedPointsQuery;
			}
			IEntityDefinition r_entity = model.GetEntity("CalibrationCollection");
			ISimpleTableReference r_tableReference = queryFactory.CreateSimpleTableReference(r_entity, "CalibrationCollection");
			IAttributeExpression r_attributeExpression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(r_entity.GetAttribute("__PrimaryKey"), r_tableReference), queryFactory.CreateAttributeOperand(r_entity.GetAttribute("Id"), r_tableReference));
			// Selects __PrimaryKey and Id from CalibrationCollection where __PrimaryKey equals
			// integer parameter 0, named CalibrationPoint_CalibrationCollectionIdRef.
			cachedPointsQuery = queryFactory.CreateSelectQuery(r_attributeExpression, r_tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(r_entity.GetAttribute("__PrimaryKey"), r_tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "CalibrationPoint_CalibrationCollectionIdRef", 0)), null);
			cachedQueryModel = model;
			return cachedPointsQuery;
		}

		private void OnPointDeleted(object deletedObject, EventArgs args)
		{
			IDictionaryObjectEx dictObj = (IDictionaryObjectEx)deletedObject;
			// Only an object whose state has the Deleted flag empties the cache; other
			// notifications leave it as is.
			if ((dictObj.State & DataState.Deleted) == DataState.Deleted)
			{
				UncachePoints(true);
			}
		}

		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			// No part can be set by name here, so this always reports false.
			return false;
		}

		internal void UncachePoints(bool deleted)
		{
			// Empties the cache; the next read of Points calls LoadPoints again.
			pointsCache.Uncache();
		}

		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			CalibrationCollectionSeabedImpl calibrationCollectionImpl = (CalibrationCollectionSeabedImpl)implVersion;
			// The as-cast of a null target gives null, so nothing is visited.
			if (calibrationCollectionImpl == null)
			{
				return null;
			}
			if (Points != null)
			{
				ChasingTechnique r_cloningRule_Points = implVersion.GetCloningRule("Points", cloningContext);
				// Points are visited only under the Follow rule; with any other rule they are
				// skipped, and the target is returned either way.
				if (r_cloningRule_Points == ChasingTechnique.Follow)
				{
					// Sorting by Id gives the same visit order no matter how the points were
					// loaded.
					foreach (CalibrationPointSeabedImpl item in Points.OrderBy((IImplCalibrationPoint x) => ((IImplModelItem)x).Id).AsEnumerable())
					{
						IVersionableImpl sVersioned = visitor.Execute(item, destinationDataSource);
					}
				}
			}
			return calibrationCollectionImpl;
		}

		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			CalibrationCollectionSeabedImpl calibrationCollectionImpl = null;
			// A new facade is created in the destination source with no initial values, then
			// turned into its impl.
			IDomainObject dom = ((CalibrationCollectionAccessor)base.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			calibrationCollectionImpl = (CalibrationCollectionSeabedImpl)base.Accessor.Host.Admin.ToImpl<IImplCalibrationCollection>(dom);
			// Without a source root part, the new object is returned with no fields copied.
			if (GetRootPart(EntityCreateOption.SkipIfNotExists) != null)
			{
				IDictionaryObjectEx tpart = calibrationCollectionImpl.GetRootPart(EntityCreateOption.CreateIfNotExists);
				// The new root record gets the given version info plus copies of the listed source
				// fields; Id and the points are not copied here.
				tpart.Set("VersionInfo", versionInfo);
				tpart.Set("Type", GetRootPart(EntityCreateOption.SkipIfNotExists).Get("Type"));
				tpart.Set("EntityModified", GetRootPart(EntityCreateOption.SkipIfNotExists).Get("EntityModified"));
				tpart.Set("EntityCreated", GetRootPart(EntityCreateOption.SkipIfNotExists).Get("EntityCreated"));
				tpart.Set("PointType", GetRootPart(EntityCreateOption.SkipIfNotExists).Get("PointType"));
				tpart.Set("Name", GetRootPart(EntityCreateOption.SkipIfNotExists).Get("Name"));
				tpart.Set("DatasetPrimaryKey", GetRootPart(EntityCreateOption.SkipIfNotExists).Get("DatasetPrimaryKey"));
			}
			return calibrationCollectionImpl;
		}

		public virtual void UpdatePointsCache(IEnumerable<IImplCalibrationPoint> collection)
		{
			// Passes the given points to UpdateCollectionCache with the same deletion handler that
			// LoadPoints subscribes.
			UpdateCollectionCache(pointsCache, collection, OnPointDeletedDispatched);
		}
	}
}
