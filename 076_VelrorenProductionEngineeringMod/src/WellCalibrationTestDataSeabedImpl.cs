/*
 * Gives one well calibration test data record a typed view over its root data part, read and
 * written by name, plus lazily loaded links to its owning well calibration operation, its test
 * data points and its parameter factors. Each link is loaded on first access by a select query
 * built once per meta model and kept in static fields, and its result is held in a per-instance
 * cache. A deletion subscription on each loaded object clears the matching cache once that
 * object's state carries the Deleted flag. Deleting a record first gathers and locks its test data
 * points and parameter factors into one list in the current transaction. Versioning copies root
 * columns into a newly created record, and cloning passes linked objects to a visitor according to
 * per-link cloning rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Implementation behind IImplWellCalibrationTestData; the static fields hold query definitions
    /// shared by all instances, and the readonly cache fields hold per-instance loaded results.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class WellCalibrationTestDataSeabedImpl : ModelItemSeabedImpl, IImplWellCalibrationTestData
    {
        
        /// <summary>
        /// Meta model the static query definitions were built against; one field serves all three
        /// queries, and each loader rebuilds its own query when this differs from
        /// OdtDataSource.StarfishMetaModel.
        /// </summary>
        private static IModel s_queryDefinitionModel;
        /// <summary>
        /// Lazily built map from part name to column-to-property pairs, returned by
        /// GetPartToAttributePropertyPairsMap and shared by all instances.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributeMap_ParameterFactors;
        /// <summary>
        /// Select query for parameter factors whose parent column equals the parameter
        /// PrimaryKeyOfParent; built on first use by LoadParameterFactors.
        /// </summary>
        private static ISelectQuery s_queryDefinition_ParameterFactors;
        
        /// <summary>
        /// Per-instance cache of the parameter factor collection, filled through
        /// LoadParameterFactors and cleared on uncache or when a cached factor is deleted.
        /// </summary>
        private readonly CollectionCache<IImplWellCalibrationParameterFactor> m_ParameterFactorsListCache = 
            new CollectionCache<IImplWellCalibrationParameterFactor>();
        
        /// <summary>
        /// Select query for test data point rows linked to a parent ID, built on first use by
        /// LoadTestDataPoints.
        /// </summary>
        private static ISelectQuery s_queryDefinition_TestDataPoints;
        
        /// <summary>
        /// Per-instance cache of the test data point collection, filled through LoadTestDataPoints.
        /// </summary>
        private readonly CollectionCache<IImplWellCalibrationScalarItem> m_TestDataPointsListCache = 
            new CollectionCache<IImplWellCalibrationScalarItem>();
        
        /// <summary>
        /// Select query for a single operation row by its ID, built on first read of
        /// WellCalibrationOperation.
        /// </summary>
        private static ISelectQuery s_queryDefinition_WellCalibrationOperation;
        /// <summary>
        /// Holds the loaded owning operation; the setter updates it directly so a later read does
        /// not query again.
        /// </summary>
        private readonly CacheReference<IImplWellCalibrationOperation> m_WellCalibrationOperationCache = 
            new CacheReference<IImplWellCalibrationOperation>();
        
        
        /// <summary>
        /// Wraps an existing root part, used when the record is already backed by data.
        /// </summary>
        internal WellCalibrationTestDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : 
                base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }
        
        /// <summary>
        /// Builds the record from an array of initial values passed through to the base class.
        /// </summary>
        internal WellCalibrationTestDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : 
                base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        #region User Code

        /// <summary>
        /// Maps only the value 1 to true; 0, 2 or -1 all give false.
        /// </summary>
        public static bool ConvertToBoolean(int originalValue)

        {

            if (originalValue == 1)

            {

                return true;

            }

            else

            {

                return false;

            }            

        } 

         

        /// <summary>
        /// Inverse of ConvertToBoolean: true gives 1 and false gives 0.
        /// </summary>
        public static int ConvertToInt32(bool originalValue)

        {

            if (originalValue == true)

            {

                return 1;

            }

            else

            {

                return 0;

            }             

        }

        #endregion User Code

        #region Owned code

        /// <summary>
        /// Yields its result through Convert.ToBoolean, which treats any nonzero value as true, so
        /// 2 gives true here while ConvertToBoolean(2) gives false.
        /// </summary>
        public static bool ConvertToBooleanInternal(int originalValue)

        {

            Type sourceType = typeof(int);

            // An int argument always has runtime type int, so this test holds and the Convert path
            // gives the result.
            if (originalValue.GetType() == typeof(int))

            {

                return global::System.Convert.ToBoolean(originalValue);

            }

            else

            {

                return ConvertToBoolean(originalValue);
            }

        }

        /// <summary>
        /// Yields its result through Convert.ToInt32, giving 1 for true and 0 for false, the same
        /// as ConvertToInt32.
        /// </summary>
        public static int ConvertToInt32Internal(bool originalValue)

        {

            Type sourceType = typeof(bool);

            // A bool argument always has runtime type bool, so this test holds and the Convert
            // path gives the result.
            if (originalValue.GetType() == typeof(bool))

            {

                return global::System.Convert.ToInt32(originalValue);

            }

            else

            {

                return ConvertToInt32(originalValue);
            }

        }



        /// <summary>
        /// Free-text comment stored in the Comments column of the root part.
        /// </summary>
        public string Comments 
        {
            get
            {
                // Reading uses a read-only root part, so a read never creates data.
                return GetString(GetRootPart(EntityCreateOption.ReadOnly), @"Comments");
            }
            set
            {
                // Writing creates the full root part if it does not exist yet, so setting a value
                // on a fresh record does not fail for a missing part.
                PutString(GetRootPart(EntityCreateOption.CreateFullyIfDoesNotExist), @"Comments", value, false, 2000);
            }
        }

        /// <summary>
        /// Date column of the root part, read and written the same way as Comments.
        /// </summary>
        [UnitMeasurement("Dimensionless")]
        public System.DateTime Date 
        {
            get
            {
                return GetDate(GetRootPart(EntityCreateOption.ReadOnly), @"Date");
            }
            set
            {
                PutDate(GetRootPart(EntityCreateOption.CreateFullyIfDoesNotExist), @"Date", value, false);
            }
        }

        /// <summary>
        /// Reports the interface this implementation serves, used where the framework needs the
        /// domain type.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplWellCalibrationTestData);
            }
        }

        /// <summary>
        /// Boolean flag stored as an integer column.
        /// </summary>
        public bool IsActive 
        {
            get
            {
                // Any nonzero stored value reads as true, for example 5 reads true and 0 reads
                // false.
                int _storageValue = GetInt(GetRootPart(EntityCreateOption.ReadOnly), @"IsActive"); 
                bool _boolValue = false; 
                if (_storageValue != 0) 
                    _boolValue = true; 
                return _boolValue; 
            }
            set
            {
                int _intValue = 0; 
                // Writing always stores 1 or 0, so a stored 5 becomes 1 after writing true back.
                if (value) 
                    _intValue = 1; 
                PutInt(GetRootPart(EntityCreateOption.CreateFullyIfDoesNotExist), @"IsActive", _intValue, false);;
            }
        }

        /// <summary>
        /// Typed equality forwards to object Equals, so both forms give the same answer.
        /// </summary>
        bool IEquatable<IImplWellCalibrationTestData>.Equals(IImplWellCalibrationTestData other)
        {
            return Equals((object)other);
        }

        /// <summary>
        /// Parameter factor children, loaded once and then served from the cache until it is
        /// cleared.
        /// </summary>
        [Cached]
        public IDomainObjectCollection<IImplWellCalibrationParameterFactor> ParameterFactors
        {
            get
            {
                return m_ParameterFactorsListCache.Get(LoadParameterFactors);
            }
        }

        /// <summary>
        /// Loads this record's parameter factors by querying rows whose parent column equals this
        /// record's ID; gives null when there is no root part.
        /// </summary>
        private DomainObjectCollection<IImplWellCalibrationParameterFactor> LoadParameterFactors()
        {
            DomainObjectCollection<IImplWellCalibrationParameterFactor> _returnList = null;
            IDictionaryObjectEx _dictionaryObject =  
                GetRootPart(EntityCreateOption.ReadOnly);
            // Starts as DBNull and keeps that value when the root part is missing, which picks the
            // null result below.
            object _fkID = System.DBNull.Value;
            if (_dictionaryObject != null) {_fkID = _dictionaryObject.GetInt(@"ID");}
            if (System.DBNull.Value == _fkID)
            {
                _returnList = null;
            }
            else
            {
                // Builds the query only once per meta model; a changed StarfishMetaModel forces a
                // rebuild so the query matches the current definitions.
                if(s_queryDefinition_ParameterFactors == null ||
                    s_queryDefinitionModel != OdtDataSource.StarfishMetaModel)
                {
                    IEntityDefinition _entity;
                    _entity = OdtDataSource.StarfishMetaModel.GetEntity(@"WellCalibrationParameterFactor"); 
                    ISimpleTableReference _startTable = StarfishQueryFactory.CreateSimpleTableReference(_entity, @"WellCalibrationParameterFactor"); 
                    IAttributeExpression _allAttributesExpression;
                    // Selects only the parent link column and the ID of each factor row.
                    _allAttributesExpression = StarfishQueryFactory.CreateAttributeExpression(false, false, StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"WellCalibrationTestData_WellCalibrationParameterFactor_ID"), _startTable), StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"ID"), _startTable)); 
                    // Filters on the parent link column equal to parameter 0, named
                    // PrimaryKeyOfParent, which is bound at run time to this record's ID.
                    s_queryDefinition_ParameterFactors = StarfishQueryFactory.CreateSelectQuery(_allAttributesExpression, _startTable, StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"WellCalibrationTestData_WellCalibrationParameterFactor_ID"), _startTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"PrimaryKeyOfParent", 0)), null);
                    s_queryDefinitionModel = OdtDataSource.StarfishMetaModel;
                }
                // Binds this record's ID as the parameter value; !IsNew tells the query whether
                // the root part is already stored.
                _returnList = QueryEntities<IImplWellCalibrationParameterFactor>(
                    (ISimpleTableReference)s_queryDefinition_ParameterFactors.TableReference, 
                    s_queryDefinition_ParameterFactors, 
                    !_dictionaryObject.IsNew, 
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)_fkID, QueryDataTypes.INTEGER, @"PrimaryKeyOfParent")));
                // Marks the result as an on-demand cache entry of the collection.
                _returnList.CacheState = CollectionCacheState.OnDemand;
            }

            // Subscribes the loaded collection so a deleted factor clears this cache through the
            // static handler below.
            SubscribeToObjectDeleted(_returnList, this, _ParameterFactors_Impl_ObjectDeleted);
            return _returnList;
        }
        
        /// <summary>
        /// Static deletion handler: casts the event target back to this record and hands the
        /// deleted object to the instance handler, which checks its state.
        /// </summary>
        private static void _ParameterFactors_Impl_ObjectDeleted(
            object sender, 
            ObjectDeletedDispatchedEventArgs e)
        {

            ((WellCalibrationTestDataSeabedImpl)e.TargetObject).ParameterFactors_Impl_ObjectDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Names the root data model type of this record, built anew on each read.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                return new StringDataModelType(@"WellCalibrationTestData");
            }
        }

        /// <summary>
        /// Test data point children, loaded once and then served from the cache.
        /// </summary>
        [Cached]
        public IDomainObjectCollection<IImplWellCalibrationScalarItem> TestDataPoints
        {
            get
            {
                return m_TestDataPointsListCache.Get(LoadTestDataPoints);
            }
        }

        /// <summary>
        /// Same steps as LoadParameterFactors but over test data point rows and their own parent
        /// link column.
        /// </summary>
        private DomainObjectCollection<IImplWellCalibrationScalarItem> LoadTestDataPoints()
        {
            DomainObjectCollection<IImplWellCalibrationScalarItem> _returnList = null;
            IDictionaryObjectEx _dictionaryObject =  
                GetRootPart(EntityCreateOption.ReadOnly);
            object _fkID = System.DBNull.Value;
            if (_dictionaryObject != null) {_fkID = _dictionaryObject.GetInt(@"ID");}
            if (System.DBNull.Value == _fkID)
            {
                _returnList = null;
            }
            else
            {
                // Shares s_queryDefinitionModel with the other queries, so it is reset to the
                // current meta model after this rebuild as well.
                if(s_queryDefinition_TestDataPoints == null ||
                    s_queryDefinitionModel != OdtDataSource.StarfishMetaModel)
                {
                    IEntityDefinition _entity;
                    _entity = OdtDataSource.StarfishMetaModel.GetEntity(@"WellCalibrationTestDataPoint"); 
                    ISimpleTableReference _startTable = StarfishQueryFactory.CreateSimpleTableReference(_entity, @"WellCalibrationTestDataPoint"); 
                    IAttributeExpression _allAttributesExpression;
                    _allAttributesExpression = StarfishQueryFactory.CreateAttributeExpression(false, false, StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"WellCalibrationTestData_WellCalibrationTestDataPoint_ID"), _startTable), StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"ID"), _startTable)); 
                    // Filters on the test data point parent column equal to PrimaryKeyOfParent,
                    // bound to this record's ID below.
                    s_queryDefinition_TestDataPoints = StarfishQueryFactory.CreateSelectQuery(_allAttributesExpression, _startTable, StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"WellCalibrationTestData_WellCalibrationTestDataPoint_ID"), _startTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"PrimaryKeyOfParent", 0)), null);
                    s_queryDefinitionModel = OdtDataSource.StarfishMetaModel;
                }
                _returnList = QueryEntities<IImplWellCalibrationScalarItem>(
                    (ISimpleTableReference)s_queryDefinition_TestDataPoints.TableReference, 
                    s_queryDefinition_TestDataPoints, 
                    !_dictionaryObject.IsNew, 
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)_fkID, QueryDataTypes.INTEGER, @"PrimaryKeyOfParent")));
                _returnList.CacheState = CollectionCacheState.OnDemand;
            }

            SubscribeToObjectDeleted(_returnList, this, _TestDataPoints_Impl_ObjectDeleted);
            return _returnList;
        }
        
        /// <summary>
        /// Forwards a test data point deletion to the instance handler of the record that
        /// subscribed.
        /// </summary>
        private static void _TestDataPoints_Impl_ObjectDeleted(
            object sender, 
            ObjectDeletedDispatchedEventArgs e)
        {

            ((WellCalibrationTestDataSeabedImpl)e.TargetObject).TestDataPoints_Impl_ObjectDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Owning operation, found through the WellCalibrationOperation_ID column and loaded once
        /// into m_WellCalibrationOperationCache.
        /// </summary>
        [Cached]
        public IImplWellCalibrationOperation WellCalibrationOperation
        {
            get
            {
                return m_WellCalibrationOperationCache.Get(
                    delegate
                    {
                        IImplWellCalibrationOperation _impl = null;
                        object _primaryKey = DBNull.Value;
                        // A missing root part leaves the key as DBNull, so the loader returns null
                        // without querying.
                        IDictionaryObjectEx _rootPart = GetRootPart(EntityCreateOption.ReadOnly);
                        if (_rootPart != null)
                        {
                           // Reads the raw column value, so a null link stays DBNull and skips the
                           // query.
                           _primaryKey = _rootPart.Get(@"WellCalibrationOperation_ID");
                        }

                        if (_primaryKey != DBNull.Value)
                        {
                            // Rebuilds the operation query when absent or when the meta model
                            // changed since the last build.
                            if(s_queryDefinition_WellCalibrationOperation == null ||
                                s_queryDefinitionModel != OdtDataSource.StarfishMetaModel)
                            {
                                IEntityDefinition _entity;
                                _entity = OdtDataSource.StarfishMetaModel.GetEntity(@"WellCalibrationOperation"); 
                                ISimpleTableReference _startTable = StarfishQueryFactory.CreateSimpleTableReference(_entity, @"WellCalibrationOperation"); 
                                IAttributeExpression _allAttributesExpression;
                                // Selects the instance ID, display texts, related object fields
                                // and ID of the operation row.
                                _allAttributesExpression = StarfishQueryFactory.CreateAttributeExpression(false, false, StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"_InstanceId"), _startTable), StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"DisplayText"), _startTable), StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"_RelatedObjectComponentDisplayText"), _startTable), StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"_RelatedObjectLabel"), _startTable), StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"_RelatedObjectID"), _startTable), StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"_RelatedObjectDisplayText"), _startTable), StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"_RelatedObjectComponentID"), _startTable), StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"ID"), _startTable)); 
                                // Matches the operation row whose ID equals the PrimaryKeyOfParent
                                // parameter.
                                s_queryDefinition_WellCalibrationOperation = StarfishQueryFactory.CreateSelectQuery(_allAttributesExpression, _startTable, StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute(@"ID"), _startTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"PrimaryKeyOfParent", 0)), null);
                                s_queryDefinitionModel = OdtDataSource.StarfishMetaModel;
                            }
                            if(_impl == null)
                            {
                                // Binds the stored foreign key value as the ID to look up and
                                // loads that single operation.
                                _impl = QueryEntity<IImplWellCalibrationOperation>(
                                    (ISimpleTableReference)s_queryDefinition_WellCalibrationOperation.TableReference,
                                    s_queryDefinition_WellCalibrationOperation,
                                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_primaryKey, QueryDataTypes.INTEGER, @"PrimaryKeyOfParent")));
                            }
                        }

                        // Subscribes the loaded operation so its deletion clears this cached link.
                        SubscribeToObjectDeleted(_impl, this, _WellCalibrationOperation_Impl_ObjectDeleted);

                        return _impl;                        
                    });
            }

            // Setting the operation writes the foreign key column, tells the old and new
            // operations to refresh their test data, and caches the new value.
            set
            {
                // Runs when clearing or changing the link; assigning the same non-null operation
                // again does nothing, and the comparison reads the current value, which may
                // trigger a load.
                if (value == null || value != WellCalibrationOperation)
                {
                    // Keeps the previous operation so it can be notified after the column changes.
                    IImplWellCalibrationOperation _savedItem = WellCalibrationOperation;
                    // Subscribes the new operation so its later deletion clears this link.
                    SubscribeToObjectDeleted(value, this, _WellCalibrationOperation_Impl_ObjectDeleted);

                    // Clears the cached link before the column is rewritten.
                    m_WellCalibrationOperationCache.Uncache();

                    // Only a good, non-null operation yields a foreign key; anything else stores
                    // null.
                    if (value != null && value.IsGood)
                    {
                        // Uses the operation's ID when it has a root part; without one the column
                        // is set to null.
                        if (((WellCalibrationOperationSeabedImpl)value).GetRootPart(EntityCreateOption.ReadOnly) != null)
                        PutColumn(GetRootPart(EntityCreateOption.CreateFullyIfDoesNotExist), @"WellCalibrationOperation_ID", ((WellCalibrationOperationSeabedImpl)value)
                            .GetRootPart(EntityCreateOption.ReadOnly).GetInt(@"ID"));
                        else
                            PutColumn(GetRootPart(EntityCreateOption.CreateFullyIfDoesNotExist), @"WellCalibrationOperation_ID", null);
                    }
                    else
                    {
                        // A null or not-good operation clears the foreign key column.
                        PutColumn(GetRootPart(EntityCreateOption.CreateFullyIfDoesNotExist), @"WellCalibrationOperation_ID", null);
                    }

                        // The previous operation drops its test data cache and raises
                        // TestCollection changed, since this record has left its collection.
                        if (_savedItem != null)
                        {
                        ((WellCalibrationOperationSeabedImpl)_savedItem).KUncacheTestData(false);
                        ((WellCalibrationOperationSeabedImpl)_savedItem)
                            .RaiseCollectionChanged(@"TestCollection");
                        }

                    // The new operation refreshes the same way, since this record now belongs to
                    // its collection.
                    if (value != null)
                        {
                        ((WellCalibrationOperationSeabedImpl)value).KUncacheTestData(false);
                    ((WellCalibrationOperationSeabedImpl)value)
                        .RaiseCollectionChanged(@"TestCollection");
                        }
                    
                    // Caches the assigned value so the next read returns it without a query.
                    m_WellCalibrationOperationCache.Update(value);
                }
            }
        }
        
        /// <summary>
        /// Forwards an operation deletion to the instance handler of the record that subscribed.
        /// </summary>
        private static void _WellCalibrationOperation_Impl_ObjectDeleted(
            object sender, 
            ObjectDeletedDispatchedEventArgs e)
        {

            ((WellCalibrationTestDataSeabedImpl)e.TargetObject).WellCalibrationOperation_Impl_ObjectDeleted(e.DeletedObject, null);
        }
        #endregion
        
        
        /// <summary>
        /// Decides whether this record can be deleted and adds its test data points and parameter
        /// factors to objectsToDelete, locking each in the current transaction.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            
            // The accessor may veto removal; a veto stops the check before any child is visited.
            if (!((WellCalibrationTestDataSeabedImplAccessor)GetImplAccessor<IImplWellCalibrationTestData>(DataSource))
                    .OnImplRemovingInternal(this))
            {
                return false;
            }

            // Current transaction used to lock each child added for deletion.
            INuTransaction _txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            
            // Each test data point must pass its own CanDelete, which can add that child's
            // dependents to the same list; one refusal makes this record undeletable.
            if (m_TestDataPointsListCache.TrueForAll(
                LoadTestDataPoints, 
                impl => ((WellCalibrationScalarItemSeabedImpl)impl).CanDelete(objectsToDelete)))
            {
                // Only after every point agreed are they locked and added, so a failed check adds
                // no points.
                m_TestDataPointsListCache.ForEach(
                    LoadTestDataPoints, 
                    delegate(IImplWellCalibrationScalarItem obj)
                    {
                        // Locks the facade of the child in the transaction before it joins the
                        // delete list.
                        _txn.Lock(this.Accessor.Host.Admin.ToFacade(obj));
                        objectsToDelete.Add((AbstractDOGObject)obj); 
                    });
            }
            else
            {
                return false;
            }

            // Parameter factors are checked only after all test data points passed, in the same
            // all-or-none manner.
            if (m_ParameterFactorsListCache.TrueForAll(
                LoadParameterFactors, 
                impl => ((WellCalibrationParameterFactorSeabedImpl)impl).CanDelete(objectsToDelete)))
            {
                m_ParameterFactorsListCache.ForEach(
                    LoadParameterFactors, 
                    delegate(IImplWellCalibrationParameterFactor obj)
                    {
                        _txn.Lock(this.Accessor.Host.Admin.ToFacade(obj));
                        objectsToDelete.Add((AbstractDOGObject)obj); 
                    });
            }
            else
            {
                return false;
            }
            
            // The base class makes the final decision once both child lists have been added.
            return base.CanDelete(objectsToDelete);           
        }

        /// <summary>
        /// Collects everything to delete through CanDelete and then deletes that list in one call
        /// to the base class.
        /// </summary>
        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> _objectsToDelete = 
                DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            // A refusal anywhere in the check returns false before any deletion.
            if(!this.CanDelete(_objectsToDelete))
            {
                return false;
            }

            // The list holds this record's test data points and parameter factors together with
            // their dependents.
            return base.Delete(_objectsToDelete);            
        }
        
        /// <summary>
        /// Clears the parameter factor cache only when the sender's state includes the Deleted
        /// flag; other events leave it unchanged.
        /// </summary>
        private void ParameterFactors_Impl_ObjectDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx rootPart = (IDictionaryObjectEx)sender;
            if ((rootPart.State & InstanceState.Deleted) == InstanceState.Deleted)
            {
                m_ParameterFactorsListCache.Uncache();
            }
        }        
        
        /// <summary>
        /// Clears the parameter factor cache; the fImmediate flag has no effect here.
        /// </summary>
        internal void m_ParameterFactorsListCache_Uncache(bool fImmediate)
        {
            m_ParameterFactorsListCache.Uncache();
        }
        
        private void TestDataPoints_Impl_ObjectDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx rootPart = (IDictionaryObjectEx)sender;
            if ((rootPart.State & InstanceState.Deleted) == InstanceState.Deleted)
            {
                m_TestDataPointsListCache.Uncache();
            }
        }        
        
        internal void m_TestDataPointsListCache_Uncache(bool fImmediate)
        {
            m_TestDataPointsListCache.Uncache();
        }
        
        internal void m_WellCalibrationOperationCache_Uncache(bool fImmediate)
        {
            m_WellCalibrationOperationCache.Uncache();
        }
        
        /// <summary>
        /// Drops the cached operation only when the sender's state carries the Deleted flag, so the
        /// next read queries again.
        /// </summary>
        private void WellCalibrationOperation_Impl_ObjectDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx rootPart = (IDictionaryObjectEx)sender;
            if ((rootPart.State & InstanceState.Deleted) == InstanceState.Deleted)
            {
                m_WellCalibrationOperationCache.Uncache();
            }
        }

        /// <summary>
        /// Returns the column-to-property map of the root part, building it on first call.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Built once; later calls return the same static dictionary.
            if(s_partToAttributeMap_ParameterFactors == null)
            {
                s_partToAttributeMap_ParameterFactors = new Dictionary<string, IDictionary<string, IList<string>>>();
                // Capacity 9 fits the nine column entries added below.
                Dictionary<string, IList<string>> partToAttributeMap_ParameterFactors = new Dictionary<string, IList<string>>(9);
                partToAttributeMap_ParameterFactors.Add(@"Date", new string[] { @"Date" });
                partToAttributeMap_ParameterFactors.Add(@"IsActive", new string[] { @"IsActive" });
                partToAttributeMap_ParameterFactors.Add(@"Comments", new string[] { @"Comments" });
                partToAttributeMap_ParameterFactors.Add(@"ID", new string[] { @"ID" });
                partToAttributeMap_ParameterFactors.Add(@"PlacementSeabedTemperatures", new string[] { @"PlacementSeabedTemperatures" });
                partToAttributeMap_ParameterFactors.Add(@"RiserLength", new string[] { @"RiserLength" });
                partToAttributeMap_ParameterFactors.Add(@"ShutInSeabedTemperatures", new string[] { @"ShutInSeabedTemperatures" });
                partToAttributeMap_ParameterFactors.Add(@"Status", new string[] { @"Status" });
                // The foreign key column maps to the WellCalibrationOperation property rather than
                // to a property of the same name.
                partToAttributeMap_ParameterFactors.Add(@"WellCalibrationOperation_ID", new string[] { @"WellCalibrationOperation" });
                // The root part is stored under string.Empty, and it is the only part entry.
                s_partToAttributeMap_ParameterFactors.Add(string.Empty, partToAttributeMap_ParameterFactors);

            }


            return s_partToAttributeMap_ParameterFactors;
        }

        /// <summary>
        /// This record has no named parts, so no part name is accepted.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }
        
        /// <summary>
        /// During cloning, applies each link's cloning rule to the copy given as implVersion and
        /// passes linked objects to the visitor.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            WellCalibrationTestDataSeabedImpl implVersionWellCalibrationTestData = (WellCalibrationTestDataSeabedImpl)implVersion;
            // A copy of another type casts to null, and then nothing is cloned.
            if (implVersionWellCalibrationTestData == null)
            {
                return null;
            }
            ChasingTechnique action;
            // The operation rule is read only when this record has an operation.
            if (this.WellCalibrationOperation != null)
            {
                action = implVersion.GetCloningRule(@"WellCalibrationOperation", cloningContext);
                // ChaseToNewFork clones the operation through the visitor and links the clone to
                // the copy.
                if (action == ChasingTechnique.ChaseToNewFork)
                {
                    WellCalibrationOperationSeabedImpl chasedWellCalibrationOperation = 
                        (WellCalibrationOperationSeabedImpl)this.WellCalibrationOperation;
                    implVersionWellCalibrationTestData.WellCalibrationOperation = 
                        (IImplWellCalibrationOperation)visitor.Execute(chasedWellCalibrationOperation, destinationDataSource);
                }
                // ResolveToNewFork links the copy once the visitor resolves the operation in the
                // destination, through the callback.
                if (action == ChasingTechnique.ResolveToNewFork)
                {
                    WellCalibrationOperationSeabedImpl chasedWellCalibrationOperation = 
                        (WellCalibrationOperationSeabedImpl)this.WellCalibrationOperation;
                    visitor.Resolve(chasedWellCalibrationOperation, destinationDataSource, delegate (IVersionableImpl obj)
                    {
                        implVersionWellCalibrationTestData.WellCalibrationOperation = (WellCalibrationOperationSeabedImpl)obj;
                    });
                }
                // ReferenceExisting leaves the copy with no operation link.
                if (action == ChasingTechnique.ReferenceExisting)
                {
                     implVersionWellCalibrationTestData.WellCalibrationOperation = null;
                }
            }
            // Test data points are chased only under ChaseToNewFork; other rules pass no points to
            // the visitor.
            if (this.TestDataPoints != null)
            {
                action = implVersion.GetCloningRule(@"TestDataPoints", cloningContext);
                if (action == ChasingTechnique.ChaseToNewFork)
                {
                    // Points go to the visitor in ascending Id order, so the order does not depend
                    // on the collection's order.
                    foreach (WellCalibrationScalarItemSeabedImpl item in this.TestDataPoints.OrderBy(x => x.Id))
                    {
                        IVersionableImpl chasedTestDataPoints = visitor.Execute(item, destinationDataSource);
                    }
                }
            }
            // Parameter factors follow the same rule and Id ordering as the test data points.
            if (this.ParameterFactors != null)
            {
                action = implVersion.GetCloningRule(@"ParameterFactors", cloningContext);
                if (action == ChasingTechnique.ChaseToNewFork)
                {
                    foreach (WellCalibrationParameterFactorSeabedImpl item in this.ParameterFactors.OrderBy(x => x.Id))
                    {
                        IVersionableImpl chasedParameterFactors = visitor.Execute(item, destinationDataSource);
                    }
                }
            }
            return implVersionWellCalibrationTestData;
        }

        /// <summary>
        /// Creates a new record in the destination source and copies this record's root columns
        /// plus the given version info into it.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            WellCalibrationTestDataSeabedImpl newVersion = null;
            // Creates the new record through the facade accessor with no initial values.
            IDomainObject _newImplObject =
                ((WellCalibrationTestDataAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(
                    destinationDataSource,
                    new object[] {},
                    true);
            // Converts the created facade back to this implementation type so its root part can be
            // written.
            newVersion = (WellCalibrationTestDataSeabedImpl)Accessor.Host.Admin.ToImpl<IImplWellCalibrationTestData>(_newImplObject);
            // With no root part here there is nothing to copy, and the new record is returned
            // without columns.
            if (GetRootPart(EntityCreateOption.ReadOnly) != null)
            {
                // Creates the new record's root part in full so the Set calls below have a target.
                IDictionaryObjectEx newRootPart = newVersion.GetRootPart(EntityCreateOption.CreateFullyIfDoesNotExist);
            
                // Stores the given version text, then copies column values one by one by name.
                newRootPart.Set(@"VersionInfo", versionInfo);
                newRootPart.Set(@"Comments", GetRootPart(EntityCreateOption.ReadOnly).Get(@"Comments"));
                newRootPart.Set(@"Date", GetRootPart(EntityCreateOption.ReadOnly).Get(@"Date"));
                newRootPart.Set(@"IsActive", GetRootPart(EntityCreateOption.ReadOnly).Get(@"IsActive"));
                newRootPart.Set(@"PlacementSeabedTemperatures", GetRootPart(EntityCreateOption.ReadOnly).Get(@"PlacementSeabedTemperatures"));
                newRootPart.Set(@"RiserLength", GetRootPart(EntityCreateOption.ReadOnly).Get(@"RiserLength"));
                newRootPart.Set(@"ShutInSeabedTemperatures", GetRootPart(EntityCreateOption.ReadOnly).Get(@"ShutInSeabedTemperatures"));
                newRootPart.Set(@"Status", GetRootPart(EntityCreateOption.ReadOnly).Get(@"Status"));
                newRootPart.Set(@"UseForCalibration", GetRootPart(EntityCreateOption.ReadOnly).Get(@"UseForCalibration"));
            }
            return newVersion;
        }
        
        /// <summary>
        /// Replaces the cached parameter factors with the given collection and subscribes them for
        /// deletion.
        /// </summary>
        public virtual void UpdateParameterFactorsCache(IEnumerable<IImplWellCalibrationParameterFactor> collection)
        {
            UpdateCollectionCache<IImplWellCalibrationParameterFactor>(m_ParameterFactorsListCache, collection, _ParameterFactors_Impl_ObjectDeleted);
        }
        
        
        /// <summary>
        /// Replaces the cached test data points with the given collection, subscribed the same way.
        /// </summary>
        public virtual void UpdateTestDataPointsCache(IEnumerable<IImplWellCalibrationScalarItem> collection)
        {
            UpdateCollectionCache<IImplWellCalibrationScalarItem>(m_TestDataPointsListCache, collection, _TestDataPoints_Impl_ObjectDeleted);
        }
        
        
        /// <summary>
        /// Clears the base cache state and then this record's three cached links, so every link is
        /// loaded again on next access.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            m_WellCalibrationOperationCache_Uncache(false);
            m_TestDataPointsListCache_Uncache(false);
            m_ParameterFactorsListCache_Uncache(false);
        }
    }
}
