using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Radix.Impl;

namespace Velroren.Production.Common.ActiveServices.TrickleDown
{
    /// <summary>An implementation of <see cref="ITrickleDownRegistry" />.</summary>
    public class TrickleDownRegistry : ITrickleDownRegistry
    {
        private ImmutableDictionary<TrickleDownRegistryKey, object> dictionary;
        private ITrickleDownLookup parent;

        /// <summary>Initializes this instance.</summary>
        /// <param name="parent">The <see cref="ITrickleDownLookup">parent to ourselves</see>.</param>
        public TrickleDownRegistry([NotNull] ITrickleDownLookup parent)
        {
            Preconditions.ArgumentNotNull(parent, nameof(parent));

            dictionary = ImmutableDictionary.Create<TrickleDownRegistryKey, object>();
            this.parent = parent;
        }

        /// <summary>Returns all values of given type.</summary>
        /// <param name="type">Type of the requested values.</param>
        /// <returns>An enumeration of values of given <paramref name="type">type</paramref>.</returns>
        [Pure]
        public IEnumerable<object> GetAllInstances(Type type)
        {
            Preconditions.ArgumentNotNull(type, nameof(type));
            // Local values are listed first, then the parent's, so a type registered on both
            // levels appears more than once. The result is lazy and reads the dictionary snapshot
            // that was current at call time.
            return dictionary.Where(kvp => kvp.Key.Type == type).Select(kvp => kvp.Value).Concat(parent.GetAllInstances(type));
        }

        /// <summary>Returns all registrations.</summary>
        /// <returns>An enumeration of types of registrations, with their keys and instances.</returns>
        [Pure]
        public IEnumerable<KeyValuePair<string?, object>> GetAllInstances()
        {
            // Keys can repeat across levels, because parent entries are not filtered out when a
            // local one shadows them.
            return dictionary.Select(kvp => new KeyValuePair<string?, object>(kvp.Key.Key, kvp.Value)).Concat(parent.GetAllInstances());
        }

        /// <summary>Registers a value of a given type with a given key, or as default (key-less) instance.</summary>
        /// <param name="value">Value to be registered.</param>
        /// <param name="type">Type under which to register the value.</param>
        /// <param name="key">Key under which the value is to be registered, or <see langword="null"/> to refer to the default (unnamed) instance.</param>
        public void RegisterInstance(object value, Type type, string? key = null)
        {
            Preconditions.ArgumentNotNull(value, nameof(value));
            Preconditions.ArgumentNotNull(type, nameof(type));
            // This is checked at registration so that the typed GetInstance cast can rely on it.
            // For example, a string registered under typeof(object) passes, but registering it
            // under typeof(int) is rejected.
            Preconditions.ArgumentPredicate(type.IsInstanceOfType(value), nameof(value));

            var entry = new TrickleDownRegistryKey(type, key);
            // The swap is atomic, so concurrent registrations don't lose each other. A second
            // registration for the same type and key replaces the earlier value instead of
            // throwing.
            ImmutableInterlocked.AddOrUpdate(ref dictionary, entry, value, (k, v) => value);
        }

        /// <summary>Tries to locate a value assigned to a given type and key.</summary>
        /// <param name="value">Variable to receive the value of the given type and key found if the method succeeds.</param>
        /// <param name="type">Type of the requested value.</param>
        /// <param name="key">Key under which the value is stored, or <see langword="null"/> to refer to the default (unnamed) instance.</param>
        /// <returns>Returns <see langword="true" /> if the value had been found, or <see langword="false" /> otherwise.</returns>
        [Pure]
        public bool TryGetInstance(out object? value, Type type, string? key = null)
        {
            Preconditions.ArgumentNotNull(type, nameof(type));

            // A local entry hides the parent's entry for the same type and key. Parents are
            // searched only on a local miss.
            var result = dictionary.TryGetValue(new TrickleDownRegistryKey(type, key), out value);

            if (!result)
            {
                result = parent.TryGetInstance(out value, type, key);
            }

            return result;
        }

        /// <summary>
        /// The parent is swapped without synchronization, so a lookup running at the same time may
        /// see either the old parent or the new one. Local entries are kept.
        /// </summary>
        internal void Reparent([NotNull] ITrickleDownLookup newParent)
        {
            Preconditions.ArgumentNotNull(newParent, nameof(newParent));

            parent = newParent;
        }
    }

    /// <summary>A set of useful extensions for <see cref="ITrickleDownRegistry"/>.</summary>
    public static class TrickleDownRegistryExtensions
    {
        /// <summary>Registers an instance with the specified key, or as default (key-less) instance.</summary>
        /// <typeparam name="TValue">The type to register the <paramref name="value">value</paramref> under.</typeparam>
        /// <param name="registry">The trickle-down registry to register with.</param>
        /// <param name="value">The instance to register.</param>
        /// <param name="key">The key under which the instance to be registered, or <see langword="null"/> to refer to the default (unnamed) instance.</param>
        /// <remarks>Depending on the <paramref name="registry">specific TrickleDownContainer implementation</paramref>, registering with the same key and different instances multiple times might result in updating the value with the last registration, or an exception being thrown.</remarks>
        public static void RegisterInstance<TValue>([NotNull] this ITrickleDownRegistry registry, [NotNull] TValue value, [CanBeNull] string? key = null)
        {
            Preconditions.ArgumentNotNull(registry, nameof(registry));
            // Value-type values are allowed through. They are boxed when passed on, and registered
            // under TValue itself, not under the value's runtime type.
            Preconditions.ArgumentNotNullWhenReferenceType(value, nameof(value));

            registry.RegisterInstance(value, typeof(TValue), key);
        }
    }
}
