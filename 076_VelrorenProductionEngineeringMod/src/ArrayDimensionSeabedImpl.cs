/*
 * Maps one array dimension record onto a dictionary-backed root part: scalar properties read
 * through GetRootPart(EntityCreateOption.NoCreate) and write through Put* helpers. The
 * TabularDataItem reference is stored as an integer column holding the item's Id. It is loaded
 * lazily with a select query that is cached per model, and dropped from the cache on uncache or
 * when the item is deleted. Deletion asks the accessor and then CanDeleteSource before deleting.
 * Versioning creates a new object in a destination data source and copies chosen attributes or
 * references into it. Double, string and time values bypass the dictionary layer and are read with
 * ADO.NET commands into arrays. Those arrays are held in one weak reference that the three value
 * properties share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// DomainObjectImpl for ArrayDimensionImpl
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ArrayDimensionSeabedImpl : SeabedDOGObject, IImplArrayDimension, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplArrayDimension>
    {
        /// <summary>
        /// Holds the Id once it has been read or set. Later reads skip the root part until the
        /// setter replaces the value.
        /// </summary>
        private int? _id;
        /// <summary>
        /// The model instance that _tabularDataItemSelectQuery was built for.
        /// InternalGetTabularDataItemSelectQuery compares against it by reference to decide whether
        /// the cached query can be reused.
        /// </summary>
        private static IModel _tabularDataItemSelectQuery_model;
        /// <summary>
        /// Static and shared by every instance. It is built on the first call to
        /// GetPartToAttributePropertyPairsMap and returned unchanged afterwards.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> _defaultPartAttributeToProperty;
        /// <summary>
        /// Static select query for loading the referenced TabularDataItem by Id. It is valid only
        /// for the model stored in _tabularDataItemSelectQuery_model.
        /// </summary>
        private static ISelectQuery _tabularDataItemSelectQuery;
        /// <summary>
        /// Caches the resolved TabularDataItem. The getter fills it through
        /// InternalGetTabularDataItem, and UpdateTabularDataItemReference or the setter empty it.
        /// </summary>
        private CacheReference<IImplTabularDataItem> _tabularDataItem = new CacheReference<IImplTabularDataItem>();

        // The attribute names that each property is stored in: one column each.
        internal static readonly IList<string> ms_IdRow = new[] { ms_IdColumn };
        internal static readonly IList<string> ms_InsertUserRow = new[] { ms_InsertUserColumn };
        internal static readonly IList<string> ms_InsertDateRow = new[] { ms_InsertDateColumn };
        internal static readonly IList<string> ms_UpdateUserRow = new[] { ms_UpdateUserColumn };
        internal static readonly IList<string> ms_UpdateDateRow = new[] { ms_UpdateDateColumn };
        internal static readonly IList<string> ms_NameRow = new[] { ms_NameColumn };
        internal static readonly IList<string> ms_IndexRow = new[] { ms_IndexColumn };
        internal static readonly IList<string> ms_DictionaryKeyRow = new[] { ms_DictionaryKeyColumn };
        internal static readonly IList<string> ms_DescriptionRow = new[] { ms_DescriptionColumn };
        internal static readonly IList<string> ms_MeasurementRow = new[] { ms_MeasurementColumn };

        /// <summary>
        /// Wraps an existing root part. Everything is handed to the base class.
        /// </summary>
        internal ArrayDimensionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Builds the object from initial values given as an object array. These are passed
        /// unchanged to the base class.
        /// </summary>
        internal ArrayDimensionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

		/// <summary>
		/// The human friendly name
		/// </summary>
        public String Description
        {
            get
            {
                // Getters pass NoCreate so that reading never asks for a root part to be created.
                // Setters call the default GetRootPart overload.
                return GetString(GetRootPart(EntityCreateOption.NoCreate), DescriptionAttributeName);
            }
            set
            {
                // The 255 passed here is the maximum length handed to PutString. Most string
                // properties use 255; InsertUser and UpdateUser use 64.
                PutString(GetRootPart(), DescriptionAttributeName, value, false, 255);
            }
        }

		/// <summary>
		/// Name used to look up in the Dictionary library
		/// </summary>
        public String DictionaryKey
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.NoCreate), DictionaryKeyAttributeName);
            }
            set
            {
                PutString(GetRootPart(), DictionaryKeyAttributeName, value, false, 255);
            }
        }

		/// <summary>
		/// The primary unique identifier (auto-incremented)
		/// </summary>
		[UnitMeasurement("No_Unit")]
        [Cached]
        public Int32 Id
        {
            get
            {
                // The first read pulls the Id from the root part, and later reads return the
                // cached value. For example, after Id = 7 is set, reads return 7 without touching
                // the root part.
                if (_id == null)
                {
                    _id = GetInt(GetRootPart(EntityCreateOption.NoCreate), _IdAttributeName);
                }
                return _id.Value;
            }
            set
            {
                // Writes to the root part before updating the cache, so both hold the same value.
                // This is the only write in the class that passes true as the last PutInt
                // argument.
                PutInt(GetRootPart(), _IdAttributeName, value, true);
                _id = value;
            }
        }

        public Int32 Index
        {
            get
            {
                return GetInt(GetRootPart(EntityCreateOption.NoCreate), IndexAttributeName);
            }
            set
            {
                PutInt(GetRootPart(), IndexAttributeName, value, false);
            }
        }

		/// <summary>
		/// Date of insert
		/// </summary>
		[UnitMeasurement("NA")]
        public DateTime InsertDate
        {
            get
            {
                return GetDate(GetRootPart(EntityCreateOption.NoCreate), InsertDateAttributeName);
            }
            set
            {
                PutDate(GetRootPart(), InsertDateAttributeName, value, false);
            }
        }

		/// <summary>
		/// User id for insert
		/// </summary>
		[UnitMeasurement("NA")]
        public String InsertUser
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.NoCreate), InsertUserAttributeName);
            }
            set
            {
                // The user columns take at most 64 characters, unlike the 255 used for names and
                // descriptions.
                PutString(GetRootPart(), InsertUserAttributeName, value, false, 64);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                // Reports the interface this implementation stands for.
                return typeof(IImplArrayDimension);
            }
        }

		/// <summary>
		/// When this data is coherent, it should have metric units (where they are defined)
		/// </summary>
        public String Measurement
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.NoCreate), MeasurementAttributeName);
            }
            set
            {
                PutString(GetRootPart(), MeasurementAttributeName, value, false, 255);
            }
        }

        public String Name
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.NoCreate), NameAttributeName);
            }
            set
            {
                PutString(GetRootPart(), NameAttributeName, value, false, 255);
            }
        }

        public override IDataModelType RootModelType
        {
            get
            {
                // Builds a new model type from DefaultPartName on every call rather than keeping
                // one instance.
                return new StringDataModelType(DefaultPartName);
            }
        }

        [Cached]
        public IImplTabularDataItem TabularDataItem
        {
            get
            {
                // Returns the cached item if present. Otherwise CacheReference calls
                // InternalGetTabularDataItem to load it.
                return _tabularDataItem.Get(InternalGetTabularDataItem);
            }
            set
            {
                // Runs for a different instance, or whenever null is assigned, even if the current
                // value is already null. Assigning the same instance again does nothing.
                if (value == null || !ReferenceEquals(value, TabularDataItem))
                {
                    // Captures the old item before the cache is emptied, because a later read
                    // would reload it from the stored column.
                    var oldVal = TabularDataItem;
                    // Subscribes to the new item's deletion so that TabularDataItem_ObjectDeleted
                    // can drop this cached reference.
                    SubscribeToObjectDeleted(value, this, TabularDataItem_ObjectDeleted);
                    _tabularDataItem.Uncache();
                    // Stores the new item's Id only if the item reports IsGood and has a root
                    // part; otherwise the column is set to null. Any non-null value must be a
                    // TabularDataItemSeabedImpl, or the cast throws. Example: an item whose root
                    // part holds Id 42 writes 42 into the reference column.
                    if (value != null && value.IsGood && ((TabularDataItemSeabedImpl)value).GetRootPart(EntityCreateOption.NoCreate) != null)
                    {
                        PutColumn(GetRootPart(), _tabularDataItemAttributeName, ((TabularDataItemSeabedImpl)value).GetRootPart(EntityCreateOption.NoCreate).GetInt(_IdAttributeName));
                    }
                    else
                    {
                        PutColumn(GetRootPart(), _tabularDataItemAttributeName, null);
                    }
                    // Both the old and the new item drop their index array cache and raise
                    // "ArrayDimension", so each side's collection reflects the move. Old comes
                    // before new.
                    if ((TabularDataItemSeabedImpl)oldVal != null)
                    {
                        ((TabularDataItemSeabedImpl)oldVal).UncacheIndexArray(false);
                        ((TabularDataItemSeabedImpl)oldVal).RaiseCollectionChanged("ArrayDimension");
                    }
                    if ((TabularDataItemSeabedImpl)value != null)
                    {
                        ((TabularDataItemSeabedImpl)value).UncacheIndexArray(false);
                        ((TabularDataItemSeabedImpl)value).RaiseCollectionChanged("ArrayDimension");
                    }
                    // A second pass does the same for the value arrays under the
                    // "ArrayDimension_for_InverseMulti" name, again old item first.
                    if ((TabularDataItemSeabedImpl)oldVal != null)
                    {
                        ((TabularDataItemSeabedImpl)oldVal).UncacheValueArrays(false);
                        ((TabularDataItemSeabedImpl)oldVal).RaiseCollectionChanged("ArrayDimension_for_InverseMulti");
                    }
                    if ((TabularDataItemSeabedImpl)value != null)
                    {
                        ((TabularDataItemSeabedImpl)value).UncacheValueArrays(false);
                        ((TabularDataItemSeabedImpl)value).RaiseCollectionChanged("ArrayDimension_for_InverseMulti");
                    }
                    // The new value is cached only after the column and both items have been
                    // updated.
                    _tabularDataItem.Update(value);
                }
            }
        }

		/// <summary>
		/// Date of update
		/// </summary>
		[UnitMeasurement("NA")]
        public DateTime UpdateDate
        {
            get
            {
                return GetDate(GetRootPart(EntityCreateOption.NoCreate), UpdateDateAttributeName);
            }
            set
            {
                PutDate(GetRootPart(), UpdateDateAttributeName, value, false);
            }
        }

		/// <summary>
		/// User id for update
		/// </summary>
		[UnitMeasurement("NA")]
        public String UpdateUser
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.NoCreate), UpdateUserAttributeName);
            }
            set
            {
                PutString(GetRootPart(), UpdateUserAttributeName, value, false, 64);
            }
        }

        /// <summary>
        /// Returns the query that selects Custom1, FruitType and Id from TabularDataItem where Id
        /// equals parameter 0. The query is rebuilt only when a different model instance is passed.
        /// </summary>
        private static ISelectQuery InternalGetTabularDataItemSelectQuery(IModel mm, IStructuredQueryFactory qf)
        {
            if (_tabularDataItemSelectQuery != null && ReferenceEquals(mm, _tabularDataItemSelectQuery_model))
            {
                return _tabularDataItemSelectQuery;
            }
			// select (EntityAttributes).
            IEntityDefinition entityDefinition = mm.GetEntity("TabularDataItem");
            // The second argument is the alias used by every attribute operand in this query.
            ISimpleTableReference entityTableReference = qf.CreateSimpleTableReference(entityDefinition, "aeCRMfi6Gv1V2BF5KngO3w");
            IAttributeExpression selectList = qf.CreateAttributeExpression(false, false, new IOperand[] {qf.CreateAttributeOperand(entityDefinition.GetAttribute("Custom1"), entityTableReference), qf.CreateAttributeOperand(entityDefinition.GetAttribute("FruitType"), entityTableReference), qf.CreateAttributeOperand(entityDefinition.GetAttribute("Id"), entityTableReference)});
            // The filter compares Id with integer parameter 0. InternalGetTabularDataItem supplies
            // that parameter as a value operand.
            _tabularDataItemSelectQuery = qf.CreateSelectQuery(selectList, entityTableReference, qf.CreateBinaryPredicate(qf.CreateAttributeOperand(entityDefinition.GetAttribute("Id"), entityTableReference), PredicateOperator.EQUAL_TO, qf.CreateParameterOperand(0, QueryDataTypes.INTEGER, "_id_1", 0)), null);
            // Records the model only after the query is stored, so the reuse check at the top
            // matches the query that was built for it.
            _tabularDataItemSelectQuery_model = mm;
            return _tabularDataItemSelectQuery;
        }

        /// <summary>
        /// Static handler that takes the owning instance from e.TargetObject and passes the deleted
        /// object to its instance method.
        /// </summary>
        private static void TabularDataItem_ObjectDeleted(object o, ObjectDeletedDispatchedEventArgs e)
        {
            ((ArrayDimensionSeabedImpl)e.TargetObject).TabularDataItem_ObjectDeletedDispatched(e.DeletedObject, null);
        }

        /// <summary>
        /// The accessor's OnImplRemoving can veto first. Only then does CanDeleteSource check the
        /// source and use the collection of objects scheduled for deletion.
        /// </summary>
        internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> scheduledForDeleteImpls)
        {
            if (!((ArrayDimensionSeabedImplAccessor)GetImplAccessor<IImplArrayDimension>(DataSource)).OnImplRemoving(this))
            {
                return false;
            }
            return CanDeleteSource(scheduledForDeleteImpls);
        }

        /// <summary>
        /// A fresh collection is created for each delete. CanDelete must run and succeed first, and
        /// Delete then receives the same collection.
        /// </summary>
        internal virtual bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> scheduledForDeleteImpls = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(scheduledForDeleteImpls))
            {
                return false;
            }
            return Delete(scheduledForDeleteImpls);
        }

        bool IEquatable<IImplArrayDimension>.Equals(IImplArrayDimension other)
        {
            // Forwards the typed comparison to the class's Equals.
            return Equals(other);
        }

        /// <summary>
        /// Maps the root part, keyed by the empty string, to each of the 11 properties. Each
        /// property maps to a single attribute with the same name, and the capacity of 11 matches
        /// that count.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (_defaultPartAttributeToProperty == null)
            {
                _defaultPartAttributeToProperty = new Dictionary<string, IDictionary<string, IList<string>>>();
                Dictionary<string, IList<string>> d0 = new Dictionary<string, IList<string>>(11);
                d0.Add("Id", new string[] {"Id"});
                d0.Add("InsertUser", new string[] {"InsertUser"});
                d0.Add("InsertDate", new string[] {"InsertDate"});
                d0.Add("UpdateUser", new string[] {"UpdateUser"});
                d0.Add("UpdateDate", new string[] {"UpdateDate"});
                d0.Add("Name", new string[] {"Name"});
                d0.Add("Index", new string[] {"Index"});
                d0.Add("DictionaryKey", new string[] {"DictionaryKey"});
                d0.Add("Description", new string[] {"Description"});
                d0.Add("Measurement", new string[] {"Measurement"});
                d0.Add("TabularDataItem", new string[] {"TabularDataItem"});
                _defaultPartAttributeToProperty.Add(string.Empty, d0);
            }
            return _defaultPartAttributeToProperty;
        }

        /// <summary>
        /// Reads the stored TabularDataItem Id from the root part and queries the matching entity.
        /// It returns null when there is no root part or the column holds DBNull.
        /// </summary>
        private IImplTabularDataItem InternalGetTabularDataItem()
        {
            IImplTabularDataItem o = null;
            object id = DBNull.Value;
            var rp = GetRootPart(EntityCreateOption.NoCreate);
            if (rp != null)
            {
                id = rp.Get(_tabularDataItemAttributeName);
            }
            // DBNull is compared by reference because DBNull.Value is a single shared instance.
            // Example: a column value of 42 becomes the INTEGER value operand, and the query
            // returns the item with Id 42.
            if (!ReferenceEquals(id, DBNull.Value))
            {
                ISelectQuery qy = null;
                qy = InternalGetTabularDataItemSelectQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (o == null)
                {
                    o = QueryEntity<IImplTabularDataItem>((ISimpleTableReference)qy.TableReference, qy, new IValueOperand[] {StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(id, QueryDataTypes.INTEGER, "Id_1"))});
                }
            }
            // Subscribes to the loaded item's deletion so that a later delete empties this
            // reference.
            SubscribeToObjectDeleted(o, this, TabularDataItem_ObjectDeleted);
            return o;
        }

        protected override void OnUncache()
        {
            // Runs the base uncache first, then drops the cached TabularDataItem so the next read
            // reloads it.
            base.OnUncache();
            UpdateTabularDataItemReference(false);
        }

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Returns false for every name, so no part other than the root is accepted by name.
            return false;
        }

        private void TabularDataItem_ObjectDeletedDispatched(object sender, EventArgs e)
        {
            IDictionaryObjectEx o = (IDictionaryObjectEx)sender;
            // Tests the Deleted bit in the flags, so other state changes on the item leave the
            // cached reference alone.
            if ((o.State & DictionaryState.Deleted) == DictionaryState.Deleted)
            {
                UpdateTabularDataItemReference(true);
            }
        }

        /// <summary>
        /// Only empties the cache; the next TabularDataItem read reloads through
        /// InternalGetTabularDataItem.
        /// </summary>
        internal void UpdateTabularDataItemReference(bool updatePart)
        {
            _tabularDataItem.Uncache();
        }

        /// <summary>
        /// Applies the cloning rule for TabularDataItem to the target version. Copied stores the
        /// visitor's copy in the destination; Shared sets the resolved object later through a
        /// callback; Detached clears the reference.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            ArrayDimensionSeabedImpl implVersionArrayDimension = (ArrayDimensionSeabedImpl)implVersion;
            // A null target version returns null. A non-null target that is not an
            // ArrayDimensionSeabedImpl makes the cast above throw.
            if (implVersionArrayDimension == null)
            {
                return null;
            }
            // When this object has no TabularDataItem, the target's reference is left as it is.
            if (TabularDataItem != null)
            {
                ChasingTechnique cloningPattern = implVersion.GetCloningRule("TabularDataItem", cloningContext);
                if (cloningPattern == ChasingTechnique.Copied)
                {
                    TabularDataItemSeabedImpl cs0 = (TabularDataItemSeabedImpl)TabularDataItem;
                    implVersionArrayDimension.TabularDataItem = (IImplTabularDataItem)visitor.Execute(cs0, destinationDataSource);
                }
                if (cloningPattern == ChasingTechnique.Shared) // Shared
                {
                    TabularDataItemSeabedImpl cs1 = (TabularDataItemSeabedImpl)TabularDataItem;
                    // The assignment happens inside the callback, so the target's reference is set
                    // when the visitor resolves the object, not necessarily before this method
                    // returns.
                    visitor.Resolve(cs1, destinationDataSource, (obj) =>
                    {
                        implVersionArrayDimension.TabularDataItem = (TabularDataItemSeabedImpl)obj;
                    });
                }
                if (cloningPattern == ChasingTechnique.Detached) // Detached
                {
                    implVersionArrayDimension.TabularDataItem = null;
                }
            }
            return implVersionArrayDimension;
        }

        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            ArrayDimensionSeabedImpl differential = null;
            // Creates a new object in the destination data source through the facade accessor,
            // then takes its implementation.
            IDomainObject created = ((ArrayDimensionAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            differential = (ArrayDimensionSeabedImpl)Accessor.Host.Admin.ToImpl<IImplArrayDimension>(created);

            var rp = GetRootPart(EntityCreateOption.NoCreate);
            // With no root part on this object, the new object is returned without any copied
            // values.
            if (rp != null)
            {
                IDictionaryObjectEx differentialRoot = differential.GetRootPart();
                // The versionInfo argument is stored, and then selected attributes are copied raw
                // from this root part. Id, UpdateUser, UpdateDate and the TabularDataItem column
                // are not among them.
                differentialRoot.Set("VersionInfo", versionInfo);
                differentialRoot.Set("Description", GetRootPart(EntityCreateOption.NoCreate).Get("Description"));
                differentialRoot.Set("DictionaryKey", GetRootPart(EntityCreateOption.NoCreate).Get("DictionaryKey"));
                differentialRoot.Set("Index", GetRootPart(EntityCreateOption.NoCreate).Get("Index"));
                differentialRoot.Set("Measurement", GetRootPart(EntityCreateOption.NoCreate).Get("Measurement"));
                differentialRoot.Set("Name", GetRootPart(EntityCreateOption.NoCreate).Get("Name"));
                differentialRoot.Set("LastVersion_BranchUri", GetRootPart(EntityCreateOption.NoCreate).Get("LastVersion_BranchUri"));
                differentialRoot.Set("LastVersion", GetRootPart(EntityCreateOption.NoCreate).Get("LastVersion"));
                differentialRoot.Set("InsertDate", GetRootPart(EntityCreateOption.NoCreate).Get("InsertDate"));
                differentialRoot.Set("InsertUser", GetRootPart(EntityCreateOption.NoCreate).Get("InsertUser"));
                differentialRoot.Set("FirstVersion_BranchUri", GetRootPart(EntityCreateOption.NoCreate).Get("FirstVersion_BranchUri"));
            }
            return differential;
        }

        /// <summary>
        /// the actual values assigned to this array dimension
        /// </summary>
        public double[] DoubleValues
        {
            get
            {
                // weakCachedValue is shared with StringValues and TimeValues. If it holds another
                // array type, the "as" cast yields null and a query runs. For example, reading
                // StringValues after DoubleValues replaces the cache, so the next DoubleValues
                // read queries again.
                var arrayValues = weakCachedValue?.Target as double[];
                if (arrayValues != null)
                {
                    return arrayValues;
                }
                //use ADO.NET to access the underlying array values
                using (var cmd = ((OdtDataSource) DataSource).DataAccessor.Connection.ProviderFactory.CreateCommand())
                {
                    // Reads one value per row for this dimension's own Id. The rows come back in
                    // whatever order the database returns them.
                    cmd.CommandText = "SELECT FruitQuantity FROM ArrayValue WHERE ArrayDimensionId = @arrayDimensionId";
                    DbParameter dp = cmd.CreateParameter();
                    dp.ParameterName = "@arrayDimensionId";
                    dp.DbType = DbType.Int32;
                    dp.Value = Id;

                    cmd.Parameters.Add(dp);

                    var conn = ((OdtDataSource) DataSource).DataAccessor.Connection;
                    // The object returned by GetConnection is disposed once the reader has been
                    // consumed.
                    using (conn.GetConnection(cmd))
                    {
                        using (var reader = cmd.ExecuteReader())
                        {
                            var listValues = new List<double>(256);
                            while (reader.Read())
                            {
                                listValues.Add(reader.GetDouble(0));
                            }
                            // Zero rows give an empty array, which is cached like any other
                            // result.
                            arrayValues = listValues.ToArray();
                            // The cache is weak, so once no caller holds the array it can be
                            // collected and the next read queries again. Callers receive the
                            // cached instance itself.
                            weakCachedValue = new WeakReference(arrayValues);
                        }
                    }
                }
                return arrayValues;
            }
        }

        /// <summary>
        /// the actual values assigned to this array dimension
        /// </summary>
        public string[] StringValues
        {
            get
            {
                //take a look if we have not fetched the value for this impl yet
                var arrayValues = weakCachedValue?.Target as string[];
                if (arrayValues != null)
                {
                    return arrayValues;
                }
                //use ADO.NET to access the underlying array values
                using (var cmd = ((OdtDataSource) DataSource).DataAccessor.Connection.ProviderFactory.CreateCommand())
                {
                    // Unlike DoubleValues, this filters by Custom1 against the TabularDataItem's
                    // Id, not this dimension's Id. A null TabularDataItem throws when its Id is
                    // read.
                    cmd.CommandText = "SELECT FruitType FROM ArrayValue WHERE Custom1 = @custom1";
                    DbParameter dp = cmd.CreateParameter();
                    dp.ParameterName = "@custom1";
                    dp.DbType = DbType.Int32;
                    dp.Value = TabularDataItem.Id;

                    cmd.Parameters.Add(dp);

                    var conn = ((OdtDataSource) DataSource).DataAccessor.Connection;
                    using (conn.GetConnection(cmd))
                    {
                        using (var reader = cmd.ExecuteReader())
                        {
                            // When there are no rows, an empty array is stored so the result is
                            // still cached.
                            if (reader.HasRows)
                            {
                                var listValues = new List<string>(1024);
                                while (reader.Read())
                                {
                                    listValues.Add(reader.GetString(0));
                                }
                                arrayValues = listValues.ToArray();
                            }
                            else
                            {
                                arrayValues = new String[0];
                            }
                            weakCachedValue = new WeakReference(arrayValues);
                        }
                    }
                }
                return arrayValues;
            }
        }
        /// <summary>
        /// Returns the value from the cache weakCachedValue. if cache is empty, rebuilds the cache
        /// </summary>
        public DateTime[] TimeValues
        {
            get
            {
                var arrayValues = weakCachedValue?.Target as DateTime[];
                if (arrayValues != null)
                {
                    return arrayValues;
                }
                using (var cmd = ((OdtDataSource) DataSource).DataAccessor.Connection.ProviderFactory.CreateCommand())
                {
                    // Same filter as StringValues on Custom1 with the TabularDataItem's Id,
                    // reading the DatTime column instead.
                    cmd.CommandText = "SELECT DatTime FROM ArrayValue WHERE Custom1 = @custom1";
                    DbParameter dp = cmd.CreateParameter();
                    dp.ParameterName = "@custom1";
                    dp.DbType = DbType.Int32;
                    dp.Value = TabularDataItem.Id;

                    cmd.Parameters.Add(dp);

                    var conn = ((OdtDataSource) DataSource).DataAccessor.Connection;
                    using (conn.GetConnection(cmd))
                    {
                        using (var reader = cmd.ExecuteReader())
                        {
                            // When there are no rows, an empty array is cached instead of a null.
                            if (reader.HasRows)
                            {
                                var listValues = new List<DateTime>(1024);
                                while (reader.Read())
                                {
                                    listValues.Add(reader.GetDateTime(0));
                                }
                                arrayValues = listValues.ToArray();
                            }
                            else
                            {
                                arrayValues = new DateTime[0];
                            }
                            weakCachedValue = new WeakReference(arrayValues);
                        }
                    }
                }
                return arrayValues;
            }
        }


        /// <summary>
        /// Single weak slot shared by DoubleValues, StringValues and TimeValues. Only the last
        /// array read is kept, and only while something else still references it.
        /// </summary>
        private WeakReference weakCachedValue;

        /// <summary>
        /// Boolean Values for our Element in the Array Dimension
        /// </summary>        
        private bool[] cachedValue = null;

        /// <summary>
        /// Returns cachedValue directly with no query. The private setter is the only way the field
        /// changes, and its initial value is null.
        /// </summary>
        public bool[] BooleanValues
        {
            get { return cachedValue; }
            private set { cachedValue = value; }
        }
    }
}
