using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.Contracts;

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
    public abstract class OfmList : IEnumerable<OfmType>, INotifyCollectionChanged
    {
        /// <summary>
        /// Lets callers learn the element type without knowing the generic argument.
        /// </summary>
        public abstract Type ElementType { get; }

        public abstract event NotifyCollectionChangedEventHandler CollectionChanged;

        public abstract int Count { get; }

        /// <summary>
        /// Members take object so callers without the generic type can use the list; the typed
        /// subclass rejects values of other types.
        /// </summary>
        public abstract void Add(object value);

        public abstract bool Contains(object value);

        public abstract void Clear();

        public abstract void Insert(int index, object value);

        public abstract void Remove(object obj);

        public abstract object this[int index] { get; set; }

        public abstract IEnumerator<OfmType> GetEnumerator();

        public abstract int IndexOf(object obj);

        /// <summary>
        /// The internal constructor means only this library can derive lists, so every list is an
        /// OfmList of some type.
        /// </summary>
        internal OfmList()
        {
        }

        // Explicit interface implementations
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator forwards to the typed one, so both enumerate the same
            // items.
            Contract.Ensures(Contract.Result<IEnumerator>() != null);
            return this.GetEnumerator();
        }

    }
}
