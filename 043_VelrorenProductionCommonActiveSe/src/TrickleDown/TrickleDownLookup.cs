using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Radix.Impl;

namespace Velroren.Production.Common.ActiveServices.TrickleDown
{
    /// <summary>Static class for creating a <see cref="Empty">Empty</see> and <see cref="Single">Single</see>-valued <see cref="ITrickleDownLookup"/> instances.</summary>
    public static class TrickleDownLookup
    {
        /// <summary>A reusable instance that simply serves as the default value.</summary>
        [PublicAPI]
        public static readonly ITrickleDownLookup Empty = new EmptyTrickleDownLookup();

        /// <summary>Creates an object that holds a single value of the given type.</summary>
        /// <param name="value">Value to be registered exclusively for the provided <paramref name="type">type</paramref>.</param>
        /// <param name="type">Type under which to register the <paramref name="value">given value</paramref>.</param>
        /// <param name="key">Key of the <paramref name="type">given type</paramref> under which the <paramref name="value">value</paramref> is to be registered, or <see langword="null" /> to refer to the default (unnamed) entry.</param>
        /// <returns>An <see cref="ITrickleDownLookup">ITrickleDownLookup</see> that contains only the given registration.</returns>
        [NotNull]
        [PublicAPI]
        public static ITrickleDownLookup Single([NotNull] object value, [NotNull] Type type, [CanBeNull] string? key = null)
        {
            // The arguments are checked in the SingleTrickleDownLookup constructor, so a null
            // value or type throws ArgumentNull-style errors from there.
            return new SingleTrickleDownLookup(value, type, key);
        }

        #region Private support classes

        private class EmptyTrickleDownLookup : ITrickleDownLookup
        {
            /// <summary>Gets all instances of given type.</summary>
            /// <param name="type">Type of the requested value(s).</param>
            /// <returns>Collection of all values of given type.</returns>
            public IEnumerable<object> GetAllInstances(Type type)
            {
                Preconditions.ArgumentNotNull(type, nameof(type));
                // The empty lookup sits at the root of a parent chain, so walking up the chain
                // ends here with no values.
                return Enumerable.Empty<object>();
            }

            /// <summary>Gets all registrations.</summary>
            public IEnumerable<KeyValuePair<string?, object>> GetAllInstances()
            {
                return Enumerable.Empty<KeyValuePair<string?, object>>();
            }

            /// <summary>Tries to locate a value assigned to the specified <paramref name="type">type</paramref> and specified <paramref name="key">key</paramref>.</summary>
            /// <param name="value">Variable to receive the value of the given type and key found if the method succeeds.</param>
            /// <param name="type">Type of the requested value.</param>
            /// <param name="key">Key under which the value is stored, or <see langword="null" /> to refer to the default (unnamed) entry.</param>
            /// <returns><see langword="false"/> always.</returns>
            public bool TryGetInstance(out object? value, [NotNull] Type type, [CanBeNull] string? key = null)
            {
                Preconditions.ArgumentNotNull(type, nameof(type));

                value = null;
                return false;
            }
        }

        private class SingleTrickleDownLookup : ITrickleDownLookup
        {
            private readonly string? key;
            private readonly Type type;
            private readonly object value;

            public SingleTrickleDownLookup([NotNull] object value, [NotNull] Type type, [CanBeNull] string? key)
            {
                Preconditions.ArgumentNotNull(value, nameof(value));
                Preconditions.ArgumentNotNull(type, nameof(type));

                this.value = value;
                this.type = type;
                this.key = key;
            }

            /// <inheritdoc />
            public IEnumerable<object> GetAllInstances(Type type)
            {
                Preconditions.ArgumentNotNull(type, nameof(type));

                // The type must match exactly; a value registered under a base type is not
                // returned for a derived type, and the reverse is not true either. The key is
                // ignored here, unlike in TryGetInstance.
                return type == this.type ? Enumerable.Repeat(value, 1) : Enumerable.Empty<object>();
            }

            /// <inheritdoc />
            public IEnumerable<KeyValuePair<string?, object>> GetAllInstances()
            {
                // The type is not part of the pair, so callers cannot tell which type this entry
                // was registered under.
                yield return new KeyValuePair<string?, object>(key, value);
            }

            /// <inheritdoc />
            public bool TryGetInstance(out object? value, Type type, string? key = null)
            {
                Preconditions.ArgumentNotNull(type, nameof(type));

                // A null key matches only a registration made with a null key, which is the
                // default entry. String comparison is ordinal and case-sensitive.
                if ((type == this.type) && (key == this.key))
                {
                    value = this.value;
                    return true;
                }

                value = null;
                return false;
            }
        }

        #endregion
    }
}
