namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using Data;

    /// <summary>
    /// The list of domain objects that accessors and queries hand out; it tells its observers when
    /// objects are added or removed.
    /// </summary>
    public class DomainObjectCollection<T> : ObservableCollection<T>, IDomainObjectCollection<T>
        where T : INuIdentifiable
    {
        public DomainObjectCollection()
        {
        }

        public DomainObjectCollection(IEnumerable<T> items)
            : base(items)
        {
        }

        /// <summary>Whether the collection is believed to hold every matching object.</summary>
        public CollectionCacheState CacheState { get; set; }

        public bool TrueForAll(global::System.Predicate<T> match)
        {
            foreach (T item in this)
            {
                if (!match(item))
                {
                    return false;
                }
            }

            return true;
        }

        public void ForEach(global::System.Action<T> action)
        {
            foreach (T item in this)
            {
                action(item);
            }
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }
    }

    /// <summary>Makes <see cref="DomainObjectCollection{T}"/> instances.</summary>
    public static class DomainObjectCollectionFactory<T>
        where T : INuIdentifiable
    {
        public static DomainObjectCollection<T> NewCollection()
        {
            return new DomainObjectCollection<T>();
        }

        public static DomainObjectCollection<T> NewCollection(IEnumerable<T> items)
        {
            return new DomainObjectCollection<T>(items);
        }
    }
}
