using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// Class that holds domain object
    /// </summary>
    /// <typeparam name="T">Domain object type</typeparam>
    public class DomainObjectGetter<T> : IDomainObjectGetter<T> where T : class
    {
        /// <summary>
        /// Stored once in the constructor and never replaced, so Get returns the same reference
        /// every time. A null passed in comes back as null.
        /// </summary>
        private readonly T domainObject;

        /// <summary>
        /// Initializes a new instance of the <see cref="DomainObjectGetter&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="domainObject">The domain object.</param>
        public DomainObjectGetter(T domainObject)
        {
            this.domainObject = domainObject;
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <returns>T domain object</returns>
        public T Get()
        {
            return domainObject;
        }
    }
}
