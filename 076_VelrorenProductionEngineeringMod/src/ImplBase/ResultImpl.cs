/*
 * Read-only implementation objects for task results and their data items: a result holding
 * involved entities and data items, plus scalar, tabular and dictionary-keyed item kinds. Property
 * setters go through ThrowCannotModifyResults, so after construction the only changes are items
 * appended or inserted through ResultImpl and value arrays inserted through TabularDataItemImpl.
 * Both ResultImpl and TabularDataItemImpl count positions seen at construction, null ones
 * included, against items actually present, and report a cache as complete only when the two
 * counts match. New items are also queued, and a consumer drains that queue through
 * DequeuePendingCreate. ResultImpl locks on its item list so that additions, insertions and the
 * completeness check do not interleave.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain.ImplBase
{
    public class ResultImpl : AbstractImpl, IImplResult, IResultDeletable
    {
        private readonly IImplTaskExecution _taskExecution;
        private readonly string             _name;
        private readonly bool               _hasSpotReport;
        private readonly string             _resultType;
        private readonly string             _resultTag;
        private readonly string             _description;
        private readonly List<IImplInvolvedEntity>         _involvedEntities;
        /// <summary>
        /// Backing lists for the two public collections; _resultItems is also the lock object for
        /// every method that changes the item state or reads the counts.
        /// </summary>
        private readonly List<IImplDataItem>                _resultItems;
        private IDomainObjectCollection<IImplInvolvedEntity> _involvedEntityCollection;
        private DomainObjectCollection<IImplDataItem>                      _resultItemCollection;
        /// <summary>
        /// Items waiting to be created, filled by the constructor only when isNew is true and by
        /// every AddResultItem call.
        /// </summary>
        private ConcurrentQueue<IImplDataItem>                      _itemsAdded = new ConcurrentQueue<IImplDataItem>();
        /// <summary>
        /// _itemsTotalCount counts item positions including empty ones, _itemsCachedCount only the
        /// items present; with items a, null, b the counts are 3 and 2, so IsCacheComplete stays
        /// false until a later insert brings the cached count to 3.
        /// </summary>
        private int                        _itemsTotalCount;
        private int                        _itemsCachedCount;

        public ResultImpl(
            IImplAccessor accessor,
            INuDataSource dataSource,
            string uniqueId,
            IImplTaskExecution task,
            string name,
            string      resultType,
            string      resultTag,
            string      description,
            IEnumerable<IImplInvolvedEntity> involvedEntities,
            IEnumerable<IImplDataItem>                items,
            bool        isNew,
            bool        hasSpotReport)
            : base(accessor, dataSource, uniqueId)
        {
            _taskExecution    = task;
            _name             = name;
            _hasSpotReport    = hasSpotReport;
            _resultType         = resultType;
            _resultTag        = resultTag;
            _description      = description;

            // ToList takes a snapshot, so the source sequence is enumerated only once and the list
            // can be cleared by Delete.
            _involvedEntities          = involvedEntities.ToList();
            _involvedEntityCollection  = DomainObjectCollectionFactory<IImplInvolvedEntity>.NewCollection(_involvedEntities);

            // Each entity must be an InvolvedEntityImpl, since the as-cast result is dereferenced
            // directly to set this result as its parent.
            foreach (var entity in _involvedEntities)
                (entity as InvolvedEntityImpl).SetParent(this);

            _resultItems               = new List<IImplDataItem>();
            _itemsCachedCount          = 0;
            
            
            // The index advances for null entries too, so every item keeps its original position
            // as its parent index and the final index equals the total position count.
            int index = 0;
            foreach (var item in items)
            {
                if (item != null)
                {
                    _resultItems.Add(item);
                    (item as DataItemImpl).SetParent(this, index);
                    _itemsCachedCount++;

                    //add to queue to see if we are creating the results
                    if(isNew)
                        _itemsAdded.Enqueue(item);
                }

                index++;
            }
            
            _itemsTotalCount = index;
            // The collection is built from the list only after it is filled, so it holds the
            // non-null items in their original order.
            _resultItemCollection      = DomainObjectCollectionFactory<IImplDataItem>.NewCollection(_resultItems);
        }

        public void AddResultItem(IImplDataItem dataItem)
        {
            lock (_resultItems)
            {
                // The item goes into both the list and the collection; the list feeds
                // IsCacheComplete and the collection is what callers see.
                _resultItems.Add(dataItem);
                _resultItemCollection.Add(dataItem);
                (dataItem as DataItemImpl).SetParent(this, _itemsTotalCount++);
                _itemsCachedCount++;
                _itemsAdded.Enqueue(dataItem);
            }
        }

        public void InsertResultItem(int insertPosition, IImplDataItem dataItem)
        {
            lock (_resultItems)
            {
                // An item already in the collection is ignored, so inserting the same item twice
                // does not change the counts.
                if (!_resultItemCollection.Contains(dataItem))
                {
                    _resultItems.Add(dataItem);
                    // The item is appended to the list but placed at insertPosition in the visible
                    // collection; its parent index is -1 because it has no position from
                    // construction.
                    _resultItemCollection.Insert(insertPosition, dataItem);
                    (dataItem as DataItemImpl).SetParent(this, -1);
                    // Only the cached count rises, so an insert fills a gap counted at
                    // construction; with counts 3 and 2, one insert makes the cache complete.
                    _itemsCachedCount++;
                }
            }
        }
        /// <summary>
        /// Returns false once the queue is empty; each queued item is handed out once.
        /// </summary>
        public bool DequeuePendingCreate(out IImplDataItem dataItem)
        {
            return _itemsAdded.TryDequeue(out dataItem);
        }

        public bool IsCacheComplete
        {
            get
            {
                lock (_resultItems)
                {
                    // Besides the item counts, every tabular item must also have all its value
                    // arrays present.
                    return _itemsCachedCount == _itemsTotalCount && _resultItems.OfType<TabularDataItemImpl>().All(item => item.IsCacheComplete);
                }
            }
        }

        public bool IsCreatePending
        {
            get
            {
                // Reads the queue without the lock; a concurrent add or dequeue can change the
                // answer right after it is read.
                return _itemsAdded.Count > 0;
            }
        }

        public bool FindResultItem(DurableId key, out IImplDataItem value)
        {
            // Static object.Equals copes with a null key or a null item id; the first item whose
            // durable id matches is returned.
            value = _resultItemCollection.FirstOrDefault(item => Equals(item.DurableId, key));
            return value != null;
        }

        #region IImplResult Members
        
        public override Type InterfaceType
        {
            get { return typeof(IImplResult); }
        }

        public Stream BulkData
        {
            get { throw new NotImplementedException(); }
        }

        public string Comments
        {
            // Comments returns the tag given to the constructor.
            get { return _resultTag; }
            set { ThrowCannotModifyResults(); }
        }

        public string ContentType
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public string Description
        {
            get { return _description; }
            set { ThrowCannotModifyResults(); }
        }

        public DateTime StartTime
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public DateTime EndTime
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public int Id
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public DateTime InsertDate
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public string InsertUser
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public IDomainObjectCollection<IImplInvolvedEntity> InvolvedEntities
        {
            get { return _involvedEntityCollection; }
        }

        public bool IsHidden
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public string Name
        {
            get { return _name; }
            set { ThrowCannotModifyResults(); }
        }

        public bool HasSpotReport
        {
            get
            {
                return _hasSpotReport;
            }
            set
            {
                ThrowCannotModifyResults();
            }
        }

        public IDomainObjectCollection<IImplDataItem> ResultItems
        {
            get { return _resultItemCollection; }
        }

        public string ResultType
        {
            get
            {
                return _resultType;
            }
            set
            {
                ThrowCannotModifyResults();
            }
        }

        public IImplTaskExecution TaskExecution
        {
            get { return _taskExecution; }
            set { ThrowCannotModifyResults(); }
        }

        public DateTime UpdateDate
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public string UpdateUser
        {
            get { throw new NotImplementedException(); }
            set { ThrowCannotModifyResults(); }
        }

        public Stream XmlData
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #region IEquatable<IImplResult> Members

        public bool Equals(IImplResult other)
        {
            // Two results are equal only when they share the same data source instance and their
            // unique ids match as ordinal strings; other must also be an IDomainObjectImpl for the
            // casts to succeed.
            return
                other != null &&
                ReferenceEquals(((IDomainObjectImpl)other).DataSource, DataSource) &&
                String.CompareOrdinal(((IDomainObjectImpl)other).UniqueId.ToString(), UniqueId.ToString()) == 0;
        }

        public void Delete()
        {
            // Clears both lists and drops the collections and the pending queue; afterwards
            // InvolvedEntities and ResultItems return null.
            _resultItems.Clear();
            _involvedEntities.Clear();
            _involvedEntityCollection = null;
            _resultItemCollection     = null;          
            _itemsAdded               = null;
        }
        #endregion
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain.ImplBase
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;

    /// <summary>
    /// Holds one scalar value in one of four typed fields, chosen by the public constructor that
    /// ran; the other three keep their default values.
    /// </summary>
    public class ScalarDataItemImpl : UnstructureDataItemImpl, IImplScalarDataItem
    {
        private string          _measurement;
        private TypeCode        _itemValueType;
        private double          _doubleValue;
        private int             _integerValue;
        private bool            _booleanValue;
        private string          _stringValue;

        #region Public Functions

        /// <summary>
        /// Each public constructor chains to the private one for the shared fields and then sets
        /// one value and its type code.
        /// </summary>
        public ScalarDataItemImpl(IImplAccessor accessor, INuDataSource dataSource, string uniqueId, string name,
                string itemType, string description, string dictionaryKey, string measurement, int value)
                : this(accessor, dataSource, uniqueId, name, itemType, description, dictionaryKey, measurement)
        {
            _integerValue   = value;
            _itemValueType  = TypeCode.Int32;
        }

        public ScalarDataItemImpl(IImplAccessor accessor, INuDataSource dataSource, string uniqueId, string name,
                string itemType, string description, string dictionaryKey, string measurement, double value)
                : this(accessor, dataSource, uniqueId, name, itemType, description, dictionaryKey, measurement)
        {
            _doubleValue    = value;
            _itemValueType  = TypeCode.Double;
        }

        public ScalarDataItemImpl(IImplAccessor accessor, INuDataSource dataSource, string uniqueId, string name,
                string itemType, string description, string dictionaryKey, string measurement, string value)
                : this(accessor, dataSource, uniqueId, name, itemType, description, dictionaryKey, measurement)
        {
            _stringValue    = value;
            _itemValueType  = TypeCode.String;
        }

        public ScalarDataItemImpl(IImplAccessor accessor, INuDataSource dataSource, string uniqueId, string name,
          string itemType, string description, string dictionaryKey, string measurement, bool value)
            : this(accessor, dataSource, uniqueId, name, itemType, description, dictionaryKey, measurement)
        {
            _booleanValue = value;
            _itemValueType = TypeCode.Boolean;
        }

        #endregion

        #region Private Functions

        private ScalarDataItemImpl(IImplAccessor accessor, INuDataSource dataSource, string uniqueId, string name,
          string itemType, string description, string dictionaryKey, string measurement)
            : base(accessor, dataSource, uniqueId, name, itemType, description, dictionaryKey)
        {
            _measurement    = measurement;
        }

        #endregion

        #region IImplScalarDataItem Members

        public override Type InterfaceType
        {
            get { return typeof(IImplScalarDataItem); }
        }

        public double DoubleValue
        {
            get { return _doubleValue; }
            set { ThrowCannotModifyResults(); }
        }

        public int IntegerValue
        {
            get { return _integerValue; }
            set { ThrowCannotModifyResults(); }
        }

        public bool BooleanValue
        {
            get { return _booleanValue; }
            set { ThrowCannotModifyResults(); }
        }

        public string StringValue
        {
            get { return _stringValue; }
            set { ThrowCannotModifyResults(); }
        }

        public string ItemValueMeasurement
        {
            get { return _measurement; }
            set { ThrowCannotModifyResults(); }
        }

        public TypeCode ItemValueType
        {
            // Tells callers which of the four value getters holds the real value: Int32, Double,
            // String or Boolean.
            get { return _itemValueType; }
            set { ThrowCannotModifyResults(); }
        }
        #endregion

        #region IEquatable<IImplScalarDataItem> Members

        public bool Equals(IImplScalarDataItem other)
        {
            // Equality is the data item equality of the base type, reached through the
            // IImplDataItem cast.
            return base.Equals((IImplDataItem)other);
        }
        #endregion
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain.ImplBase
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    /// <summary>
    /// A table of value arrays with an index array, tracking loaded against expected value arrays
    /// the same way ResultImpl tracks its items.
    /// </summary>
    public class TabularDataItemImpl : DataItemImpl, IImplTabularDataItem
    {
        private int                             _valueCount;
        private int                             _valueTotal;
        private List<IImplArrayDimension>       _valueArrayList;
        private IImplArrayDimension             _indexArray;
        private readonly DomainObjectCollection<IImplArrayDimension> _arrayDimensionValueCollection;

        #region Public Functions

        public TabularDataItemImpl(IImplAccessor accessor, INuDataSource dataSource,
                string uniqueId, string name, string itemType, 
                string description, IImplArrayDimension indexArray, 
                IEnumerable<IImplArrayDimension> valueArrays)
                : base(accessor, dataSource, uniqueId, name, itemType, description)
        {
            _indexArray = indexArray;

            int index   = 0;
            foreach (var valueArray in valueArrays)
            {
                // Null arrays still take a position and count toward the total but get no parent
                // and no cached count.
                if (valueArray != null)
                {
                    (valueArray as ArrayDimensionImpl).SetParent(this, index);
                    _valueCount++;
                }
                index++;
            }
            _valueTotal = index;

            // creates a dictionary collection for accessing values array items by name
            _valueArrayList                 =   valueArrays.OfType<IImplArrayDimension>().ToList();
            _arrayDimensionValueCollection  =   DomainObjectCollectionFactory<IImplArrayDimension>.NewCollection(_valueArrayList);
        }

        #endregion

        #region IImplTabularDataItem Members

        public IImplArrayDimension IndexArray
        {
            get { return _indexArray; }
            set { ThrowCannotModifyResults(); }
        }

        public IDomainObjectCollection<IImplArrayDimension> ValueArrays
        {
            get { return _arrayDimensionValueCollection; }
        }

        public override Type InterfaceType
        {
            get { return typeof(IImplTabularDataItem); }
        }

        public bool IsCacheComplete
        {
            get
            {
                // With value arrays x, null, y the counts are 2 and 3, so the item is incomplete
                // until one more array is inserted.
                return _valueCount == _valueTotal;
            }
        }

        public void InsertValueArrayItem(int insertPosition, IImplArrayDimension item)
        {
            // An array already in the collection is ignored; a new one is appended to the list,
            // placed at insertPosition in the collection and given parent index -1.
            if (_arrayDimensionValueCollection.Contains(item) == false)
            {
                _valueArrayList.Add(item);
                _arrayDimensionValueCollection.Insert(insertPosition, item);
                (item as ArrayDimensionImpl).SetParent(this, -1);
                _valueCount++;
            }
        }
        #endregion

        #region IEquatable Members

        public virtual bool Equals(IImplTabularDataItem other)
        {
            // Same equality rule as ResultImpl: the same data source instance and ordinal-equal
            // unique id strings.
            return
                other != null &&
                ReferenceEquals(((IDomainObjectImpl)other).DataSource, DataSource) &&
                String.CompareOrdinal(((IDomainObjectImpl)other).UniqueId.ToString(), UniqueId.ToString()) == 0;
        }
        #endregion
    }
}

namespace Velroren.Production.Engineering.Model.StandardDomain.ImplBase
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

    public partial class UnstructureDataItemImpl : DataItemImpl, IImplUnstructureDataItem
    {
        private readonly string _key;

        public UnstructureDataItemImpl(IImplAccessor accessor, INuDataSource dataSource, string uniqueId,
          string name, string itemType, string description, string dictionaryKey)
            : base(accessor, dataSource, uniqueId, name, itemType, description)
        {
            // The dictionary key is stored as given and exposed read-only through DictionaryKey.
            _key = dictionaryKey;
        }

        #region IImplUnstructureDataItem Members
        
        public string DictionaryKey
        {
            get { return _key; }
            set { ThrowCannotModifyResults(); }
        }
        #endregion

        #region IEquatable<IImplUnstructureDataItem> Members

        public bool Equals(IImplUnstructureDataItem other)
        {
            if (other == null) return false;

            // Unlike the other Equals methods here, this one compares the data item Id rather than
            // the unique id string, still requiring the same data source instance.
            return ReferenceEquals(((IDomainObjectImpl)other).DataSource, DataSource) && ((IImplDataItem)other).Id == Id;
        }
        #endregion
    }
}
