/*
 * Maps a GLOBAL_CATALOG row onto a domain object. Scalar properties read and write columns of the
 * root part, while DefaultVersion and Versions are loaded lazily by parameterised select queries
 * and held in per-instance caches. The query objects, the model they were built for and the
 * column-to-property map are static, so they are built once and shared by every instance until a
 * different model is passed in. Each loaded reference subscribes to an object-deleted dispatcher,
 * whose handler drops the cache once the deleted part carries the Deleted state flag. CanDelete
 * gathers and locks dependent versions before Delete passes them on, and
 * ExecuteOnDomainObjectFields and MakeNewVersion copy the catalog into another data source.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using DataObjectManagement = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Common = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using System.Diagnostics.CodeAnalysis;
	using System.Linq;

	[ExcludeFromCodeCoverage]
	public class GlobalCatalogSeabedImpl : Common.SeabedDOGObject, IImplGlobalCatalog
	{
			/// <summary>
			/// Built lazily on the first call to GetPartToAttributePropertyPairsMap and then reused
			/// by every instance.
			/// </summary>
			private static IDictionary<string, IDictionary<string, IList<string>>> @partToAttributePropertyPairsMap;

			/// <summary>
			/// The two cached queries share queryModel, and each is rebuilt when the model passed
			/// in differs from it.
			/// </summary>
			private static ISelectQuery @defaultVersionQuery;

			private static ISelectQuery @versionsQuery;

			private static IModel @queryModel;

			/// <summary>
			/// Per-instance cache of the Versions collection, filled by LoadVersions on first read
			/// and cleared by UncacheVersions.
			/// </summary>
			private Common.CollectionCache<IImplCatalogVersion> @versions = new Common.CollectionCache<IImplCatalogVersion>();

			/// <summary>
			/// Per-instance cache of DefaultVersion, filled by LoadDefaultVersion and cleared by
			/// UncacheDefaultVersion or the setter.
			/// </summary>
			private Common.CacheReference<IImplCatalogVersion> @defaultVersion = new Common.CacheReference<IImplCatalogVersion>();

		internal GlobalCatalogSeabedImpl(DataObjectManagement.OdtCacheApi cacheApiInstance, Common.AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}
		
		internal GlobalCatalogSeabedImpl(DataObjectManagement.OdtCacheApi cacheApiInstance, Common.AbstractImplAccessor accessor, INuDataSource dataSource, object[]initValuePairs) : base (cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		/// <summary>
		/// Scalar properties here read through GetRootPart with CreateIfNotExisting and write
		/// through Create; this one passes 255 to PutString, where InsertUser and UpdateUser pass
		/// 64.
		/// </summary>
		public string CatalogType
		{
			get
			{
				return this.GetString(GetRootPart(Common.EntityCreateOption.CreateIfNotExisting),"CATALOG_TYPE");
			}
			set
			{
				this.PutString(GetRootPart(Common.EntityCreateOption.Create), "CATALOG_TYPE", value, false, 255);
			}
		}
		
		[Common.Cached]
		public IImplCatalogVersion DefaultVersion
		{
			get
			{
				// The first read runs LoadDefaultVersion; later reads return the cached reference
				// until it is uncached.
				return defaultVersion.Get(LoadDefaultVersion);
			}
			set
			{
				// A null value always passes this check, while assigning the same non-null version
				// again does nothing.
				if ((value == null || value != DefaultVersion))
				{
					// Captured before the cache is cleared and the column rewritten, because a
					// later read of DefaultVersion would load the new value and the old version
					// could no longer be notified.
					IImplCatalogVersion previousValue = DefaultVersion;
					SubscribeToObjectDeleted(value, this, @DispatchDefaultVersionDeleted);
					@defaultVersion.Uncache();
					
					// Set FK value
					if ((value != null) && value.IsGood && ((CatalogVersionSeabedImpl)value).GetRootPart ( Common.EntityCreateOption.CreateIfNotExisting ) != null)
					{
						// Stores the target version's ID in DEFAULT_VERSION only when the version
						// is good and has a root part; otherwise the column is set to null.
						this.PutColumn(GetRootPart(Common.EntityCreateOption.Create), "DEFAULT_VERSION", ((CatalogVersionSeabedImpl)value).GetRootPart(Common.EntityCreateOption.CreateIfNotExisting).GetInt("ID"));
					}
					else
					{
						this.PutColumn( GetRootPart(Common.EntityCreateOption.Create), "DEFAULT_VERSION", null );
					}
					// Both the old and new versions drop their catalog entry and raise a Versions
					// change, so listeners on either side refresh.
					if (previousValue != null)
					{
						((CatalogVersionSeabedImpl)previousValue).UncacheCatalogEntry(false);
						((Common.AbstractDOGObject)previousValue).RaiseCollectionChanged("Versions");
					}
					if (value != null)
					{
						((CatalogVersionSeabedImpl)value).UncacheCatalogEntry(false);
						((Common.AbstractDOGObject)value).RaiseCollectionChanged("Versions");
					}
					
					// The cache is refilled with the assigned value last, so the next read does
					// not run a query.
					@defaultVersion.Update(value);
				}
			}
		}
		
		/// <summary>
		/// Holds the ID after the first read, so later reads skip the column lookup; the Id setter
		/// overwrites it.
		/// </summary>
		private int? @cachedId;
		
		[UnitMeasurement("No_Unit")]
		[Common.Cached]
		public int@Id
		{
			get
			{
				if ( ! @cachedId.HasValue )
				{ @cachedId = new int? ( this.GetInt ( GetRootPart(Common.EntityCreateOption.CreateIfNotExisting) , "ID" ) ); }
				return @cachedId.Value;
			}
			set
			{
				// Unlike the other setters, this PutInt call passes true as its last argument.
				this.PutInt (GetRootPart(Common.EntityCreateOption.Create), "ID",value, true);
				@cachedId = new int? ( value );
			}
		}
		
		[UnitMeasurement("NA")]
		public DateTime@InsertDate
		{
			get
			{
				return this.GetDate(GetRootPart(Common.EntityCreateOption.CreateIfNotExisting),"INSERT_DATE");
			}
			set
			{
				this.PutDate (GetRootPart(Common.EntityCreateOption.Create), "INSERT_DATE",value, false);
			}
		}
		
		[UnitMeasurement("NA")]
		public string@InsertUser
		{
			get
			{
				return this.GetString(GetRootPart(Common.EntityCreateOption.CreateIfNotExisting),"INSERT_USER");
			}
			set
			{
				this.PutString(GetRootPart(Common.EntityCreateOption.Create), "INSERT_USER", value, false, 64);
			}
		}
		
		public override System.Type InterfaceType { get { return typeof ( IImplGlobalCatalog ); } }
		
		public string LastVersion
		{
			get
			{
				return this.GetString(GetRootPart(Common.EntityCreateOption.CreateIfNotExisting),"LAST_VERSION");
			}
			set
			{
				this.PutString(GetRootPart(Common.EntityCreateOption.Create), "LAST_VERSION", value, false, 255);
			}
		}
		
		public string Name
		{
			get
			{
				return this.GetString(GetRootPart(Common.EntityCreateOption.CreateIfNotExisting),"NAME");
			}
			set
			{
				this.PutString(GetRootPart(Common.EntityCreateOption.Create), "NAME", value, false, 255);
			}
		}
		
		/// <summary>
		/// Names the STARFISH.GLOBAL_CATALOG model type that the root part belongs to.
		/// </summary>
		public override IDataModelType RootModelType { get { return new StringDataModelType("STARFISH.GLOBAL_CATALOG"); } }
		
		[UnitMeasurement("NA")]
		public DateTime@UpdateDate
		{
			get
			{
				return this.GetDate(GetRootPart(Common.EntityCreateOption.CreateIfNotExisting),"UPDATE_DATE");
			}
			set
			{
				this.PutDate (GetRootPart(Common.EntityCreateOption.Create), "UPDATE_DATE",value, false);
			}
		}
		
		[UnitMeasurement("NA")]
		public string@UpdateUser
		{
			get
			{
				return this.GetString(GetRootPart(Common.EntityCreateOption.CreateIfNotExisting),"UPDATE_USER");
			}
			set
			{
				this.PutString(GetRootPart(Common.EntityCreateOption.Create), "UPDATE_USER", value, false, 64);
			}
		}
		
		[Common.Cached]
		public Common.IDomainObjectCollection<IImplCatalogVersion> Versions
		{
			get
			{
				// The first read runs LoadVersions, which may return null when no ID can be read.
				return versions.Get(LoadVersions);
			}
		}

		/// <summary>
		/// Fills deleteCandidates with every version as a side effect and returns true only if the
		/// removing event is not vetoed, every version agrees to be deleted, and CanDeleteSource
		/// accepts the final list.
		/// </summary>
		internal virtual bool CanDelete ( Common.DomainObjectCollection<Common.AbstractDOGObject> deleteCandidates )
		{
			Common.DomainObjectCollection<Common.AbstractDOGObject> objectsToDelete = deleteCandidates;
			// Returns false at once when a subscriber to the accessor's removing event refuses the
			// removal.
			if ( ! ((GlobalCatalogSeabedImplAccessor)GetImplAccessor<IImplGlobalCatalog>(DataSource)).RaiseImplRemoving(this))
			{
				return false;
			}
			INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(DataObjectManagement.OdtTransactionManager.DefaultCurrentContext);
			// All versions are checked against the same shared list before any is added, so a
			// single refusal leaves the list without this catalog's versions.
			if (versions.TrueForAll(LoadVersions, impl => ((CatalogVersionSeabedImpl)impl).CanDelete ( objectsToDelete ) ) )
			{
				versions.ForEach(LoadVersions, obj =>
				{
					// Locks each version's facade in the current transaction before it joins the
					// list of objects to delete.
					txn.Lock(new object[] { base.Accessor.Host.Admin.ToFacade((IDomainObjectImpl)obj) });
					objectsToDelete.Add((Common.AbstractDOGObject)obj);
				});
			}
			else
			{
				return false;
			}
			return CanDeleteSource(objectsToDelete);
		}
		
		private void OnDefaultVersionDeleted(object deletedObject, EventArgs e)
		{
			DataObjectManagement.IDictionaryObjectEx rootPart = (DataObjectManagement.IDictionaryObjectEx)deletedObject;
			// The state is a bit set, so the test keeps only the Deleted bit and matches even when
			// other flags are set with it.
			if ((((int)rootPart.State) & ((int)DataObjectManagement.OdtState.Deleted)) == ((int)DataObjectManagement.OdtState.Deleted))
			{
				UncacheDefaultVersion(true);
			}
		}
		
		/// <summary>
		/// Builds an empty candidate list, lets CanDelete fill it with this catalog's versions, and
		/// deletes nothing if the check fails.
		/// </summary>
		internal virtual bool Delete ( )
		{
			Common.DomainObjectCollection<Common.AbstractDOGObject> objectsToDelete = Common.DomainObjectCollectionFactory<Common.AbstractDOGObject>.NewCollection();
			if (CanDelete(objectsToDelete) == false)
			{
				return false;
			}
			return Delete(objectsToDelete);
		}


		bool IEquatable<IImplGlobalCatalog>.Equals ( IImplGlobalCatalog other )
		{
			return Equals ( other );
		}

/// <summary>
/// Returns null when the root part is missing or DEFAULT_VERSION holds DBNull; otherwise it binds
/// the column value to the query's single integer parameter and fetches one entity.
/// </summary>
private IImplCatalogVersion LoadDefaultVersion()
				{
					IImplCatalogVersion resultImpl=null;
					
					object ColumnValueObject = DBNull.Value;
					DataObjectManagement.IDictionaryObjectEx rootPart = GetRootPart ( Common.EntityCreateOption.CreateIfNotExisting );
					if (rootPart != null) {
						ColumnValueObject = rootPart.Get ( "DEFAULT_VERSION" );
					}
					// A null root part leaves the value at DBNull, so no query runs.
					if (ColumnValueObject != DBNull.Value)
					{
						ISelectQuery query = null;
						query = @GetDefaultVersionQuery(OdtDataSource.StarfishMetaModel, Common.AbstractDOGObject.StarfishQueryFactory);
							if (resultImpl == null)
							{
							resultImpl = QueryEntity<IImplCatalogVersion>((ISimpleTableReference)query.TableReference, query, Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(ColumnValueObject, QueryDataTypes.INTEGER, "GLOBAL_CATALOG_ID")));
						}
					}
					// Subscribes even when resultImpl is null, the same way the setter does for a
					// null value.
					SubscribeToObjectDeleted(resultImpl, this, @DispatchDefaultVersionDeleted);
					return resultImpl;
				}
		private static void DispatchDefaultVersionDeleted ( object sender, Common.ObjectDeletedDispatchedEventArgs e )
				{
					((GlobalCatalogSeabedImpl)e.TargetObject).OnDefaultVersionDeleted(e.DeletedObject, null);
				}
		/// <summary>
		/// Selects GLOBAL_CATALOG rows whose DEFAULT_VERSION equals parameter 0, an integer bound
		/// by LoadVersions to this catalog's ID.
		/// </summary>
		private static ISelectQuery GetVersionsQuery ( IModel model, IStructuredQueryFactory factory )
				{
					if (@versionsQuery == null || model != @queryModel)
					{
						IEntityDefinition entity = model.GetEntity("GLOBAL_CATALOG");
						ISimpleTableReference tableRef = factory.CreateSimpleTableReference(entity,"GLOBAL_CATALOG");
						IAttributeExpression attrExpr = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute("DEFAULT_VERSION"), tableRef),factory.CreateAttributeOperand(entity.GetAttribute("ID"), tableRef));
						@versionsQuery = factory.CreateSelectQuery(attrExpr, tableRef, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("DEFAULT_VERSION"), tableRef), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "GLOBAL_CATALOG_ID", 0)), null);
						@queryModel = model;
					}
					return @versionsQuery;
				}
		private static void DispatchVersionDeleted ( object sender, Common.ObjectDeletedDispatchedEventArgs e )
				{
					((GlobalCatalogSeabedImpl)e.TargetObject).OnVersionDeleted(e.DeletedObject, null);
				}
		/// <summary>
		/// Selects the GLOBAL_CATALOG row whose ID equals parameter 0, bound by LoadDefaultVersion
		/// to the DEFAULT_VERSION value.
		/// </summary>
		private static ISelectQuery GetDefaultVersionQuery ( IModel model, IStructuredQueryFactory factory )
				{
					if (@defaultVersionQuery == null || model != @queryModel)
					{
						IEntityDefinition entity = model.GetEntity("GLOBAL_CATALOG");
						ISimpleTableReference tableRef = factory.CreateSimpleTableReference(entity,"GLOBAL_CATALOG");
						IAttributeExpression attrExpr = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute("DEFAULT_VERSION"), tableRef),factory.CreateAttributeOperand(entity.GetAttribute("ID"), tableRef));
						@defaultVersionQuery = factory.CreateSelectQuery(attrExpr, tableRef, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("ID"), tableRef), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "GLOBAL_CATALOG_ID", 0)), null);
						@queryModel = model;
					}
					return @defaultVersionQuery;
				}

		/// <summary>
		/// Maps each column of the root part to the property names it feeds; the single part entry
		/// is stored under String.Empty.
		/// </summary>
		protected override System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (@partToAttributePropertyPairsMap == null)
			{
				@partToAttributePropertyPairsMap = new Dictionary<string, IDictionary <string, IList <string>>> ();
				// Capacity 9 matches the nine columns added below.
				Dictionary<string, IList<string>> rootMap = new Dictionary<string, IList<string>> (9);
				rootMap.Add ("ID", new string[] { "ID" });
				rootMap.Add ("INSERT_USER", new string[] { "InsertUser" });
				rootMap.Add ("INSERT_DATE", new string[] { "InsertDate" });
				rootMap.Add ("UPDATE_USER", new string[] { "UpdateUser" });
				rootMap.Add ("UPDATE_DATE", new string[] { "UpdateDate" });
				rootMap.Add ("NAME", new string[] { "NAME" });
				rootMap.Add ("CATALOG_TYPE", new string[] { "CATALOG_TYPE" });
				rootMap.Add ("LAST_VERSION", new string[] { "LAST_VERSION" });
				// This property name is the same string that ExecuteOnDomainObjectFields passes to
				// GetCloningRule.
				rootMap.Add ("DEFAULT_VERSION", new string[] { "Default Version" });
				@partToAttributePropertyPairsMap.Add (String.Empty, rootMap);
			}
			return @partToAttributePropertyPairsMap;
		}
		
		/// <summary>
		/// Clears both relation caches after the base class uncaches, so the next read of either
		/// property queries again.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UncacheDefaultVersion ( false );
			UncacheVersions ( false );
		}
		
		/// <summary>
		/// Returns false for every name, so no part is ever attached by name.
		/// </summary>
		protected override bool SetPartByName (string partName, DataObjectManagement.IDictionaryObjectEx part)
		{
			return false;
		}
		
		internal void UncacheDefaultVersion ( bool deleted )
				{
					// Takes effect on the next DefaultVersion read, which runs LoadDefaultVersion
					// again.
					@defaultVersion.Uncache();
				}
		internal void UncacheVersions ( bool deleted )
				{
					@versions.Uncache();
				}

/// <summary>
/// Binds the root part's ID to the versions query and marks the result as a full cache; a null root
/// part yields a null collection.
/// </summary>
private Common.DomainObjectCollection<IImplCatalogVersion> LoadVersions()
				{
					Common.DomainObjectCollection<IImplCatalogVersion> collection;
					
					DataObjectManagement.IDictionaryObjectEx rootPart = GetRootPart ( Common.EntityCreateOption.CreateIfNotExisting );
					object ColumnValueObject=DBNull.Value;
					if (rootPart!=null) {
						ColumnValueObject = rootPart.GetInt("ID");
					}
					if (DBNull.Value == ColumnValueObject)
					{
						collection = null;
					}
					else
					{
						ISelectQuery query = null;
						query = @GetVersionsQuery(OdtDataSource.StarfishMetaModel, Common.AbstractDOGObject.StarfishQueryFactory);
						// The flag passed to QueryEntities is true when the root part is not new.
						var isNew = !rootPart.IsNew;
						collection = QueryEntities<IImplCatalogVersion>((ISimpleTableReference)query.TableReference, query, isNew, Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)ColumnValueObject, QueryDataTypes.INTEGER, "GLOBAL_CATALOG_ID")));
						// Marked Full so the cache treats the loaded set as complete.
						collection.CacheState = Common.CollectionCacheState.Full;
					}				
					// Subscribes the whole collection, so deleting any member can reach
					// OnVersionDeleted.
					SubscribeToObjectDeleted(collection, this, @DispatchVersionDeleted);
					return collection;
				}
		private void OnVersionDeleted ( object deletedObject, EventArgs e )
				{
					DataObjectManagement.IDictionaryObjectEx rootPart = (DataObjectManagement.IDictionaryObjectEx)deletedObject;
					// Uses the same Deleted bit test as OnDefaultVersionDeleted and drops the
					// whole collection, not just the deleted item.
					if ((((int)rootPart.State) & ((int)DataObjectManagement.OdtState.Deleted)) == ((int)DataObjectManagement.OdtState.Deleted))
					{
						UncacheVersions(true);
					}
				}
		/// <summary>
		/// Applies per-field cloning rules to the target implVersion and returns it, or returns
		/// null when implVersion is null.
		/// </summary>
		public override Common.IVersionableImpl ExecuteOnDomainObjectFields(Common.DomainObjectImplVisitorBase visitor, Common.IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			GlobalCatalogSeabedImpl implVersionGlobalCatalog =
			(GlobalCatalogSeabedImpl)implVersion;
			
			if (implVersionGlobalCatalog == null)
			{
				return null;
			}
			Common.ChasingTechnique rule;
			
			// Fields
			if (DefaultVersion != null)
			{
				// Copy clones the source version through the visitor, Resolve assigns the target
				// when the visitor calls back, and Empty clears it; any other rule leaves the
				// target's DefaultVersion unchanged.
				rule = implVersion.GetCloningRule("Default Version", cloningContext);
				if (rule == Common.ChasingTechnique.Copy)
				{
					CatalogVersionSeabedImpl defaultVersionCatalogVersion =
					(CatalogVersionSeabedImpl)DefaultVersion;
					
					implVersionGlobalCatalog.DefaultVersion = (IImplCatalogVersion)visitor.Execute(defaultVersionCatalogVersion, destinationDataSource);
				}
					if (rule == Common.ChasingTechnique.Resolve)
				{
					CatalogVersionSeabedImpl defaultVersionCatalogVersion =
					(CatalogVersionSeabedImpl)DefaultVersion;
					
					// The callback may run after this method returns, so the assignment is
					// deferred until the visitor resolves the object.
					visitor.Resolve(defaultVersionCatalogVersion, destinationDataSource, obj =>
					{
						implVersionGlobalCatalog.DefaultVersion = (CatalogVersionSeabedImpl)obj;
					});
				}
				if (rule == Common.ChasingTechnique.Empty)
				{
					implVersionGlobalCatalog.DefaultVersion = null;
				}
			}
			
			// Collections
			if (Versions != null)
			{
				rule = implVersion.GetCloningRule("Versions", cloningContext);
				if (rule == Common.ChasingTechnique.Copy)
				{
					// Visits versions in ascending Id order, so repeated runs see them in the same
					// order.
					foreach (CatalogVersionSeabedImpl versionsCatalogVersion in Versions.OrderBy(x => x.Id))
					{
						var versionsCatalogVersionClone = visitor.Execute(versionsCatalogVersion, destinationDataSource);
					}
					
				}
			}
			return implVersion;
		}
		
		/// <summary>
		/// Creates a new catalog through the facade accessor with no initial values, then copies
		/// the source columns onto its root part.
		/// </summary>
		public override Common.IVersionableImpl MakeNewVersion(Common.DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			GlobalCatalogSeabedImpl implVersionGlobalCatalog = null;
			
			// Version new facade
			IDomainObject facadeVersion =
				((GlobalCatalogAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[]{}, true);
			implVersionGlobalCatalog = (GlobalCatalogSeabedImpl)Accessor.Host.Admin.ToImpl<IImplGlobalCatalog>(facadeVersion);
			
			// When the source has no root part, the new catalog is returned without copied values.
			if (GetRootPart(Common.EntityCreateOption.CreateIfNotExisting) != null)
			{
				var newRootPart = implVersionGlobalCatalog.GetRootPart(Common.EntityCreateOption.Create);
				// LAST_VERSION, INDEX and DEFAULT_VERSION are all set to versionInfo, while the
				// remaining columns are copied from the source.
				newRootPart.Set("LAST_VERSION", versionInfo);
				newRootPart.Set("INDEX", versionInfo);
				newRootPart.Set("DEFAULT_VERSION", versionInfo);
				newRootPart.Set("CATALOG_TYPE", GetRootPart(Common.EntityCreateOption.CreateIfNotExisting).Get("CATALOG_TYPE"));
				newRootPart.Set("NAME", GetRootPart(Common.EntityCreateOption.CreateIfNotExisting).Get("NAME"));
				newRootPart.Set("UPDATE_USER", GetRootPart(Common.EntityCreateOption.CreateIfNotExisting).Get("UPDATE_USER"));
				newRootPart.Set("UPDATE_DATE", GetRootPart(Common.EntityCreateOption.CreateIfNotExisting).Get("UPDATE_DATE"));
				newRootPart.Set("INSERT_DATE", GetRootPart(Common.EntityCreateOption.CreateIfNotExisting).Get("INSERT_DATE"));
				newRootPart.Set("INSERT_USER", GetRootPart(Common.EntityCreateOption.CreateIfNotExisting).Get("INSERT_USER"));
				newRootPart.Set("EDITED_BY", GetRootPart(Common.EntityCreateOption.CreateIfNotExisting).Get("EDITED_BY"));
			}
			return implVersionGlobalCatalog;
		}
		
		public virtual void UpdateVersionsCache(System.Collections.Generic.IEnumerable<IImplCatalogVersion> collection)
		{
			// Replaces the cached Versions with the given collection and subscribes it to
			// DispatchVersionDeleted, the same handler LoadVersions uses.
			base.UpdateCollectionCache<IImplCatalogVersion>(versions, collection, @DispatchVersionDeleted); 
		}
	}
}
