/*
 * Holds an immutable path of objects, from a root element to a final one. Append never changes the
 * current path; it returns a new instance with the object added at the end. The constructor is
 * protected, so outside subclasses a path starts from Empty and grows only through Append.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Defines a fully qualified object path
    /// </summary>
    public class FullyQualifiedObject : IFullyQualifiedObject
    {
        private readonly List<object> _path;
        private readonly Lazy<Type[]> _types;
        public static IFullyQualifiedObject Empty { get; private set; } = new FullyQualifiedObject(new object[0]);

        protected FullyQualifiedObject(IEnumerable<object> path)
        {
            _path = path.ToList();
            // Types is worked out once, on first access, from each element's runtime type. A null
            // element would throw at that point.
            _types = new Lazy<Type[]>(() => _path.Select(x => x.GetType()).ToArray());
        }

        public IEnumerator<object> GetEnumerator()
        {
            return _path.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public Type[] Types => _types.Value;

        /// <summary>
        /// On an empty path, DefaultIfEmpty makes both Root and Final return null instead of
        /// throwing.
        /// </summary>
        public object Root => _path.DefaultIfEmpty().First();

        public object Final => _path.DefaultIfEmpty().Last();


        public IFullyQualifiedObject Append(object obj)
        {
            return new FullyQualifiedObject(_path.Concat(obj.RepeatOnce()));
        }
    }
}
