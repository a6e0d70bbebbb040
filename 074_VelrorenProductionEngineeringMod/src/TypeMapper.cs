/*
 * Maps class or interface types to sets of handlers and finds the handlers for a type. It also
 * collects the handlers registered for that type's interfaces and base classes. Handlers are
 * registered through Add, which reads the source type from the handler itself, or through
 * AddMapping. Lookups go through GetHandlersForType, and enumerating the mapper yields every
 * registered handler once. Every read and write of the mappings dictionary happens under one lock,
 * and each registration clears the cache dictionary.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;

    public class TypeMapper<THandler> : IEnumerable<THandler>
        where THandler : class
    {
        // Synchronization object.
        private readonly object lockObject = new object();

        private readonly Dictionary<Type, HashSet<THandler>> mappings = new Dictionary<Type, HashSet<THandler>>();

        private readonly Dictionary<Type, IEnumerable<THandler>> cache = new Dictionary<Type, IEnumerable<THandler>>();

        /// <summary>
        /// Returns the type itself, then every interface it implements, then each base class up to
        /// the root. Example: for string this gives string, then its interfaces, then object. For
        /// an interface type BaseType is null, so only the interface and the interfaces it inherits
        /// come back.
        /// </summary>
        public static IEnumerable<Type> GetAllAssignableTypes(Type t)
        {
            if (t == null)
            {
                throw new ArgumentNullException("t");
            }

            if (!t.IsClass && !t.IsInterface)
            {
                throw new ArgumentException("Type must be a class or interface", "t");
            }

            // Get all the interfaces and base types to the type given.
            var result = new List<Type> { t };
            result.AddRange(t.GetInterfaces());

            // Get all Ancestors
            while (true)
            {
                t = t.BaseType;
                if (t == null)
                {
                    break;
                }

                result.Add(t);
            }

            return result;
        }

        /// <summary>
        /// The handler reports the type it serves through IObjectSource&lt;Type&gt;, and a null
        /// answer is rejected instead of being stored.
        /// </summary>
        public void Add<T>(T handler)
            where T : class, THandler, IObjectSource<Type>
        {
            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }

            IObjectSource<Type> o = handler;
            var sourceType = o.GetSourcedObject();
            if (sourceType == null)
            {
                throw new ArgumentException("Handler source type is null", "sourceType");
            }

            this.AddMapping(sourceType, handler);
        }

        public void AddMapping(Type sourceType, THandler handler)
        {
            if (sourceType == null)
            {
                throw new ArgumentNullException("sourceType");
            }

            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }

            if (!sourceType.IsClass && !sourceType.IsInterface)
            {
                throw new ArgumentException("Source type must be a class or interface", "sourceType");
            }

            lock (this.lockObject)
            {
                // Handlers are kept in a HashSet, so registering the same handler twice for one
                // type stores it only once.
                if (this.mappings.ContainsKey(sourceType))
                {
                    this.mappings[sourceType].Add(handler);
                }
                else
                {
                    this.mappings.Add(sourceType, new HashSet<THandler> { handler });
                }

                // Any change to the mappings clears the cache while the lock is still held.
                this.cache.Clear();
            }
        }

        public IEnumerable<THandler> GetHandlersForType(Type t)
        {
            if (t == null)
            {
                throw new ArgumentNullException("t");
            }

            if (!t.IsClass && !t.IsInterface)
            {
                throw new ArgumentException("Type must be a class or interface", "t");
            }

            // The union removes duplicates when a handler is mapped to several types in the
            // hierarchy. Example: a handler registered for both a class and its interface appears
            // once. The result is a new set, so callers can enumerate it outside the lock, and its
            // order is not defined.
            var result = new HashSet<THandler>();
            lock (this.lockObject)
            {
                foreach (var t2 in GetAllAssignableTypes(t))
                {
                    HashSet<THandler> map;
                    if (this.mappings.TryGetValue(t2, out map))
                    {
                        result.UnionWith(map);
                    }
                }
            }

            return result;
        }

        #region IEnumerable<THandler> Members

        IEnumerator<THandler> IEnumerable<THandler>.GetEnumerator()
        {
            // Builds a snapshot under the lock. Enumeration then holds no lock and does not see
            // registrations made after this point.
            var totalWorkItems = new HashSet<THandler>();
            lock (this.lockObject)
            {
                foreach (var workItems in this.mappings)
                {
                    totalWorkItems.UnionWith(workItems.Value);
                }
            }

            return totalWorkItems.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<THandler>)this).GetEnumerator();
        }

        #endregion
    }
}
