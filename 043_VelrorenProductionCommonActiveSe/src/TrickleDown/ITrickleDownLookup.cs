using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Velroren.Production.Common.ActiveServices.TrickleDown
{
    /// <summary>
    ///     Read-only lookup for instances in a  system of <see cref="IActiveObject" />s.
    /// </summary>
    public interface ITrickleDownLookup
    {
        /// <summary>
        ///     Tries to gets an instance of the specified type and key.
        /// </summary>
        /// <param name="value">
        ///     The instance. Will be null if no <paramref name="value" /> was found.
        /// </param>
        /// <param name="type">The type.</param>
        /// <param name="key">
        ///     The key. If no key is specified, the first
        ///     <see cref="ITrickleDownRegistry.RegisterInstance" /> will be used.
        /// </param>
        /// <returns>Whether a <paramref name="value" /> of <paramref name="type" /> and <paramref name="key" /> was found.</returns>
        [Pure]
        bool TryGetInstance(out object value, [NotNull] Type type, [CanBeNull] string key = null);

        /// <summary>
        ///     Gets all instances of the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Enumerable of all found <paramref name="type" />.</returns>
        [Pure]
        [NotNull]
        IEnumerable<object> GetAllInstances([NotNull] Type type);

        /// <summary>
        ///     Gets all instances.
        /// </summary>
        /// <returns>Enumerable of all instances.</returns>
        [Pure]
        [NotNull]
        IEnumerable<KeyValuePair<string, object>> GetAllInstances();
    }
}
