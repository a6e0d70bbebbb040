/*
 * Implements a group entity whose scalar properties read and write columns of a root dictionary
 * part, with the id also held in a nullable cache field. It keeps two lazy caches: the Operation
 * reference, resolved from the operationId foreign key column, and the GroupItemIds collection,
 * selected by this group's id. Static query builders prepare both select queries and reuse them
 * while the model is unchanged. Deleted notifications from referenced objects pass through static
 * dispatch handlers to instance methods that drop the matching cache, and OnUncache drops both.
 * Deletion gathers and locks dependent group items in CanDelete before Delete runs, and versioning
 * copies chosen columns and applies per-member cloning rules.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Resources;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    #endregion

    /// <summary>
    /// Implementation of <see cref="IImplGroupEntity"/>.
    /// </summary>
  [ExcludeFromCodeCoverage]
    public class GroupEntitySeabedImpl : SeabedDOGObject, IImplGroupEntity, IEquatable<IImplGroupEntity>
    {
      #region Fields
      #region DomainAttributes

      #endregion // DomainAttributes

      #region Collections

            #region GroupItemIds

            /// <summary>
            /// Lazily filled collection of group items; GroupItemIds fills it through
            /// GetGroupItemIdsQuery, and UncacheGroupItemIds and OnUncache clear it.
            /// </summary>
            private CollectionCache<IImplGroupItemId> mGroupItemIds = new CollectionCache<IImplGroupItemId>(); 
            #endregion

      #endregion // Collections

      #region References

            #region Operation

            /// <summary>
            /// Lazily resolved Operation reference; the getter fills it through GetOperationQuery
            /// and the setter replaces it through Update after the foreign key column is written.
            /// </summary>
            private CacheReference<IImplWellOptimizerOperation> mOperation = new CacheReference<IImplWellOptimizerOperation>(); 
            #endregion

      #endregion // References

      #region Queries

      /// <summary>
      /// Shared by both query builders: a cached query is returned only when it is non-null and
      /// this field equals the model passed in, and each builder overwrites it after building.
      /// </summary>
      private static IModel lastModel;
      /// <summary>
      /// Prepared select for WellOptimizerOperation by Id, built once by QueryBuilderOperation and
      /// then reused.
      /// </summary>
      private static ISelectQuery lastOperationSelectQuery;
      /// <summary>
      /// Prepared select for GroupItemId rows by GroupId, built once by QueryBuilderGroupItemIds
      /// and then reused.
      /// </summary>
      private static ISelectQuery lastGroupItemIdsSelectQuery;

      #endregion // Queries
      #endregion // Fields

      #region Methods
        #region enum Converters

        /// <summary>
        /// Parses the stored constraintType column text back into the enum through
        /// EnumHelper.FromString; it is the inverse of ConvertToString, so a value written by the
        /// ConstraintType setter reads back as the same member.
        /// </summary>
        public static OptimizerConstraintTypes ConvertToOptimizerConstraintTypes(string originalValue) 
        {
            return EnumHelper.FromString<OptimizerConstraintTypes>(originalValue);
        }

        /// <summary>
        /// Produces the enum member's name with ToString, which is the text the ConstraintType
        /// setter stores in the column.
        /// </summary>
        public static string ConvertToString(OptimizerConstraintTypes originalValue) 
        {
            return originalValue.ToString();
        }
        #endregion // enum Converters

      #region DomainAttributes

      #endregion // DomainAttributes

            #region Constructors

      /// <summary>
      /// Builds the object from initial value pairs; all setup is done by the base constructor.
      /// </summary>
      internal GroupEntitySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
            {
      }

      /// <summary>
      /// Wraps an existing root dictionary part; all setup is done by the base constructor.
      /// </summary>
      internal GroupEntitySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
      {
            }
            #endregion

      #region Collections

            #region GroupItemIds

            [Cached()]
            public IDomainObjectCollection<IImplGroupItemId> GroupItemIds
            {
                get
                {
                    // The first read runs GetGroupItemIdsQuery and caches its result until
                    // uncached; the result is null when there is no root part to take the group id
                    // from.
                    return mGroupItemIds.Get(this.GetGroupItemIdsQuery) ;
                }
            }

            /// <summary>
            /// Static so a single delegate can serve every instance: it casts the event's target
            /// back to this type and passes the deleted object to that instance's
            /// OnReferencedGroupItemIdsDeleted.
            /// </summary>
            private static void OnGroupItemIdsRStateHandlersChanged(object sender, ObjectDeletedDispatchedEventArgs e)
            {
                ((GroupEntitySeabedImpl)e.TargetObject).OnReferencedGroupItemIdsDeleted(e.DeletedObject, null) ;
            }

            #endregion //GroupItemIds

      #endregion // Collections

            #region Default Attributes

            public OptimizerConstraintTypes ConstraintType
            {
                get
                {
                    // Reads with GetExistingObject and converts the stored text through
                    // ConvertToOptimizerConstraintTypes.
                    return ConvertToOptimizerConstraintTypes(GetString(GetRootPart(EntityCreateOption.GetExistingObject),ADOGConstants.Col_constraintType));
                }

                set
                {
                    // Writes the enum name text, asking for the root part with CreateIfNotExisting
                    // so that setting a value on an object without a part creates one.
                    PutString(GetRootPart(EntityCreateOption.CreateIfNotExisting), ADOGConstants.Col_constraintType, ConvertToString(value),false, 64);
                }
            }

            [Cached()]
            [UnitMeasurement("No_Unit")]
            public int Id
            {
                get
                {
                    // The column is read only on the first access; later reads return mId, so the
                    // id must be changed through this setter, which refreshes the cache.
                    if (!mId.HasValue)
                    {
                        mId = GetInt(GetRootPart(EntityCreateOption.GetExistingObject),ADOGConstants.Col_id);
                    }
                    return mId.Value;
                }

                set
                {
                    // The column is written before mId is updated, so the cache and the stored
                    // value stay in step.
                    PutInt(GetRootPart(EntityCreateOption.CreateIfNotExisting), ADOGConstants.Col_id, value, true);
                    mId = value;
                }
            }

            [UnitMeasurement("NA")]
            public DateTime InsertDate
            {
                get
                {
                    return GetDate(GetRootPart(EntityCreateOption.GetExistingObject),ADOGConstants.Col_insertDate);
                }

                set
                {
                    PutDate(GetRootPart(EntityCreateOption.CreateIfNotExisting), ADOGConstants.Col_insertDate, value, false);
                }
            }

            [UnitMeasurement("NA")]
            public string InsertUser
            {
                get
                {
                    return GetString(GetRootPart(EntityCreateOption.GetExistingObject),ADOGConstants.Col_insertUser);
                }

                set
                {
                    PutString(GetRootPart(EntityCreateOption.CreateIfNotExisting), ADOGConstants.Col_insertUser, value,false, 64);
                }
            }

            public 
            override Type InterfaceType
            {
                get
                {
                    // Reports the domain interface this implementation serves, regardless of the
                    // runtime type.
                    return typeof(IImplGroupEntity);
                }
            }

            public string Name
            {
                get
                {
                    return GetString(GetRootPart(EntityCreateOption.GetExistingObject),ADOGConstants.Col_name);
                }

                set
                {
                    PutString(GetRootPart(EntityCreateOption.CreateIfNotExisting), ADOGConstants.Col_name, value,false, 255);
                }
            }
            #endregion

            #region References

            #region Operation

            [Cached()]
            public IImplWellOptimizerOperation Operation
            {
                get
                {
                    return mOperation.Get(this.GetOperationQuery);
                }

                set
                {
                    // Runs when the new value is null or differs by reference from the current
                    // Operation; assigning the same non-null object again does nothing.
                    if ((value) == (null) || (value != (object)this.Operation))
                    {
                        // The old value must be read before the cache is dropped and the column
                        // rewritten, otherwise the getter would re-query with the new foreign key
                        // and return the new operation.
                        var oldValue = this.Operation;
                        SubscribeToObjectDeleted((IDomainObjectImpl)value, this, new ObjectDeletedDispatchedHandler(OnOperationDeletedDispatchHandler));
                        mOperation.Uncache();
                        // The foreign key gets the new operation's Id column only when that object
                        // is good and has a root part; for example an operation whose part holds
                        // id 7 stores 7, while null or a partless operation stores null.
                        if (value != null && ((IDomainObjectImpl)value).IsGood && ((WellOptimizerOperationSeabedImpl)value).GetRootPart(EntityCreateOption.GetExistingObject) != null)
                        {
                            PutColumn(GetRootPart(EntityCreateOption.CreateIfNotExisting), ADOGConstants.Col_operationId, ((WellOptimizerOperationSeabedImpl)value).GetRootPart(EntityCreateOption.GetExistingObject).GetInt(ADOGConstants.Col_id));
                        }
                        else
                        {
                            PutColumn(GetRootPart(EntityCreateOption.CreateIfNotExisting), ADOGConstants.Col_operationId, null);
                        }
                        // The old owner's GroupEntities collection is uncached and a change is
                        // raised so it stops listing this group.
                        if ((WellOptimizerOperationSeabedImpl)(oldValue) != null)
                        {
                            ((WellOptimizerOperationSeabedImpl)(oldValue)).GroupEntitiesUncached(false);
                            ((WellOptimizerOperationSeabedImpl)(oldValue)).RaiseCollectionChanged("GroupEntities");
                        }
                        // The new owner gets the same refresh so that its GroupEntities collection
                        // picks up this group.
                        if ((WellOptimizerOperationSeabedImpl)(value) != null)
                        {
                            ((WellOptimizerOperationSeabedImpl)value).GroupEntitiesUncached(false);
                            ((WellOptimizerOperationSeabedImpl)value).RaiseCollectionChanged("GroupEntities");
                        }
                        // The cache gets the new reference directly, so the next read does not
                        // have to run GetOperationQuery.
                        mOperation.Update(value);
                    }
                }
            }

            /// <summary>
            /// Static dispatch target that routes the deletion of the referenced operation to the
            /// instance named by e.TargetObject.
            /// </summary>
            private static void OnOperationDeletedDispatchHandler(object sender, ObjectDeletedDispatchedEventArgs e)
            {
                ((GroupEntitySeabedImpl)e.TargetObject).OnReferencedOperationDeleted(e.DeletedObject, null) ;
            }
            #endregion

            #endregion

            #region Model Attributes

            /// <summary>
            /// Returns the data model type of the root part used to identify this node.
            /// </summary>
            public override IDataModelType RootModelType
            {
                get
                {
                    // A new StringDataModelType with the fixed name "Tool" is created on every
                    // call.
                    return new StringDataModelType("Tool") ;
                }
            }

            [UnitMeasurement("NA")]
            public DateTime UpdateDate
            {
                get
                {
                    // Read with GetExistingObject, like the other audit columns.
                    return GetDate(GetRootPart(EntityCreateOption.GetExistingObject),ADOGConstants.Col_updateDate);
                }

                set
                {
                    PutDate(GetRootPart(EntityCreateOption.CreateIfNotExisting), ADOGConstants.Col_updateDate, value, false);
                }
            }

            [UnitMeasurement("NA")]
            public string UpdateUser
            {
                get
                {
                    return GetString(GetRootPart(EntityCreateOption.GetExistingObject),ADOGConstants.Col_updateUser);
                }

                set
                {
                    // Written with CreateIfNotExisting, which creates the root part on demand.
                    PutString(GetRootPart(EntityCreateOption.CreateIfNotExisting), ADOGConstants.Col_updateUser, value,false, 64);
                }
            }
            #endregion

      #region QueryBuilders
      #endregion // QueryBuilders

        #region GroupItemIds

        private void OnReferencedGroupItemIdsDeleted(object sender, System.EventArgs e)
        {
            var model = (IDictionaryObjectEx)sender;
            // The Deleted flag is tested with a bit mask, so the cache is dropped only when the
            // sender's state includes that flag, whatever other flags are set.
            if ((model.State & ObjectBasicStates.Deleted) == ObjectBasicStates.Deleted)
            {
                UncacheGroupItemIds(true);
            }
        }

        #endregion // GroupItemIds

        #region Operation

        private void OnReferencedOperationDeleted(object sender, System.EventArgs e)
        {
            var model = (IDictionaryObjectEx)sender;
            // Same bit test as for group items; only a sender in the Deleted state clears the
            // cached Operation.
            if ((model.State & ObjectBasicStates.Deleted) == ObjectBasicStates.Deleted)
            {
                UncacheOperation(true);
            }
        }

        #endregion // Operation

      protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
      {
          // Always returns false, so no part name is accepted by this type.
          return false;
      }

        #region Collections

        #region GroupItemIds

        /// <summary>
        /// Only clears the collection cache; the next GroupItemIds read runs the query again.
        /// </summary>
        internal void UncacheGroupItemIds(bool notify)
        {
            mGroupItemIds.Uncache();
        }

        public virtual void UpdateGroupItemIdsCache(IEnumerable<IImplGroupItemId> collection)
        {
            // Replaces the cached collection with the supplied items and hooks
            // OnGroupItemIdsRStateHandlersChanged so that each item's deletion can clear the
            // cache.
            UpdateCollectionCache<IImplGroupItemId>(mGroupItemIds, collection, new ObjectDeletedDispatchedHandler(OnGroupItemIdsRStateHandlersChanged));
        }

        #endregion // GroupItemIds

        #endregion

        #region References

        #region Operation

        /// <summary>
        /// Only clears the reference cache; the next Operation read resolves the foreign key again.
        /// </summary>
        internal void UncacheOperation(bool notify)
        {
            mOperation.Uncache();
        }

        #endregion // Operation

        #endregion

      #region Model queries

      #region GetGroupItemIdsQuery

      private DomainObjectCollection<IImplGroupItemId> GetGroupItemIdsQuery()
      {
          DomainObjectCollection<IImplGroupItemId> result;

          // The group id comes from the existing root part only; without one groupId stays
          // DBNull.Value.
          IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.GetExistingObject);
          object groupId = System.DBNull.Value;
          if (rootPart != null)
          {
              groupId = rootPart.GetInt(ADOGConstants.Col_id);
          }

          // A boxed int from GetInt is never DBNull.Value, so this branch is taken only when there
          // is no root part.
          if (groupId == System.DBNull.Value)
          {
              result = null;
          }
          else
          {
              // Build select query
              var dollar4 = QueryBuilderGroupItemIds(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
              // Fill collection
              result = QueryEntities<IImplGroupItemId>((ISimpleTableReference)dollar4.TableReference, dollar4, rootPart.IsNew == false, new IValueOperand[]{AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)groupId, QueryDataTypes.INTEGER, "Idx_GI_Qy"))});
              // Activate collection cache
              result.CacheState = CollectionCacheState.CEntityTestNotNeeded;
          }

          // Register for Deleted messages
          SubscribeToObjectDeleted<IImplGroupItemId>(result, this, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedHandler(OnGroupItemIdsRStateHandlersChanged));
          // Return collection
          return result;
      }

      #endregion // GetGroupItemIdsQuery

      #region GetOperationQuery

      private IImplWellOptimizerOperation GetOperationQuery()
      {
          IImplWellOptimizerOperation result = null;

          // Foreign key
          object fk_operationId = DBNull.Value;
          {
              // The foreign key is taken only from an existing root part; without one it stays
              // DBNull.Value and no query is run.
              IDictionaryObjectEx odtOrNew = GetRootPart(EntityCreateOption.GetExistingObject);
              if ((odtOrNew) != (null))
              {
                  // Get returns the raw column value, so fk_operationId can stay DBNull.Value when
                  // the column holds no key.
                  fk_operationId = ((IDictionaryObject)odtOrNew).Get(ADOGConstants.Col_operationId);
              }
          }

          // The check is by reference against the DBNull singleton, so any stored key value leads
          // to a lookup.
          if (!object.ReferenceEquals(fk_operationId, System.DBNull.Value))
          {
              // Select query
              ISelectQuery dollar7 = null;

              dollar7 = QueryBuilderOperation(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);

              if (result == null)
              {
                  // The foreign key is bound as an INTEGER parameter named "Idx_Opt_Pk", the same
                  // name the builder uses for the Id predicate, so the query matches the operation
                  // whose Id equals the key.
                  result = QueryEntity<IImplWellOptimizerOperation>((ISimpleTableReference)dollar7.TableReference, dollar7,new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[]{AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fk_operationId, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "Idx_Opt_Pk"))});
              }
          }

          // Register for Deleted messages
          SubscribeToObjectDeleted((IDomainObjectImpl)result, this, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedHandler(OnOperationDeletedDispatchHandler));
          // Return domain object
          return result;
      }

      #endregion // GetOperationQuery   

      #endregion // Model queries

      #endregion // Methods

    #region Protected Overridable Methods

    /// <summary>
    /// Builds the static map once and returns the same instance afterwards. It holds one part entry
    /// keyed by string.Empty, and each column maps to the properties it feeds. Each column maps to
    /// itself except operationId, which maps to the Operation property.
    /// </summary>
    protected override System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
    {
        if (sStdPartAttributeMap == null)
        {
            sStdPartAttributeMap = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>>();
            // Sized for the eight column entries added below.
            var stdPropertyMap = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>(8);
            stdPropertyMap.Add(ADOGConstants.Col_id,new [] {ADOGConstants.Col_id});
            stdPropertyMap.Add(ADOGConstants.Col_insertUser,new [] {ADOGConstants.Col_insertUser});
            stdPropertyMap.Add(ADOGConstants.Col_insertDate,new [] {ADOGConstants.Col_insertDate});
            stdPropertyMap.Add(ADOGConstants.Col_updateUser,new [] {ADOGConstants.Col_updateUser});
            stdPropertyMap.Add(ADOGConstants.Col_updateDate,new [] {ADOGConstants.Col_updateDate});
            stdPropertyMap.Add(ADOGConstants.Col_name,new [] {ADOGConstants.Col_name});
            stdPropertyMap.Add(ADOGConstants.Col_constraintType,new [] {ADOGConstants.Col_constraintType});
            stdPropertyMap.Add(ADOGConstants.Col_operationId,new [] {"Operation"});
            sStdPartAttributeMap.Add(string.Empty, stdPropertyMap);
        }
        return sStdPartAttributeMap;
    }

      protected override void OnUncache()
      {

          // The base cache is cleared first, then both lazy caches are cleared without
          // notification, so every member is re-read on next access.
          base.OnUncache();
          UncacheOperation(false);
          UncacheGroupItemIds(false);
      }

    #endregion

    #region Protected Overridable queries

      private static ISelectQuery QueryBuilderOperation(IModel model, IStructuredQueryFactory factory)
      {
          // Reuses the prepared query only while the same model instance is passed in; a different
          // model causes a rebuild.
          if ((lastOperationSelectQuery) != (null) && lastModel == model)
          {
              return lastOperationSelectQuery;
          }

          var entity = model.GetEntity("WellOptimizerOperation");
          ISimpleTableReference table = factory.CreateSimpleTableReference(entity, "E3053");
          // The select list has four attributes: AllowOverrideWhenCalculatingOutputs,
          // AllowRateChange, OptimizationMethod and Id.
          IAttributeExpression queryAttributes = factory.CreateAttributeExpression(false, false,new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[]{factory.CreateAttributeOperand(entity.GetAttribute("AllowOverrideWhenCalculatingOutputs"),table), factory.CreateAttributeOperand(entity.GetAttribute("AllowRateChange"),table), factory.CreateAttributeOperand(entity.GetAttribute("OptimizationMethod"),table), factory.CreateAttributeOperand(entity.GetAttribute("Id"),table)});
          // The predicate compares Id with parameter 0, named "Idx_Opt_Pk", which
          // GetOperationQuery fills from the foreign key.
          lastOperationSelectQuery = factory.CreateSelectQuery(queryAttributes, table, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("Id"),table),PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER,"Idx_Opt_Pk", 0)),null);

          // The model is recorded after building, so the next call with this model returns the
          // stored query.
          lastModel = model;
          return lastOperationSelectQuery;
      }

      private static ISelectQuery QueryBuilderGroupItemIds(IModel model, IStructuredQueryFactory factory)
      {
          // Same reuse rule as QueryBuilderOperation, checked against the shared lastModel field.
          if ((lastGroupItemIdsSelectQuery) != (null) && lastModel == model)
          {
              return lastGroupItemIdsSelectQuery;
          }

          var entity = model.GetEntity("GroupItemId");
          ISimpleTableReference table = factory.CreateSimpleTableReference(entity, "E1050");
          // The select list has GroupId and Id; the predicate below filters GroupId by parameter
          // 0, named "Idx_GI_Qy".
          IAttributeExpression queryAttributes = factory.CreateAttributeExpression(false, false,new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[]{factory.CreateAttributeOperand(entity.GetAttribute("GroupId"),table), factory.CreateAttributeOperand(entity.GetAttribute("Id"),table)});
          lastGroupItemIdsSelectQuery = factory.CreateSelectQuery(queryAttributes, table, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("GroupId"),table),PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.INTEGER,"Idx_GI_Qy", 0)),null);

          lastModel = model;
          return lastGroupItemIdsSelectQuery;
      }

      #endregion // Queries

      #region protected Overridable Methods

      internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
      {
          // The accessor's removing tester can veto first, in which case nothing is collected or
          // locked.
          if(!((GroupEntitySeabedImplAccessor)GetImplAccessor<IImplGroupEntity>(DataSource)).OnImplRemovingTester(this))
              return false;
          // The current transaction is fetched once so that each group item can be locked in it
          // below.
          var txn = Infrastructure.Data.NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
          // Each group item must report that it can be deleted; if any refuses, the method returns
          // false before any item is locked or added.
          if (mGroupItemIds.TrueForAll(GetGroupItemIdsQuery, impl => ((GroupItemIdSeabedImpl)impl).CanDelete(objectsToDelete)))
          {
              mGroupItemIds.ForEach(GetGroupItemIdsQuery, obj =>
                                        {
                                            // Each item's facade is locked in the current
                                            // transaction before the item is added to the delete
                                            // list.
                                            txn.Lock(new object[] { Accessor.Host.Admin.ToFacade((IDomainObjectImpl)obj) });
                                            objectsToDelete.Add((AbstractDOGObject)obj);
                                        });
          }
          else
              return false;
          // The final answer comes from CanDeleteSource on the list, which now contains the group
          // items.
          return this.CanDeleteSource(objectsToDelete);
      }


    /// <summary>
    /// Internal delete that takes care of Deletions also in other DOs 
    /// </summary>
    internal virtual bool Delete()
    {
      // A new, empty collection is filled by CanDelete with every object that has to go along with
      // this one.
      var objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
      
      if (!CanDelete(objectsToDelete))
      {
        return false;
      }
      // The collected objects are handed to the overload that performs the deletion, but only
      // after CanDelete has approved all of them.
      return Delete(objectsToDelete);
    }
      #endregion // protected Overridable Methods

      #region Versioning

      public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
      {
          // A null implVersion gives null here and the method returns null; a non-null object of
          // another type makes this cast throw.
          var implVersionGroupEntity = (GroupEntitySeabedImpl)implVersion;
          if (implVersionGroupEntity == null)
          {
              return null;
          }

          ChasingTechnique technique;
          // The cloning rule for Operation is looked up only when a current operation exists;
          // otherwise the copy's Operation is left as it is.
          if (this.Operation != null)
          {
              technique = implVersion.GetCloningRule("Operation", cloningContext);
              // Chase visits the operation in the destination source and assigns the returned copy
              // to the new version.
              if (technique == ChasingTechnique.Chase)
              {
                  var operation = (WellOptimizerOperationSeabedImpl)this.Operation;
                  implVersionGroupEntity.Operation = (IImplWellOptimizerOperation)visitor.Execute(operation, destinationDataSource);
              }
              // Resolve defers the assignment to a callback that the visitor calls with the
              // resolved object.
              if (technique == ChasingTechnique.Resolve)
              {
                  var operation = (WellOptimizerOperationSeabedImpl)this.Operation;
                  visitor.Resolve(operation, destinationDataSource, obj =>
                                                                    {
                                                                        implVersionGroupEntity.Operation = (WellOptimizerOperationSeabedImpl)obj;
                                                                    });
              }
              // Clear leaves the new version with no operation.
              if (technique == ChasingTechnique.Clear)
              {
                  implVersionGroupEntity.Operation = null;
              }
          }

          // GroupItemIds is null only when there is no root part, so items are visited only for a
          // stored group.
          if (GroupItemIds != null)
          {
              technique = implVersion.GetCloningRule("GroupItemIds", cloningContext);
              // Only the Chase rule acts on group items; each item is visited in ascending Id
              // order so that repeated versioning produces the same sequence.
              if (technique == ChasingTechnique.Chase)
              {
                  foreach (var item in GroupItemIds.OrderBy(x => x.Id))
                  {
                      visitor.Execute((GroupItemIdSeabedImpl)item, destinationDataSource);
                  }
              }
          }

          return implVersionGroupEntity;
      }

      public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
      {
          GroupEntitySeabedImpl newVersion = null;
          // The new object is created through the facade accessor in the destination data source
          // and then converted back to its implementation.
          var facade = ((GroupEntityAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
          newVersion = (GroupEntitySeabedImpl)Accessor.Host.Admin.ToImpl<IImplGroupEntity>(facade);
          // Columns are copied only when this object has a root part; otherwise the new version
          // keeps its defaults.
          if (GetRootPart(EntityCreateOption.GetExistingObject) != null)
          {
              IDictionaryObject newRootPart = newVersion.GetRootPart(EntityCreateOption.CreateIfNotExisting);
              // VersionInfo takes the caller's text. The constraint type, name, insert audit
              // fields and the three extra columns are copied, while id, update audit fields and
              // operationId are not set here.
              newRootPart.Set("VersionInfo", versionInfo);
              newRootPart.Set(ADOGConstants.Col_constraintType, GetRootPart(EntityCreateOption.GetExistingObject).Get(ADOGConstants.Col_constraintType));
              newRootPart.Set(ADOGConstants.Col_name, GetRootPart(EntityCreateOption.GetExistingObject).Get(ADOGConstants.Col_name));
              newRootPart.Set("ExtraColumn1", GetRootPart(EntityCreateOption.GetExistingObject).Get("ExtraColumn1"));
              newRootPart.Set("ExtraColumn2", GetRootPart(EntityCreateOption.GetExistingObject).Get("ExtraColumn2"));
              newRootPart.Set(ADOGConstants.Col_insertDate, GetRootPart(EntityCreateOption.GetExistingObject).Get(ADOGConstants.Col_insertDate));
              newRootPart.Set(ADOGConstants.Col_insertUser, GetRootPart(EntityCreateOption.GetExistingObject).Get(ADOGConstants.Col_insertUser));
              newRootPart.Set("ExtraColumn3", GetRootPart(EntityCreateOption.GetExistingObject).Get("ExtraColumn3"));
          }
          return newVersion;
      }

      #endregion // Versioning

        /// <summary>
        /// Defers to the object-level Equals, so both equality paths give the same answer.
        /// </summary>
        bool IEquatable<IImplGroupEntity>.Equals(IImplGroupEntity other)
        {
            return Equals((object)(other));
        }

        #region Fields
        #region Private

        /// <summary>
        /// Built lazily by GetPartToAttributePropertyPairsMap and then shared by all instances.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> sStdPartAttributeMap;

        // For optimized access\testing of not null - checked by GetId. But call SetId Properly to also invalidate cache!
        private int? mId;
        #endregion

        #endregion
    }
}
