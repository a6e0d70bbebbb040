/*
 * Stores a catalog version as a set of keyed columns on one root dictionary part. Reads fetch that
 * part with IfNotExists and writes fetch it with DatabaseWriteable. The CatalogEntry link is kept
 * as an integer column. It is resolved lazily through a statically cached select query and held in
 * a CacheReference, which is cleared when the linked catalog is deleted or this object is
 * uncached. Deleting asks the accessor first and then the base class. Making a new version copies
 * chosen columns onto a freshly created object, while the cloning visitor decides how the catalog
 * link carries over.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Every property goes through GetRootPart, so the root part is the single backing store, and
	/// the only per-instance state kept outside it is idCache and catalogEntryCache.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class CatalogVersionSeabedImpl : SeabedDOGObject, IImplCatalogVersion, global::System.IEquatable<IImplCatalogVersion>
	{
		/// <summary>
		/// Read-only stream over one column of the root part; nothing in this class writes that
		/// column except MakeNewVersion, which copies it from the source version.
		/// </summary>
		public global::System.IO.Stream BlobData
		{
			get
			{
				return GetStream(GetRootPart(EntityCreateOption.IfNotExists), "-27343-30623");
			}
		}

		/// <summary>
		/// Holds Id after its first read so later gets skip the root part; the Id setter refreshes
		/// it, and OnUncache below does not clear it.
		/// </summary>
		private global::System.Int32? idCache;

		[global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
		public IImplGlobalCatalog CatalogEntry
		{
			get
			{
				// The lambda runs only when the cache is empty; for example, if the link column
				// holds 42, the shared query is run with 42 as an integer value operand matched
				// against the catalog entity's Id-key attribute.
				return catalogEntryCache.Get(() =>
				{
					IImplGlobalCatalog catalog = null;
					object id = DBNull.Value;
					IDictionaryObjectEx rootDictionaryObjectEx = GetRootPart(EntityCreateOption.IfNotExists);
					if (rootDictionaryObjectEx != null) id = rootDictionaryObjectEx.Get("-28039-31319");
					// A missing root part or a DBNull column leaves catalog null, so the getter
					// returns null and subscribes with a null catalog.
					if (id != DBNull.Value)
					{
						ISelectQuery selectQuery = null;
						selectQuery = GetCatalogEntryQuery(OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
						if (catalog == null)
						{
							catalog = QueryEntity<IImplGlobalCatalog>((ISimpleTableReference)selectQuery.TableReference, selectQuery, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(id, QueryDataTypes.INTEGER, "-3300-3404")));
						}
					}
					// Subscribing routes deletion of the fetched catalog to OnCatalogEntryDeleted,
					// which clears this cache so a stale catalog is not returned.
					SubscribeToObjectDeleted(catalog, this, OnCatalogEntryDeleted);
					return catalog;
				})as IImplGlobalCatalog;
			}
			set
			{
				// A null value always passes, so clearing rewrites the column even when it is
				// already empty; assigning the catalog that is already linked does nothing.
				if (value == null || value != CatalogEntry)
				{
					// The current catalog is captured before the cache is cleared, so the old side
					// can still be notified after the column changes.
					IImplGlobalCatalog backupEntry1 = (IImplGlobalCatalog) CatalogEntry ;

					// Clearing the cache here, before the write, keeps the getter used above from
					// mixing old and new state while the column changes.
					SubscribeToObjectDeleted(value, this, OnCatalogEntryDeleted);catalogEntryCache.Uncache();
					// The stored value is the new catalog's own Id-key column, read from its root
					// part; a value that is not IsGood or has no root part writes null, which
					// unlinks.
					if (value != null && value.IsGood && (value as GlobalCatalogSeabedImpl).GetRootPart(EntityCreateOption.IfNotExists) != null) PutColumn(GetRootPart(EntityCreateOption.DatabaseWriteable), "-28039-31319", (value as GlobalCatalogSeabedImpl).GetRootPart(EntityCreateOption.IfNotExists).GetInt("-3300-3404")); 
					else PutColumn(GetRootPart(EntityCreateOption.DatabaseWriteable), "-28039-31319", null);
					// Both the old and the new catalog drop their cached versions and raise change
					// notifications under two keys, so collections on either side refresh after
					// the move.
					if ((backupEntry1 as GlobalCatalogSeabedImpl) != null)
					{
						(backupEntry1 as GlobalCatalogSeabedImpl).UncacheVersions(false);
						(backupEntry1 as AbstractDOGObject).RaiseCollectionChanged("-5156-5334");
					}
					if ((value as GlobalCatalogSeabedImpl) != null)
					{
						(value as GlobalCatalogSeabedImpl).UncacheVersions(false);
						(value as AbstractDOGObject).RaiseCollectionChanged("-5156-5334");
					}
					if ((backupEntry1 as GlobalCatalogSeabedImpl) != null)
					{
						(backupEntry1 as GlobalCatalogSeabedImpl).UncacheVersions(false);
						(backupEntry1 as AbstractDOGObject).RaiseCollectionChanged("-33703-34407");
					}
					if ((value as GlobalCatalogSeabedImpl) != null)
					{
						(value as GlobalCatalogSeabedImpl).UncacheVersions(false);
						(value as AbstractDOGObject).RaiseCollectionChanged("-33703-34407");
					}
					// The cache is filled with the assigned object directly, so the next get does
					// not query.
					catalogEntryCache.Update(value);
				}
			}
		}

		public string Comments
		{
			get
			{
				return GetString(GetRootPart(EntityCreateOption.IfNotExists), "-20784-21007");
			}
			set
			{
				// Comments is written with a 255-character limit; the user columns below use 64.
				PutString(GetRootPart(EntityCreateOption.DatabaseWriteable), "-20784-21007", value, false, 255);
			}
		}

		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("No_Unit")]
		[global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute]
		public int Id
		{
			get
			{
				// The first get reads the column and later gets return the cached value until the
				// setter replaces it.
				if (idCache == null) idCache = GetInt(GetRootPart(EntityCreateOption.IfNotExists), "-3300-3404");

				return idCache.Value;
			}
			set
			{
				// This is the only PutInt in the class called with true; the cache is updated
				// after the write.
				PutInt(GetRootPart(EntityCreateOption.DatabaseWriteable), "-3300-3404", value, true); idCache = value;
			}
		}

		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
		public global::System.DateTime InsertDate
		{
			get
			{
				return GetDate(GetRootPart(EntityCreateOption.IfNotExists), "-3870-4007");
			}
			set
			{
				PutDate(GetRootPart(EntityCreateOption.DatabaseWriteable), "-3870-4007", value, false);
			}
		}

		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
		public string InsertUser
		{
			get
			{
				return GetString(GetRootPart(EntityCreateOption.IfNotExists), "-42608-43312");
			}
			set
			{
				PutString(GetRootPart(EntityCreateOption.DatabaseWriteable), "-42608-43312", value, false, 64);
			}
		}

		public override global::System.Type InterfaceType { get { return typeof(IImplCatalogVersion); } }

		/// <summary>
		/// A new StringDataModelType is built on every call.
		/// </summary>
		public override IDataModelType RootModelType { get { return new StringDataModelType("-18360-19865-18531-21348-19785"); } }

		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
		public global::System.DateTime UpdateDate
		{
			get
			{
				return GetDate(GetRootPart(EntityCreateOption.IfNotExists), "-28478-29005");
			}
			set
			{
				PutDate(GetRootPart(EntityCreateOption.DatabaseWriteable), "-28478-29005", value, false);
			}
		}

		[global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
		public string UpdateUser
		{
			get
			{
				return GetString(GetRootPart(EntityCreateOption.IfNotExists), "-5304-5874");
			}
			set
			{
				PutString(GetRootPart(EntityCreateOption.DatabaseWriteable), "-5304-5874", value, false, 64);
			}
		}

		public int VersionNumber
		{
			get
			{
				return GetInt(GetRootPart(EntityCreateOption.IfNotExists), "-40123-40720");
			}
			set
			{
				PutInt(GetRootPart(EntityCreateOption.DatabaseWriteable), "-40123-40720", value, false);
			}
		}

		/// <summary>
		/// Builds the object from init value pairs, passed unchanged to the base class.
		/// </summary>
		internal CatalogVersionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		/// <summary>
		/// Wraps an existing root part, passed unchanged to the base class.
		/// </summary>
		internal CatalogVersionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

		//Methods
		internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> affectedObjects)
		{
			// The accessor can veto removal; when it does, the base CanDeleteSource check is
			// skipped.
			if (!(GetImplAccessor<IImplCatalogVersion>(DataSource) as CatalogVersionSeabedImplAccessor).InternalOnImplRemoving(this)) return false;
			return CanDeleteSource(affectedObjects);
		}

		/// <summary>
		/// Reached through OnCatalogEntryDeleted with the deleted catalog as sender; the cache is
		/// cleared only when that object's state has the Delete flag set.
		/// </summary>
		private void OnRootPartDeleted(object sender, EventArgs e)
		{
			IDictionaryObjectEx rootPart = sender as IDictionaryObjectEx;
			if ((rootPart.State & DictionaryObjectState.Delete) == DictionaryObjectState.Delete)
			{
				UncacheCatalogEntry(true);
			}
		}

		internal virtual bool Delete()
		{
			// One collection is shared by the check and the delete, so objects gathered by
			// CanDelete are the ones Delete acts on.
			DomainObjectCollection<AbstractDOGObject> ChangeObjsBase = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(ChangeObjsBase)) return false;
			return Delete(ChangeObjsBase);
		}

		//Equals
		bool IEquatable<IImplCatalogVersion>.Equals(IImplCatalogVersion other)
		{
			// Typed equality falls back to the object Equals override of the base class.
			return this.Equals((object)other);
		}

		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			// A target of another implementation type throws on this cast; a null target returns
			// null.
			CatalogVersionSeabedImpl implVersionCatalogVersion = (CatalogVersionSeabedImpl)implVersion;
			if (implVersionCatalogVersion == null)
			{
				return null;
			}

			if (CatalogEntry != null)
			{
				// The rule is looked up on the target under the same key the part map gives for
				// the link column. Execute assigns the visited copy, Resolve assigns later through
				// a callback, and Break unlinks; any other rule leaves the target's link as it
				// was.
				ChasingTechnique catalogEntryCloningTechnique = implVersion.GetCloningRule("-476-805", cloningContext);
				if (catalogEntryCloningTechnique == ChasingTechnique.Execute)
				{

					GlobalCatalogSeabedImpl catalogEntry = (GlobalCatalogSeabedImpl)CatalogEntry;
					implVersionCatalogVersion.CatalogEntry = (IImplGlobalCatalog)visitor.Execute(catalogEntry, destinationDataSource);
				}
				if (catalogEntryCloningTechnique == ChasingTechnique.Resolve)
				{

					GlobalCatalogSeabedImpl catalogEntry = (GlobalCatalogSeabedImpl)CatalogEntry;
					visitor.Resolve(catalogEntry, destinationDataSource, obj => implVersionCatalogVersion.CatalogEntry = (GlobalCatalogSeabedImpl)obj);
				}
				if (catalogEntryCloningTechnique == ChasingTechnique.Break)
				{

					implVersionCatalogVersion.CatalogEntry = null;
				}
			}

			return implVersionCatalogVersion;
		}

		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			CatalogVersionSeabedImpl newVersionObj = null;
			// The new object is created through the facade accessor with no init values and then
			// converted back to its implementation.
			IDomainObject newVersion = (Accessor.Host.Admin.GetFacadeAccessor(this) as CatalogVersionAccessor).Create(destinationDataSource, new object[] { }, true);
			newVersionObj = Accessor.Host.Admin.ToImpl<IImplCatalogVersion>(newVersion) as CatalogVersionSeabedImpl;
			// Without a source root part, the new version is returned with none of the columns
			// copied.
			if (GetRootPart(EntityCreateOption.IfNotExists) != null)
			{
				IDictionaryObjectEx newVersionRootPart = newVersionObj.GetRootPart(EntityCreateOption.DatabaseWriteable);
				// versionInfo goes into two columns, the first being VersionNumber's key. The rest
				// are raw copies from the source, so Id, the catalog link and the update columns
				// are not carried over here.
				newVersionRootPart.Set("-40123-40720", versionInfo);
				newVersionRootPart.Set("-34432-34971", versionInfo);
				newVersionRootPart.Set("-27343-30623", GetRootPart(EntityCreateOption.IfNotExists).Get("-27343-30623"));
				newVersionRootPart.Set("-20784-21007", GetRootPart(EntityCreateOption.IfNotExists).Get("-20784-21007"));
				newVersionRootPart.Set("-49970-50701", GetRootPart(EntityCreateOption.IfNotExists).Get("-49970-50701"));
				newVersionRootPart.Set("-6029-6513", GetRootPart(EntityCreateOption.IfNotExists).Get("-6029-6513"));
				newVersionRootPart.Set("-3870-4007", GetRootPart(EntityCreateOption.IfNotExists).Get("-3870-4007"));
				newVersionRootPart.Set("-42608-43312", GetRootPart(EntityCreateOption.IfNotExists).Get("-42608-43312"));
				newVersionRootPart.Set("-12310-12832", GetRootPart(EntityCreateOption.IfNotExists).Get("-12310-12832"));
			}
			return newVersionObj;
		}

		/// <summary>
		/// Static handler that finds the subscribing version in the event args and forwards the
		/// deleted object as sender.
		/// </summary>
		private static void OnCatalogEntryDeleted(object sender, ObjectDeletedDispatchedEventArgs e) { ((CatalogVersionSeabedImpl)e.TargetObject).OnRootPartDeleted(e.DeletedObject, null);}

		//Getter Part bag
		protected override global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			// Built once and shared by all instances. The empty part name stands for the root
			// part, and each column key maps to its attribute names; for example, the link column
			// maps to the key ExecuteOnDomainObjectFields uses for its cloning rule.
			if (partToAttributePropertyPairsMap == null)
			{
				partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				Dictionary<string, IList<string>> bagMap = new Dictionary<string, IList<string>>(9);
				bagMap.Add("-3300-3404", new string[] { "-3300-3404" });
				bagMap.Add("-42608-43312", new string[] { "-18360-18495" });
				bagMap.Add("-3870-4007", new string[] { "-44717-45552" });
				bagMap.Add("-5304-5874", new string[] { "-42770-43760" });
				bagMap.Add("-28478-29005", new string[] { "-44486-44813" });
				bagMap.Add("-40123-40720", new string[] { "-40123-40720" });
				bagMap.Add("-20784-21007", new string[] { "-20784-21007" });
				bagMap.Add("-27343-30623", new string[] { "-27343-30623" });
				bagMap.Add("-28039-31319", new string[] { "-476-805" });
				partToAttributePropertyPairsMap.Add(string.Empty, bagMap);
			}
			return partToAttributePropertyPairsMap;
		}

		/// <summary>
		/// Static, lazily filled by GetPartToAttributePropertyPairsMap.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

		private static ISelectQuery GetCatalogEntryQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			// The query is reused only while the same model is passed; another model rebuilds it
			// and replaces the stored model.
			if (catalogEntryQuery != null && model == catalogEntryQueryModel)
			{
				return catalogEntryQuery;
			}
			// Selects two attributes of the catalog entity, filtered by its Id-key attribute equal
			// to integer parameter 0, which CatalogEntry fills with the stored link value.
			IEntityDefinition entity = model.GetEntity("-19781-20109");
			ISimpleTableReference simpleTableReference = queryFactory.CreateSimpleTableReference(entity, "-9552-9791");
			IAttributeExpression attrExpr = queryFactory.CreateAttributeExpression(false, false,
				queryFactory.CreateAttributeOperand(entity.GetAttribute("-18360-18495"), simpleTableReference),
				queryFactory.CreateAttributeOperand(entity.GetAttribute("-3300-3404"), simpleTableReference)
			);
			catalogEntryQuery =
				queryFactory.CreateSelectQuery(attrExpr, simpleTableReference,
					queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("-3300-3404"), simpleTableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "-3300-3404", 0)),
					(IOrderSpecification[])null
				);
			catalogEntryQueryModel = model;
			return catalogEntryQuery;
		}

		private static ISelectQuery catalogEntryQuery;
		private static IModel catalogEntryQueryModel;
		/// <summary>
		/// One cache per instance, holding the resolved catalog or null.
		/// </summary>
		private CacheReference<IImplGlobalCatalog> catalogEntryCache = new CacheReference<IImplGlobalCatalog>();
		//Setter by name
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part) { switch (partName) { default: return false; } }

		/// <summary>
		/// Both the deletion handler and OnUncache end here; the next CatalogEntry get queries
		/// again.
		/// </summary>
		internal void UncacheCatalogEntry(bool deleted)
		{
			catalogEntryCache.Uncache();
		}

		/// <summary>
		/// Uncache Attributes
		/// </summary>
		protected override void OnUncache() { base.OnUncache(); UncacheCatalogEntry(false); }
	}
}
