using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.Contracts;
using System.Linq;

namespace Velroren.Production.Ofm.Api.PlugIn
{
    /// <summary>
    /// This class implements a homogenous list container type with specialized
    /// change notifications.
    /// Any list of type T will be container of type T.
    /// Types T that are value types only one item of that type T will be maintained in any list of type T.
    /// Types T that are reference types may have more than one value in the list. In those cases the inserted
    /// objects must be reference-able using object.ReferenceEquals().
    /// 
    /// Attempting to use the list outside of an analysis, and without proper initialization, will throw an
    /// exception.
    /// </summary>
    public class OfmList<T> : OfmList where T : OfmType
    {
        /// <summary>
        /// All storage lives in this list; every change below goes through it and then raises
        /// CollectionChanged.
        /// </summary>
        private readonly List<T> _backingList = new List<T>();

        public OfmList()
            : base()
        {
        }

        /// <summary>
        /// Raised after each change, so handlers see the list already updated.
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged;

        // Properties
        public override Type ElementType
        {
            get { return typeof(T); }
        }

        public override int Count
        {
            get { return _backingList.Count; }
        }

        /// <summary>
        /// The index is passed to the backing list, so an out of range index throws before anything
        /// changes.
        /// </summary>
        public override object this[int index]
        {
            get
            {
                return _backingList[index];
            }
            set
            {
                // Null and values of the wrong type are rejected before the slot is touched.
                if (!this.ValidValueType(value))
                {
                    throw new ArgumentException("The value is not the prescribed type");
                }

                // The old item is kept so the Replace event can report both old and new values at
                // this index.
                T oldItem = _backingList[index];
                _backingList[index] = (T)value;
                if (this.CollectionChanged != null)
                {
                    this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, oldItem, index));
                }
            }
        }

        // Methods
        public override IEnumerator<OfmType> GetEnumerator()
        {
            // The List enumerator is boxed and cast to the OfmType enumerator, which works because
            // T derives from OfmType.
            var retVal = (IEnumerator<OfmType>)_backingList.GetEnumerator();
            Contract.Ensures(retVal != null);
            return retVal;
        }

        /// <summary>
        /// Duplicates are not checked here, so the same object may be added more than once.
        /// </summary>
        public override void Add(object value)
        {
            if (!this.ValidValueType(value))
            {
                throw new ArgumentException("The value is not the prescribed type");
            }

            _backingList.Add((T)value);
            if (this.CollectionChanged != null)
            {
                this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, value));
            }
        }

        public override bool Contains(object value)
        {
            if (!this.ValidValueType(value))
            {
                throw new ArgumentException("The value is not the prescribed type");
            }

            return _backingList.Contains((T)value);
        }

        public override void Clear()
        {
            _backingList.Clear();
            if (this.CollectionChanged != null)
            {
                // Clear raises Reset rather than Remove, so handlers get no list of removed items.
                this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public override void Insert(int index, object value)
        {
            if (!this.ValidValueType(value))
            {
                throw new ArgumentException("The value is not the prescribed type");
            }

            // The Add event raised here carries the index, so handlers can tell where the item
            // went.
            _backingList.Insert(index, (T)value);
            if (this.CollectionChanged != null)
            {
                this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, value, index));
            }
        }

        public override void Remove(object value)
        {
            if (!this.ValidValueType(value))
            {
                throw new ArgumentException("The value is not the prescribed type");
            }

            // The index is taken before removal so the event can say where the item was.
            int index = _backingList.IndexOf((T)value);
            // Only the first match is removed; if the value is absent the index is -1 and no
            // event is raised.
            _backingList.Remove((T)value);
            if (index >= 0 && this.CollectionChanged != null)
            {
                this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, value, index));
            }
        }

        /// <summary>
        /// Returns false for null, so null is never stored and Add, Insert, Contains, Remove and
        /// the indexer throw on it.
        /// </summary>
        private bool ValidValueType(object value)
        {
            if (value == null)
            {
                return false;
            }

            return value is T;
        }

        /// <summary>
        /// Unlike the other members, a wrong type or null is not rejected; it becomes null and
        /// gives -1.
        /// </summary>
        public override int IndexOf(object obj)
        {
            return _backingList.IndexOf(obj as T);
        }
    }
}
