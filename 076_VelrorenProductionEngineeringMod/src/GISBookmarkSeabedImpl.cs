/*
 * Backs a bookmark domain object with a root dictionary part. It holds a string value under key
 * 42205 and four doubles, plus a Model reference stored as an integer column (key 31204) and
 * resolved through a select query. Reads ask for the root part with OPEN_EXISTING and writes with
 * CREATE_NEW. The resolved model is kept in a per-instance cache. That cache is cleared by the
 * Model setter, by OnUncache, and by the model's deletion event when the deleted object's State
 * has bit 8 set. The query and the attribute map are static, so every instance shares them.
 * Cloning and versioning copy root-part values and relink the model according to the cloning rule.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[ExcludeFromCodeCoverage]
	public class GISBookmarkSeabedImpl : NamedItemSeabedImpl, IImplGISBookmark, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplGISBookmark>
	{
		/// <summary>
		/// Metamodel instance the static modelSelectQuery was built for. GetModelSelectQuery
		/// rebuilds the query whenever it is handed a different one.
		/// </summary>
		private static IModel cachedQueryMetaModel;

		/// <summary>
		/// Holds the resolved Model for this instance. LoadModel fills it on the first read after
		/// it has been cleared.
		/// </summary>
		private CacheReference<IImplModel> modelCache = new CacheReference<IImplModel>();

		/// <summary>
		/// Built on first use and then shared by all instances.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

		/// <summary>
		/// Shared by all instances and valid only for cachedQueryMetaModel.
		/// </summary>
		private static ISelectQuery modelSelectQuery;

		/// <summary>
		/// Both constructors only forward to the base. One seeds from initValuePairs and the other
		/// wraps an existing root part.
		/// </summary>
		internal GISBookmarkSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
			: base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		internal GISBookmarkSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
			: base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

		public string Crs
		{
			get
			{
				return GetString((IDictionaryObject)GetRootPart(EntityCreateOption.OPEN_EXISTING), ProtectedStrings.Get("", 42205));
			}
			set
			{
				PutString(GetRootPart(EntityCreateOption.CREATE_NEW), ProtectedStrings.Get("", 42205), value, false, 255);
			}
		}

		/// <summary>
		/// Same interface that CanDelete passes to GetImplAccessor.
		/// </summary>
		public override Type InterfaceType => typeof(IImplGISBookmark);

		/// <summary>
		/// Maxx, Maxy, Minx and Miny follow the Crs pattern with GetDouble/PutDouble on their own
		/// keys. These keys are also listed in the attribute map and copied in MakeNewVersion.
		/// </summary>
		public double Maxx
		{
			get
			{
				return GetDouble((IDictionaryObject)GetRootPart(EntityCreateOption.OPEN_EXISTING), ProtectedStrings.Get("", 19258));
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CREATE_NEW), ProtectedStrings.Get("", 19258), value, false);
			}
		}

		public double Maxy
		{
			get
			{
				return GetDouble((IDictionaryObject)GetRootPart(EntityCreateOption.OPEN_EXISTING), ProtectedStrings.Get("", 42488));
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CREATE_NEW), ProtectedStrings.Get("", 42488), value, false);
			}
		}

		public double Minx
		{
			get
			{
				return GetDouble((IDictionaryObject)GetRootPart(EntityCreateOption.OPEN_EXISTING), ProtectedStrings.Get("", 47961));
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CREATE_NEW), ProtectedStrings.Get("", 47961), value, false);
			}
		}

		public double Miny
		{
			get
			{
				return GetDouble((IDictionaryObject)GetRootPart(EntityCreateOption.OPEN_EXISTING), ProtectedStrings.Get("", 32654));
			}
			set
			{
				PutDouble(GetRootPart(EntityCreateOption.CREATE_NEW), ProtectedStrings.Get("", 32654), value, false);
			}
		}

		/// <summary>
		/// The getter returns the cached model and calls LoadModel only when nothing is cached.
		/// </summary>
		[Cached]
		public IImplModel Model
		{
			get
			{
				return modelCache.Get(LoadModel);
			}
			set
			{
				// Assigning null always goes through. Assigning the current model does nothing.
				// Reading Model here may itself trigger LoadModel.
				if (value == null || value != Model)
				{
					// The old model is captured before the cache is cleared so it can be told its
					// bookmark collection changed.
					IImplModel model = Model;
					// Lets OnModelDeleted clear this bookmark's cache if the new model is deleted.
					SubscribeToObjectDeleted(value, this, OnModelDeletedDispatched);
					modelCache.Uncache();
					// Stores the new model's integer under key 1541, the attribute the select
					// query filters on, into column 31204. If the model is null, not IsGood, or
					// has no root part, the column is set to null instead.
					if (value != null && ((IDomainObjectImpl)value).IsGood && ((AbstractDOGObject)(ModelSeabedImpl)(object)value).GetRootPart(EntityCreateOption.OPEN_EXISTING) != null)
					{
						PutColumn(GetRootPart(EntityCreateOption.CREATE_NEW), ProtectedStrings.Get("", 31204), ((AbstractDOGObject)(ModelSeabedImpl)(object)value).GetRootPart(EntityCreateOption.OPEN_EXISTING).GetInt(ProtectedStrings.Get("", 1541)));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.CREATE_NEW), ProtectedStrings.Get("", 31204), null);
					}
					// Both the previous and the new model drop their cached bookmarks and raise
					// the same collection-changed key, so each side refreshes.
					if (model != null)
					{
						((ModelSeabedImpl)(object)model).UncacheGisBookmarks(false);
						((AbstractDOGObject)(object)model).RaiseCollectionChanged(ProtectedStrings.Get("", 42240));
					}
					if (value != null)
					{
						((ModelSeabedImpl)(object)value).UncacheGisBookmarks(false);
						((AbstractDOGObject)(object)value).RaiseCollectionChanged(ProtectedStrings.Get("", 42240));
					}
					// Done last so the next read returns value without running the query.
					modelCache.Update(value);
				}
			}
		}

		/// <summary>
		/// Builds a new StringDataModelType on every call.
		/// </summary>
		public override IDataModelType RootModelType => new StringDataModelType(ProtectedStrings.Get("", 5517));

		/// <summary>
		/// Static, so the delegate carries no instance. The bookmark comes from e.TargetObject and
		/// the deleted model from e.DeletedObject.
		/// </summary>
		private static void OnModelDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((GISBookmarkSeabedImpl)(object)e.TargetObject).OnModelDeleted(e.DeletedObject, null);
		}

		/// <summary>
		/// Builds a query on entity 23221 that selects 14 attribute operands and filters where
		/// attribute 1541 equals integer parameter 0. The result is reused until a different
		/// metamodel instance is passed, compared by reference.
		/// </summary>
		private static ISelectQuery GetModelSelectQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
		{
			if (modelSelectQuery != null && metaModel == cachedQueryMetaModel)
			{
				return modelSelectQuery;
			}
			IEntityDefinition entity = metaModel.GetEntity(ProtectedStrings.Get("", 23221));
			ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, ProtectedStrings.Get("", 63763));
			IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 5884)), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 10244)), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 53628)), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 23367)), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 22037)), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 36962)), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 5654)), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 36022)), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 33551)), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 36009)), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 34189)), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 35667)), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 27372)), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 1541)), tableReference));
			// Parameter 0 is the slot LoadModel fills with the stored column value.
			modelSelectQuery = queryFactory.CreateSelectQuery(attributeExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(ProtectedStrings.Get("", 1541)), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, ProtectedStrings.Get("", 40227), 0)), null);
			cachedQueryMetaModel = metaModel;
			return modelSelectQuery;
		}

		/// <summary>
		/// The accessor's CallOnImplRemoving can veto first. When it returns false, the base check
		/// is never consulted.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			if (!((GISBookmarkSeabedImplAccessor)(object)GetImplAccessor<IImplGISBookmark>(base.DataSource)).CallOnImplRemoving(this))
			{
				return false;
			}
			return base.CanDelete(objectsToDelete);
		}

		/// <summary>
		/// The same fresh collection passed to CanDelete is then handed to base.Delete. Nothing is
		/// deleted if CanDelete fails.
		/// </summary>
		internal override bool Delete()
		{
			DomainObjectCollection<AbstractDOGObject> domainObjectCollection = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(domainObjectCollection))
			{
				return false;
			}
			return base.Delete(domainObjectCollection);
		}

		/// <summary>
		/// Defers to the object Equals override, so all IEquatable paths compare alike.
		/// </summary>
		bool IEquatable<IImplGISBookmark>.Equals(IImplGISBookmark other)
		{
			return Equals((object)other);
		}

		/// <summary>
		/// Reads column 31204, treating a missing root part as DBNull.Value, and queries only when
		/// a value is present. For example, a stored 7 runs the query with attribute 1541 = 7. The
		/// result, possibly null, is subscribed for deletion and returned.
		/// </summary>
		private IImplModel LoadModel()
		{
			IImplModel implModel = null;
			object value = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.OPEN_EXISTING);
			if (rootPart != null)
			{
				value = ((IDictionaryObject)rootPart).Get(ProtectedStrings.Get("", 31204));
			}
			if (value != DBNull.Value)
			{
				ISelectQuery selectQuery = null;
				selectQuery = GetModelSelectQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
				if (implModel == null)
				{
					implModel = QueryEntity<IImplModel>((ISimpleTableReference)(object)((IQuery)selectQuery).TableReference, selectQuery, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(value, QueryDataTypes.INTEGER, ProtectedStrings.Get("", 40227))));
				}
			}
			SubscribeToObjectDeleted(implModel, this, OnModelDeletedDispatched);
			return implModel;
		}

		/// <summary>
		/// The map has a single entry under string.Empty with 13 keys, each mapped to a one-element
		/// list. The first eight map to themselves. The last five map to other keys, such as 31204
		/// to 20464, the key ExecuteOnDomainObjectFields uses for its cloning rule.
		/// </summary>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (partToAttributePropertyPairsMap == null)
			{
				partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				Dictionary<string, IList<string>> dictionary = new Dictionary<string, IList<string>>(13);
				dictionary.Add(ProtectedStrings.Get("", 42205), new string[1] { ProtectedStrings.Get("", 42205) });
				dictionary.Add(ProtectedStrings.Get("", 19258), new string[1] { ProtectedStrings.Get("", 19258) });
				dictionary.Add(ProtectedStrings.Get("", 42488), new string[1] { ProtectedStrings.Get("", 42488) });
				dictionary.Add(ProtectedStrings.Get("", 47961), new string[1] { ProtectedStrings.Get("", 47961) });
				dictionary.Add(ProtectedStrings.Get("", 32654), new string[1] { ProtectedStrings.Get("", 32654) });
				dictionary.Add(ProtectedStrings.Get("", 52606), new string[1] { ProtectedStrings.Get("", 52606) });
				dictionary.Add(ProtectedStrings.Get("", 23461), new string[1] { ProtectedStrings.Get("", 23461) });
				dictionary.Add(ProtectedStrings.Get("", 1541), new string[1] { ProtectedStrings.Get("", 1541) });
				dictionary.Add(ProtectedStrings.Get("", 50336), new string[1] { ProtectedStrings.Get("ϣτϙϏϘϞϿϙϏϘ", 938) });
				dictionary.Add(ProtectedStrings.Get("", 64642), new string[1] { ProtectedStrings.Get("", 25802) });
				dictionary.Add(ProtectedStrings.Get("", 47889), new string[1] { ProtectedStrings.Get("", 37841) });
				dictionary.Add(ProtectedStrings.Get("", 19869), new string[1] { ProtectedStrings.Get("", 62186) });
				dictionary.Add(ProtectedStrings.Get("", 31204), new string[1] { ProtectedStrings.Get("", 20464) });
				partToAttributePropertyPairsMap.Add(string.Empty, dictionary);
			}
			return partToAttributePropertyPairsMap;
		}

		/// <summary>
		/// Clears the cache only when bit 8 of the deleted object's State is set. For example,
		/// State 9 gives 9 &amp; 8 = 8, so the cache is cleared. State 4 gives 0, so the cached
		/// model stays.
		/// </summary>
		private void OnModelDeleted(object deletedObject, EventArgs args)
		{
			IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)deletedObject;
			if (((int)dictionaryObjectEx.State & 8) == 8)
			{
				UncacheModel(deleted: true);
			}
		}

		/// <summary>
		/// Base first, then the model cache, so the next Model read goes back through LoadModel.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UncacheModel(deleted: false);
		}

		/// <summary>
		/// Rejects every part name, whatever is passed.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		}

		/// <summary>
		/// Clears the cached model so the next read reloads it.
		/// </summary>
		internal void UncacheModel(bool deleted)
		{
			modelCache.Uncache();
		}

		/// <summary>
		/// Returns null when implVersion is null, and leaves the copy untouched when this bookmark
		/// has no Model. Otherwise the cloning rule for key 20464 decides the copy's Model.
		/// ShallowCopy uses the visitor's executed copy, DeepCopy defers to Resolve, Keep clears
		/// it, and any other value leaves it as is.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			GISBookmarkSeabedImpl bookmarkVersion = (GISBookmarkSeabedImpl)(object)implVersion;
			if (bookmarkVersion == null)
			{
				return null;
			}
			if (Model != null)
			{
				ChasingTechnique chasingTechnique = implVersion.GetCloningRule(ProtectedStrings.Get("", 20464), cloningContext);
				if (chasingTechnique == ChasingTechnique.ShallowCopy)
				{
					ModelSeabedImpl value = (ModelSeabedImpl)(object)Model;
					bookmarkVersion.Model = (IImplModel)(object)visitor.Execute((IVersionableImpl)value, destinationDataSource);
				}
				if (chasingTechnique == ChasingTechnique.DeepCopy)
				{
					ModelSeabedImpl model = (ModelSeabedImpl)(object)Model;
					// The copy's Model is assigned only when Resolve invokes this callback, not
					// necessarily before this method returns.
					visitor.Resolve((IVersionableImpl)model, destinationDataSource, delegate(IVersionableImpl obj)
					{
						bookmarkVersion.Model = (ModelSeabedImpl)(object)obj;
					});
				}
				if (chasingTechnique == ChasingTechnique.Keep)
				{
					bookmarkVersion.Model = null;
				}
			}
			return bookmarkVersion;
		}

		/// <summary>
		/// Creates an empty bookmark in destinationDataSource through the facade accessor and
		/// converts it to its impl. It then writes versionInfo under 12496 and copies 12 root-part
		/// values unchanged. Column 31204 is not among them; in this class, a copy's Model is set
		/// by ExecuteOnDomainObjectFields.
		/// </summary>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			GISBookmarkSeabedImpl newVersion = null;
			var obj = ((GISBookmarkAccessor)(object)base.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			newVersion = (GISBookmarkSeabedImpl)(object)base.Accessor.Host.Admin.ToImpl<IImplGISBookmark>(obj);
			// If this bookmark has no root part, the new version is returned with nothing written,
			// not even versionInfo.
			if (GetRootPart(EntityCreateOption.OPEN_EXISTING) != null)
			{
				IDictionaryObjectEx rootPart = newVersion.GetRootPart(EntityCreateOption.CREATE_NEW);
				((IDictionaryObject)rootPart).Set(ProtectedStrings.Get("", 12496), versionInfo);
				((IDictionaryObject)rootPart).Set(ProtectedStrings.Get("", 42205), GetRootPart(EntityCreateOption.OPEN_EXISTING).Get(ProtectedStrings.Get("", 42205)));
				((IDictionaryObject)rootPart).Set(ProtectedStrings.Get("", 19258), GetRootPart(EntityCreateOption.OPEN_EXISTING).Get(ProtectedStrings.Get("", 19258)));
				((IDictionaryObject)rootPart).Set(ProtectedStrings.Get("", 42488), GetRootPart(EntityCreateOption.OPEN_EXISTING).Get(ProtectedStrings.Get("", 42488)));
				((IDictionaryObject)rootPart).Set(ProtectedStrings.Get("", 47961), GetRootPart(EntityCreateOption.OPEN_EXISTING).Get(ProtectedStrings.Get("", 47961)));
				((IDictionaryObject)rootPart).Set(ProtectedStrings.Get("", 32654), GetRootPart(EntityCreateOption.OPEN_EXISTING).Get(ProtectedStrings.Get("", 32654)));
				((IDictionaryObject)rootPart).Set(ProtectedStrings.Get("", 23461), GetRootPart(EntityCreateOption.OPEN_EXISTING).Get(ProtectedStrings.Get("", 23461)));
				((IDictionaryObject)rootPart).Set(ProtectedStrings.Get("", 52606), GetRootPart(EntityCreateOption.OPEN_EXISTING).Get(ProtectedStrings.Get("", 52606)));
				((IDictionaryObject)rootPart).Set(ProtectedStrings.Get("", 27119), GetRootPart(EntityCreateOption.OPEN_EXISTING).Get(ProtectedStrings.Get("", 27119)));
				((IDictionaryObject)rootPart).Set(ProtectedStrings.Get("", 45048), GetRootPart(EntityCreateOption.OPEN_EXISTING).Get(ProtectedStrings.Get("", 45048)));
				((IDictionaryObject)rootPart).Set(ProtectedStrings.Get("", 64642), GetRootPart(EntityCreateOption.OPEN_EXISTING).Get(ProtectedStrings.Get("", 64642)));
				((IDictionaryObject)rootPart).Set(ProtectedStrings.Get("", 50336), GetRootPart(EntityCreateOption.OPEN_EXISTING).Get(ProtectedStrings.Get("", 50336)));
				((IDictionaryObject)rootPart).Set(ProtectedStrings.Get("", 35631), GetRootPart(EntityCreateOption.OPEN_EXISTING).Get(ProtectedStrings.Get("", 35631)));
			}
			return newVersion;
		}
	}
}
