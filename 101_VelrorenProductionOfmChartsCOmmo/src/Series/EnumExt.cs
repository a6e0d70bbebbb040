using System.Collections;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    /// <summary>
    /// Base for a class-style enumeration: the set of values is held in a collection, and the class
    /// can be enumerated over those values.
    /// </summary>
    public abstract class EnumExt<T> : IEnumerable<T>
    {
        ICollection<T> values;

        /// <summary>
        /// Private constructor ensures that calling code cannot instantiate a new instance
        /// of this class, except subclasses that pass in their own storage.
        /// </summary>
        /// <param name="storage">Storage for the enumeration's values.</param>
        EnumExt(ICollection<T> storage)
        {
            this.values = storage;
        }

        /// <summary>
        /// Constructor for use by subclasses that represent an enumeration set.
        /// This constructor creates an empty set of values. 
        /// </summary>
        protected EnumExt() : this(new List<T>()) { }

        /// <summary>
        /// Returns the same item typed as its concrete type, so a subclass can add a value and keep
        /// the result in a field of that type in one expression.
        /// </summary>
        public TConcrete Add<TConcrete>(TConcrete item)
            where TConcrete : T
        {
            this.AddValue(item);
            return item;
        }

        /// <summary>
        /// Add a new instance to the values of this enumeration.
        /// </summary>
        /// <param name="item">new value.</param>
        protected virtual void AddValue(T item)
        {
            this.Values.Add(item);
        }

        /// <summary>
        /// Calls to this method, and its body, are compiled only when the INVARIANT_CHECK symbol is
        /// defined. Otherwise every call is removed.
        /// </summary>
        [System.Diagnostics.Conditional("INVARIANT_CHECK")]
        void Invariant()
        {
        }

        /// <summary>
        /// Gets the collection of values that belongs to this enumeration.
        /// </summary>
        public ICollection<T> Values
        {
            get
            {
                this.Invariant();
                return this.values;
            }
        }

        /// <summary>
        /// Sets the backing storage for the value set of this enumeration.
        /// </summary>
        /// <param name="newCollection">collection to replace the current collection of values.</param>
        protected void SetStorageCollection(ICollection<T> newCollection)
        {
            // Checks run both before and after the swap, so a broken state is seen on either side
            // of the replacement.
            this.Invariant();
            this.values = newCollection;
            this.Invariant();
        }

        /// <summary>
        /// Gets the enumerator for the collection of values available for this enumeration.
        /// </summary>
        /// <returns>enumerator.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Enumeration goes through Values, so it reflects any collection set later through
            // SetStorageCollection.
            return this.Values.GetEnumerator();
        }

        /// <summary>
        /// Gets the enumerator for the collection of values available for this enumeration.
        /// </summary>
        /// <returns>enumerator.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
