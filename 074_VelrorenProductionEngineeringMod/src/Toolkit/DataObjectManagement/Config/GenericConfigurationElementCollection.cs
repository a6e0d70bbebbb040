namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config
{
    using global::System.Collections.Generic;
    using global::System.Configuration;

    /// <summary>
    /// A configuration element collection of one element type, read by key.
    /// </summary>
    public abstract class GenericConfigurationElementCollection<T> : ConfigurationElementCollection, IEnumerable<T>
        where T : ConfigurationElement, new()
    {
        /// <summary>The element with this key, or null.</summary>
        public T this[string key]
        {
            get { return (T)BaseGet(key); }
        }

        public T this[int index]
        {
            get { return (T)BaseGet(index); }
        }

        public void Add(T element)
        {
            BaseAdd(element);
        }

        public bool ContainsKey(string key)
        {
            return BaseGet(key) != null;
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        public new IEnumerator<T> GetEnumerator()
        {
            foreach (T element in (global::System.Collections.IEnumerable)this)
            {
                yield return element;
            }
        }
    }

    /// <summary>The "DomainModels" configuration section.</summary>
    public sealed class DomainModelSection : ConfigurationSection
    {
    }
}
