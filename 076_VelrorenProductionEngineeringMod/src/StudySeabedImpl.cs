/*
 * Maps one study record to an object, with scalar properties, a cached workspace reference and a
 * lazily queried collection of task executions. Scalar getters read the root part with Fetch, and
 * setters write it with Create, so a write can create the part. The workspace and task-execution
 * caches fill on first access and clear on uncache or when the referenced object is deleted.
 * Deletion first gathers and locks all dependent task executions in the current transaction, and
 * only then deletes the whole set. Versioning copies selected root attributes into a new study and
 * applies per-field cloning rules to the workspace and task executions.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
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
using System.Data;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]

	public class StudySeabedImpl : SeabedDOGObject, IImplStudy, IEquatable<IImplStudy>
	{
		/// <summary>
		/// Model the static queries below were last built against; either query builder overwrites
		/// it.
		/// </summary>
		static IModel _starfishModelHavingQueryMethods;
		/// <summary>
		/// Attribute-to-property map built once by GetPartToAttributePropertyPairsMap and shared by
		/// every instance.
		/// </summary>
		static IDictionary<string, IDictionary<string, IList<string>>> _partToAttributePropertyPairsMap;

		/// <summary>
		/// Select queries built on first use and reused while the same model is passed in.
		/// </summary>
		static ISelectQuery _queryAllStudiesById;
		static ISelectQuery _queryAllTaskExecutionsByStudy;

		/// <summary>
		/// Cached Id; null until first read or set, so the root part is read at most once for it.
		/// </summary>
		private int? _id;
		private CollectionCache<IImplTaskExecution> _taskExecutions = new CollectionCache<IImplTaskExecution>();
		private CacheReference<IImplWorkspaceDataRoot> _workspace = new CacheReference<IImplWorkspaceDataRoot>();

		internal StudySeabedImpl (global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs)
		: base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{

		}

		


		internal StudySeabedImpl (
			OdtCacheApi cacheApiInstance, 
			AbstractImplAccessor accessor, 
			INuDataSource dataSource, 
			global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart)
		: base (cacheApiInstance, accessor, dataSource, rootPart)
		{

		}

		

		/// <summary>
		/// Gets the TaskExecutions
		/// </summary>
		[Cached]
		public IDomainObjectCollection<IImplTaskExecution> TaskExecutions
		{
			get 
			{ 
				// Builds the collection through CreateTaskExecutions only when nothing is cached;
				// the cache clears on uncache or when a member is deleted.
				return _taskExecutions.Get(CreateTaskExecutions);
			}
		}

		/// <summary>
		/// Gets or sets the Description
		/// </summary>    
		public string Description
		{
			get
			{
				
				return GetString( GetRootPart(EntityCreateOption.Fetch), Attributes.Description);
			}
			set
			{
				
				
				// Create makes the root part if it is missing; values are limited to 255
				// characters.
				PutString( GetRootPart(EntityCreateOption.Create), Attributes.Description, value, false, 255);
			}
		}

		/// <summary>
		/// Gets or sets the Id
		/// </summary>    
		[UnitMeasurement("No_Unit")]
		[Cached]
		public int Id
		{
			get
			{
				if(! _id.HasValue)
				{
					// Only the first read hits the root part; later reads return the cached value
					// until the setter replaces it.
					_id = GetInt( GetRootPart(EntityCreateOption.Fetch), Attributes.Id);
				}
				return _id.Value;

			}
			set
			{
				
				PutInt( GetRootPart(EntityCreateOption.Create), Attributes.Id, value, true);
				// Keeps the cache in step with the value just written, so the getter does not read
				// the part again.
				_id = value;
			}
		}


		/// <summary>
		/// Gets or sets the InsertDate
		/// </summary>    
		[UnitMeasurement("NA")]
		public DateTime InsertDate
		{
			get
			{
				
				return GetDate( GetRootPart(EntityCreateOption.Fetch), Attributes.InsertDate);
			}
			set
			{
				
				
				PutDate( GetRootPart(EntityCreateOption.Create), Attributes.InsertDate, value, false);
			}
		}

		/// <summary>
		/// Gets or sets the InsertUser
		/// </summary>    
		[UnitMeasurement("NA")]
		public string InsertUser
		{
			get
			{
				
				return GetString( GetRootPart(EntityCreateOption.Fetch), Attributes.InsertUser);
			}
			set
			{
				
				
				// Limited to 64 characters, as is UpdateUser.
				PutString( GetRootPart(EntityCreateOption.Create), Attributes.InsertUser, value, false, 64);
			}
		}



		public override Type InterfaceType
		{
			get
			{
				return typeof(IImplStudy);
			}
		}


		/// <summary>
		/// Gets or sets the Name
		/// </summary>    
		public string Name
		{
			get
			{
				
				return GetString( GetRootPart(EntityCreateOption.Fetch), Attributes.Name);
			}
			set
			{
				
				
				PutString( GetRootPart(EntityCreateOption.Create), Attributes.Name, value, false, 255);
			}
		}



		public override IDataModelType RootModelType
		{
			get {
					// A new wrapper is built on every call around the Study model type constant.
					return new StringDataModelType( Study.MODEL_TYPE );
				}
		}


		/// <summary>
		/// Gets or sets the UpdateDate
		/// </summary>    
		[UnitMeasurement("NA")]
		public DateTime UpdateDate
		{
			get
			{
				
				return GetDate( GetRootPart(EntityCreateOption.Fetch), Attributes.UpdateDate);
			}
			set
			{
				
				
				PutDate( GetRootPart(EntityCreateOption.Create), Attributes.UpdateDate, value, false);
			}
		}

		/// <summary>
		/// Gets or sets the UpdateUser
		/// </summary>    
		[UnitMeasurement("NA")]
		public string UpdateUser
		{
			get
			{
				
				return GetString( GetRootPart(EntityCreateOption.Fetch), Attributes.UpdateUser);
			}
			set
			{
				
				
				PutString( GetRootPart(EntityCreateOption.Create), Attributes.UpdateUser, value, false, 64);
			}
		}



		/// <summary>
		/// Gets or sets the Workspace
		/// </summary>
		[Cached]
		public IImplWorkspaceDataRoot Workspace
		{
			get
			{
				// Calls resolveWorkspace only when no value is cached.
				return _workspace.Get(resolveWorkspace);
			}
			set
			{
				// Runs when the value differs from the current workspace, and always when clearing
				// with null.
				if (value == null || value != Workspace) 
				{
					// Captured before the uncache below, so the previous workspace can still be
					// notified afterwards.
					var oldValue = Workspace;
	
					// Registers deletion handling on the new workspace, so that deleting it clears
					// this study's cached reference.
					SubscribeToObjectDeleted( value, this, OnObjWorkspaceDataRootDeleted );
					
					_workspace.Uncache();
					
					if( value != null && value.IsGood && ((WorkspaceDataRootSeabedImpl)value).GetRootPart(EntityCreateOption.Fetch) != null )
					{
						// Stores the workspace's Id as the foreign-key column; the Id is read from
						// its root part, which must exist.
						PutColumn(GetRootPart(EntityCreateOption.Create), Attributes.WktWorkspaceRootC, ((WorkspaceDataRootSeabedImpl)value).GetRootPart(EntityCreateOption.Fetch).GetInt(Attributes.Id));
					}
					else
					{
						// Used for null, an object that is not good, or a workspace with no root
						// part, so the link is cleared.
						PutColumn(GetRootPart(EntityCreateOption.Create), Attributes.WktWorkspaceRootC, null);
					}
					
					// Both the old and the new workspace drop their cached Studies list and raise
					// change events, so each recomputes its membership.
					if(oldValue != null)
					{
						((WorkspaceDataRootSeabedImpl)oldValue).UncacheStudies(false);
						((WorkspaceDataRootSeabedImpl)oldValue).RaiseCollectionChanged( "Studies" );
					}
					if(value != null)
					{
						((WorkspaceDataRootSeabedImpl)value).UncacheStudies(false);
						((WorkspaceDataRootSeabedImpl)value).RaiseCollectionChanged( "Studies" );
					}
					
					// Repeats the same invalidation, this time raising the change under the second
					// collection name.
					if(oldValue != null)
					{
						((WorkspaceDataRootSeabedImpl)oldValue).UncacheStudies(false);
						((WorkspaceDataRootSeabedImpl)oldValue).RaiseCollectionChanged( "WorkspaceRootContainsstrmStudies" );
					}
					if(value != null)
					{
						((WorkspaceDataRootSeabedImpl)value).UncacheStudies(false);
						((WorkspaceDataRootSeabedImpl)value).RaiseCollectionChanged( "WorkspaceRootContainsstrmStudies" );
					}
					
					// Caches the assigned value directly, so the next read skips resolveWorkspace.
					_workspace.Update( value );
				}
			}
		}
		

		/// <summary>
		/// Static handlers reach the owning study through arg.TargetObject and pass on the deleted
		/// object as the sender.
		/// </summary>
		private static void OnTaskExecutionsDeleted(object dataObj, ObjectDeletedDispatchedEventArgs arg)
		{
			((StudySeabedImpl)arg.TargetObject).OnObjectDeletedTaskExecutions(arg.DeletedObject, null);
		}

		private static void OnObjWorkspaceDataRootDeleted(object dataObj, ObjectDeletedDispatchedEventArgs arg)
		{
			((StudySeabedImpl)arg.TargetObject).OnObjectDeletedWorkspace(arg.DeletedObject, null);
		}

		/// <summary>
		/// Fills objectsToDelete with this study's dependents and returns false as soon as any part
		/// of the tree refuses deletion.
		/// </summary>
		internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			// The accessor can veto before any child is examined or locked.
			if (!((StudySeabedImplAccessor)Accessor).CanDelete(this))
				return false;

			INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

			// Each task execution must pass its own CanDelete, which can add its own dependents to
			// the same list; nothing is locked until all of them pass.
			if (!_taskExecutions.TrueForAll(CreateTaskExecutions, impl => ((TaskExecutionSeabedImpl)impl).CanDelete(objectsToDelete)))
				return false;

			_taskExecutions.ForEach(CreateTaskExecutions, obj =>
			{
				// Locks each child's facade in the current transaction before queuing it for
				// deletion.
				txn.Lock(new object[] { Accessor.Host.Admin.ToFacade(obj) });
				objectsToDelete.Add((AbstractDOGObject)obj);
			});

			// The last check runs after the children are queued, so it sees the complete list.
			return this.CanDeleteSource(objectsToDelete);
		}

		internal virtual bool Delete()
		{
			// Collects everything that must go with this study; if the check fails nothing is
			// deleted and false is returned.
			DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if(!this.CanDelete( objectsToDelete ) )
				return false;
			
			
			// Deletes this study together with every dependent gathered by CanDelete.
			return base.Delete((IDomainObjectCollection<AbstractDOGObject>)objectsToDelete);
	
		}


		bool IEquatable<IImplStudy>.Equals(IImplStudy other)
   		{
   			// Equality delegates to the object overload, so both interface and object comparisons
   			// agree.
   			return this.Equals( (object)other );
   		}

		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if ( _partToAttributePropertyPairsMap == null)
			{
				// Built lazily on first call; later calls return the same shared instance.
				_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();

				var rootMap = new Dictionary<string, IList<string>>( 8 );

				rootMap.Add( Attributes.Id, new string[]{ Attributes.Id } );
				// Audit properties map to the common insert and update columns, not to same-named
				// attributes.
				rootMap.Add( Attributes.InsertUser, new string[]{ CommonProps.NU_INSERT_USER } );
				rootMap.Add( Attributes.InsertDate, new string[]{ CommonProps.NU_INSERT_TIME } );
				rootMap.Add( Attributes.UpdateUser, new string[]{ CommonProps.NU_UPDATE_USER } );
				rootMap.Add( Attributes.UpdateDate, new string[]{ CommonProps.NU_UPDATE_TIME } );
				rootMap.Add( Attributes.Name, new string[]{ Attributes.Name } );
				rootMap.Add( Attributes.Description, new string[]{ Attributes.Description } );
				// The foreign-key column maps to the Workspace property, tying column changes to
				// that property.
				rootMap.Add( Attributes.WktWorkspaceRootC, new string[]{ "Workspace" } );

				// The map holds a single entry, which describes the root part.
				_partToAttributePropertyPairsMap.Add( string.Empty, rootMap );
			}
			return _partToAttributePropertyPairsMap;
		}

        /// <summary>
        /// Queries the task executions whose role-end column equals this study's Id; the result is
        /// null when there is no root part or no Id.
        /// </summary>
        private DomainObjectCollection<IImplTaskExecution> CreateTaskExecutions()
        {
            DomainObjectCollection<IImplTaskExecution> collection;
            IDictionaryObjectEx part = GetRootPart(EntityCreateOption.Fetch);
            object o = DBNull.Value;
            if (part != null)
            {
                // The boxed Id replaces DBNull, so the query below runs only when a root part
                // exists.
                o = part.GetInt(Attributes.Id);
            }
            if (DBNull.Value == o)
            {
                collection = null;
            }
            else
            {
                var query = queryAllTaskExecutionsByStudy(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // Query results may overwrite cached objects only when the part is already stored,
                // not when it is new.
                bool overwrite = (!part.IsNew);
                // Binds the study's Id to the StudyByIdId parameter; for example, Id 7 selects
                // task executions whose role end is 7.
                collection = this.QueryEntities<IImplTaskExecution>((ISimpleTableReference)query.TableReference, query, overwrite, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)o, QueryDataTypes.INTEGER, "StudyByIdId" )));
                // Marks the collection as fully loaded from the query.
                collection.CacheState = CollectionCacheState.Complete;
            }
            // Registers deletion handling on the members, so deleting one clears this cache.
            this.SubscribeToObjectDeleted<IImplTaskExecution>(collection, this, OnTaskExecutionsDeleted); 
			return collection;
        }

        /// <summary>
        /// Reads the foreign-key column from the root part and loads the matching entity; the
        /// result is null when the column holds DBNull or the part is missing.
        /// </summary>
        private IImplWorkspaceDataRoot resolveWorkspace()
        {
            IImplWorkspaceDataRoot result = null;
            object oC = DBNull.Value;
            IDictionaryObjectEx part = GetRootPart(EntityCreateOption.Fetch);
            if (part != null)
            {
                // Holds the raw column value, which is bound as an integer parameter below.
                oC = part.Get(Attributes.WktWorkspaceRootC);
            }
            if (oC != System.DBNull.Value)
            {
                ISelectQuery query = null;
                query = fetchOneStudyById(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (result == null)
                    result = QueryEntity<IImplWorkspaceDataRoot>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(oC, QueryDataTypes.INTEGER, "StudyByIdId")));
            } 
            // Registers deletion handling on the result, so deleting the workspace clears this
            // reference.
            this.SubscribeToObjectDeleted(result, this, OnObjWorkspaceDataRootDeleted);
            return result;
        }

        /// <summary>
        /// Clears both reference caches along with the base state, so the next access reloads them.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            UncacheWorkSpaceCache(false);
            UncacheTaskExecutionsCache(false);
        }

		#region StarFish Queries 
		/// <summary>
		/// Builds a select by Id on the Study entity, projecting Name, Description and Id, with an
		/// integer parameter named StudyByIdId.
		/// </summary>
		static ISelectQuery fetchOneStudyById(IModel model, IStructuredQueryFactory queryFactory)
		{
			// Reuses the stored query only if the model matches the last one recorded.
			if (_queryAllStudiesById != null && model == _starfishModelHavingQueryMethods)
			{
				return _queryAllStudiesById;
			}

			IEntityDefinition entity = model.GetEntity(Attributes.Study);
			ISimpleTableReference simpleTableReference = queryFactory.CreateSimpleTableReference(entity, "tbl_WktStudieSimpleRootC0");
			IAttributeExpression projection = queryFactory.CreateAttributeExpression(false, false, new IOperand[] 
			{
				queryFactory.CreateAttributeOperand(entity.GetAttribute(Attributes.Name), simpleTableReference), 
				queryFactory.CreateAttributeOperand(entity.GetAttribute(Attributes.Description), simpleTableReference), 
				queryFactory.CreateAttributeOperand(entity.GetAttribute(Attributes.Id), simpleTableReference)
			});
			_queryAllStudiesById = queryFactory.CreateSelectQuery(projection, simpleTableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(Attributes.Id), simpleTableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "StudyByIdId", 0)), null);
			_starfishModelHavingQueryMethods = model;
			return _queryAllStudiesById;
		}

        /// <summary>
        /// Builds a select on TaskExecution filtered by its role-end attribute, projecting that
        /// attribute and the Id.
        /// </summary>
        private static ISelectQuery queryAllTaskExecutionsByStudy(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (_queryAllTaskExecutionsByStudy != null && model == _starfishModelHavingQueryMethods)
            {
                return _queryAllTaskExecutionsByStudy;
            }

            IEntityDefinition entity = model.GetEntity(TaskExecution.MODEL_TYPE);
            ISimpleTableReference simpleTableReference = queryFactory.CreateSimpleTableReference(entity, Constants.CHILD_TABLE_REFERENCE);
            IAttributeExpression projection = queryFactory.CreateAttributeExpression(false, false, new IOperand[]
            {
                queryFactory.CreateAttributeOperand(entity.GetAttribute(TaskExecution.ROLEENDID), simpleTableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(Attributes.Id), simpleTableReference)
            });
            _queryAllTaskExecutionsByStudy = queryFactory.CreateSelectQuery(projection, simpleTableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(TaskExecution.ROLEENDID), simpleTableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "StudyByIdId", 0)), null);
            _starfishModelHavingQueryMethods = model;
            return _queryAllTaskExecutionsByStudy;
        }
		#endregion

        /// <summary>
        /// Returns false for every name, so no named part is accepted here.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }



		/// <summary>
		/// Clears the cache only when the sender's state includes the Deleted flag; other
		/// notifications are ignored.
		/// </summary>
		private void OnObjectDeletedTaskExecutions(object sender, EventArgs objDeletEventArgs)
		{

			IDictionaryObjectEx objParent = (IDictionaryObjectEx)sender;
	
			if((objParent.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				UncacheTaskExecutionsCache(true);
			}
		}


		/// <summary>
		/// The flag argument is not used; the cache is always cleared.
		/// </summary>
		internal void UncacheTaskExecutionsCache(bool oldValue)
		{
			_taskExecutions.Uncache();
		}

		internal void UncacheWorkSpaceCache(bool oldValue)
		{
			_workspace.Uncache();
		}

        /// <summary>
        /// Same pattern as for task executions: the workspace cache is cleared only when the sender
        /// is flagged Deleted.
        /// </summary>
        private void OnObjectDeletedWorkspace(object sender, EventArgs objDeletEventArgs)
        {

            IDictionaryObjectEx objParent = (IDictionaryObjectEx)sender;
	
            if((objParent.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                UncacheWorkSpaceCache(true);
            }
        }


        /// <summary>
        /// Applies the cloning rules for each reference field to implVersion and returns that same
        /// object, or null when it is not a StudySeabedImpl.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            StudySeabedImpl implVersionStudy = (StudySeabedImpl)implVersion;
			if (implVersionStudy == null)
                return null;
            
            if (Workspace != null)
			{
                // Looks up the rule by property name; each rule value below is handled separately.
                var cloningRule = implVersion.GetCloningRule("Workspace", cloningContext); 
                if (cloningRule == ChasingTechnique.CreateNewVersion)
                {
				    WorkspaceDataRootSeabedImpl tempoWorkspace = (WorkspaceDataRootSeabedImpl)Workspace;
				    // Copies the workspace into the destination source and links the copy to the
				    // new version.
				    implVersionStudy.Workspace = (IImplWorkspaceDataRoot)visitor.Execute(tempoWorkspace,destinationDataSource);
                }
                if (cloningRule == ChasingTechnique.Resolve)
                {
				    WorkspaceDataRootSeabedImpl tempoWorkspace = (WorkspaceDataRootSeabedImpl)Workspace;
                    // Assignment happens later in the callback, once the visitor resolves the
                    // matching object in the destination.
                    visitor.Resolve(tempoWorkspace, destinationDataSource, (obj) => {implVersionStudy.Workspace = (WorkspaceDataRootSeabedImpl)obj ;});
                }
                if (cloningRule == ChasingTechnique.None)
                {
                    // Under this rule the new version keeps no workspace link.
                    implVersionStudy.Workspace = null;
                }
			}
            if (TaskExecutions != null)
			{
                var cloningRule = implVersion.GetCloningRule("TaskExecutions", cloningContext); 
                if (cloningRule == ChasingTechnique.CreateNewVersion)
                {
                    // Task executions are cloned in ascending Id order, so the visit order is
                    // repeatable; for example Ids 5, 2 and 9 are visited as 2, 5, 9.
                    foreach (TaskExecutionSeabedImpl element in TaskExecutions.OrderBy(x => x.Id))
				    {
					    IVersionableImpl newObj = visitor.Execute(element, destinationDataSource);
                    }
                }
			}
			
			return implVersionStudy;
        }
  			


		// Add changes to versioned Study
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
            StudySeabedImpl newVersionStudy = null;
			// Creates the new study through the facade accessor in the destination source.
			IDomainObject newVersion = ((StudyAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			newVersionStudy = (StudySeabedImpl)Accessor.Host.Admin.ToImpl<IImplStudy>(newVersion);

            
			// Copies fields only when the source has a root part; otherwise the new study keeps
			// its defaults.
			if (GetRootPart(EntityCreateOption.Fetch) != null)
			{
				IDictionaryObjectEx part = newVersionStudy.GetRootPart(EntityCreateOption.Create);

				// Stores the version text and copies the listed root attributes; Id, update audit
				// fields and the workspace column are not copied.
				part.Set(Attributes.VersionInfo, versionInfo);
				part.Set(Attributes.Description, GetRootPart(EntityCreateOption.Fetch).Get(Attributes.Description));
				part.Set(Attributes.Name, GetRootPart(EntityCreateOption.Fetch).Get(Attributes.Name));
				part.Set(Attributes.IpmFlickerNoiseText0, GetRootPart(EntityCreateOption.Fetch).Get(Attributes.IpmFlickerNoiseText0));
				part.Set(Attributes.IpmChatterDamageImage0, GetRootPart(EntityCreateOption.Fetch).Get(Attributes.IpmChatterDamageImage0));
				part.Set(Attributes.InsertDate, GetRootPart(EntityCreateOption.Fetch).Get(Attributes.InsertDate));
				part.Set(Attributes.InsertUser, GetRootPart(EntityCreateOption.Fetch).Get(Attributes.InsertUser));
				part.Set(Attributes.IpmTurbulentNoiseText0, GetRootPart(EntityCreateOption.Fetch).Get(Attributes.IpmTurbulentNoiseText0));
			}
	
            return newVersionStudy; 

		}


		public virtual void UpdateTaskExecutionsCache(IEnumerable<IImplTaskExecution> collection)
		{
				// Replaces the cached task executions with the given collection and attaches the
				// deletion handler to its members.
				base.UpdateCollectionCache(_taskExecutions, collection, OnTaskExecutionsDeleted);
		}




	}
}
