using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix.Impl;

namespace Velroren.Production.Common.Radix
{
    /// <summary>
    /// Contains factory methods and accessor methods for working with objects
    /// and structs that implement <see cref="IStrictOption{TValue}"/>.
    /// </summary>
    /// <threadsafety static="true" instance="true" />
    public static class StrictOption
    {
        /// <summary>
        /// Produces an empty (single-value) result, or absence option.
        /// </summary>
        [NotNull]
        public static IStrictOption<TValue> None<TValue>()
        {
            // None never allocates: one shared, stateless instance per TValue is returned.
            return NoneOption<TValue>.NoneSingleton;
        }

        /// <summary>
        /// Produces a some (single-value) result which contains the specified value.
        /// </summary>
        [NotNull]
        public static IStrictOption<TValue> Some<TValue>([NotNull] TValue value)
        {
            // Null is rejected only for reference types; value types, including their defaults,
            // are always accepted.
            Preconditions.ArgumentNotNullWhenReferenceType(value, nameof(value));

            // A new instance is allocated on each call, because each instance carries its own
            // check-first flag.
            return new SomeOption<TValue>(value);
        }

        /// <summary>
        /// Produces Some if the specified value is not null, otherwise None.
        /// </summary>
        [NotNull]
        public static IStrictOption<TValue> Apply<TValue>
        (
            [CanBeNull] TValue value
        ) where TValue : class
        {
            // Reference types only, so this null test matches the check made in Some.
            return value == null ? None<TValue>() : Some(value);
        }


        #region Helper type -- NoneOption<TValue>

        /// <inheritdoc />
        /// <summary>
        /// Gives a concrete implementation to the <see cref="IStrictOption{TValue}" />
        /// type, nested to keep the implementation details hidden from the consumer.
        /// </summary>
        /// <threadsafety static="true" instance="true" />
        private class NoneOption<TValue> : IStrictOption<TValue>
        {
            /// <summary>
            /// This instance is shared across all callers and threads, which works because it has
            /// no mutable state, unlike SomeOption.
            /// </summary>
            [NotNull]
            public static readonly NoneOption<TValue> NoneSingleton = new NoneOption<TValue>();

            /// <inheritdoc />
            public bool IsSome => false;

            /// <inheritdoc />
            public bool IsNone => true;

            /// <inheritdoc />
            public TValue Value => throw new System.InvalidOperationException(
                Resources.StrictOption_Accessing_the_value_of_a_None_option);


            /// <inheritdoc />
            public IEnumerator<TValue> GetEnumerator() { yield break; }

            /// <inheritdoc />
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { yield break; }
        }

        #endregion


        #region Helper type -- SomeOption<TValue>

        /// <inheritdoc />
        /// <summary>
        /// Gives a concrete implementation to the <see cref="IStrictOption{TValue}" />
        /// type, nested to keep the implementation details hidden from the consumer.
        /// </summary>
        /// <threadsafety static="true" instance="true" />
        private class SomeOption<TValue> : IStrictOption<TValue>
        {
            private readonly TValue someValue;
            /// <summary>
            /// This flag is per instance and is never reset, so once a state property has been
            /// read, Value is always allowed.
            /// </summary>
            private bool haveVerifiedIsSome;

            /// <inheritdoc />
            /// <summary>
            /// Creates a new Some value instance containing the specified value.
            /// </summary>
            internal SomeOption([NotNull] TValue value)
            {
                someValue = value;
            }

            /// <inheritdoc />
            public bool IsSome
            {
                get
                {
                    // Reading either IsSome or IsNone unlocks Value; the returned answer does not
                    // affect the flag.
                    haveVerifiedIsSome = true;

                    return true;
                }
            }

            /// <inheritdoc />
            public bool IsNone
            {
                get
                {
                    haveVerifiedIsSome = true;

                    return false;
                }
            }

            /// <inheritdoc />
            public TValue Value
            {
                get
                {
                    // Value throws unless IsSome or IsNone has been read first on this same
                    // instance.
                    if (!haveVerifiedIsSome)
                    {
                        throw new System.InvalidOperationException(
                            Resources.StrictOption_Option_value_accessed_without_checking_IsSome_property);
                    }

                    return someValue;
                }
            }

            /// <inheritdoc />
            public IEnumerator<TValue> GetEnumerator()
            {
                // Enumeration yields the value without the check-first rule.
                yield return someValue;
            }

            /// <inheritdoc />
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                yield return someValue;
            }
        }

        #endregion
    }
}
