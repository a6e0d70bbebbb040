using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix.Impl;

namespace Velroren.Production.Common.Radix
{
    /// <summary>
    /// Contains factory methods and accessor methods for working with objects
    /// and structs that implement <see cref="IFallibleOption{TValue}"/>.
    /// </summary>
    /// <threadsafety static="true" instance="true" />
    public static class FallibleOption
    {
        /// <summary>
        /// Produces a failed result including the specified exception.
        /// </summary>
        [NotNull]
        public static IFallibleOption<TValue> Failed<TValue>
        (
            [NotNull] System.Exception exception
        )
        {
            // Capture happens in the FailedOption constructor, so the original stack trace is
            // preserved for a later rethrow.
            Preconditions.ArgumentNotNull(exception, nameof(exception));

            return new FailedOption<TValue>(exception);
        }

        /// <summary>
        /// A convenience factory method to allow a composed result
        /// wrapping a subject failed result to be created succinctly.
        /// </summary>
        [NotNull]
        public static IFallibleOption<TValue> FromFailed<TValue>
        (
            [NotNull] ICanFail original
        )
        {
            Preconditions.ArgumentNotNull(original, nameof(original));
            // Passing a non-failed original raises ArgumentException, so this method never turns a
            // success into a failure.
            Preconditions.ArgumentPredicate(original.IsFailed, nameof(original));

            // An original that already has the target type is returned as is. Otherwise the
            // captured dispatch info is reused, so no second capture is made.
            return original as IFallibleOption<TValue> ?? new FailedOption<TValue>(original);
        }

        /// <summary>
        /// Produces a successful result including the specified value.
        /// </summary>
        [NotNull]
        public static IFallibleOption<TValue> Some<TValue>([NotNull] TValue value)
        {
            // Value types are never rejected here. For reference types, a value equal to default
            // means null, and that throws.
            if (!typeof(TValue).IsValueType)
            {
                if (EqualityComparer<TValue>.Default.Equals(value, default(TValue)))
                {
                    throw new ArgumentNullException(nameof(value));
                }
            }

            return new SomeOption<TValue>(value);
        }


        #region Helper type -- FailedOption<TValue>

        /// <inheritdoc cref="IFallibleOption{TValue}" />
        /// <summary>
        /// Gives a concrete implementation to the <see cref="IFallibleOption{TValue}" />
        /// type, nested to keep the implementation details hidden from the consumer.
        /// </summary>
        /// <threadsafety static="true" instance="false" />
        private class FailedOption<TValue> : IFallibleOption<TValue>, IObjectSource<ExceptionDispatchInfo>
        {
            /// <summary>
            /// The dispatch info, rather than the bare exception, is kept so ThrowIfFailed can
            /// rethrow with the original stack trace.
            /// </summary>
            [NotNull]
            private readonly ExceptionDispatchInfo dispatchInfo;
            /// <summary>
            /// This flag is set by reading any state property, and Exception throws until one has
            /// been read. Concurrent use is not covered.
            /// </summary>
            private bool haveVerifiedIsFailed;

            /// <summary>
            /// Creates a new <see cref="FailedOption{TValue}"/> wrapping the specified
            /// exception.
            /// </summary>
            public FailedOption([NotNull] System.Exception exception)
            {
                dispatchInfo = ExceptionDispatchInfo.Capture(exception);
            }

            /// <summary>
            /// Creates a new <see cref="FailedOption{TValue}"/> wrapping the failure
            /// information of the specified original instance if it is a failed
            /// result, also reusing any sourced exception dispatch information if
            /// available.
            /// </summary>
            public FailedOption([NotNull] ICanFail original)
            {
                // The dispatch info is reused when the source exposes it. Otherwise a new capture
                // starts from the original's exception.
                dispatchInfo = (original as IObjectSource<ExceptionDispatchInfo>)?.GetSourcedObject()
                        ?? ExceptionDispatchInfo.Capture(original.Exception);
            }

            /// <inheritdoc />
            public bool IsSome
            {
                get
                {
                    // Reading the state before the payload is enforced by this flag, which each of
                    // the three state properties sets.
                    haveVerifiedIsFailed = true;

                    return false;
                }
            }

            /// <inheritdoc />
            public bool IsNone
            {
                get
                {
                    haveVerifiedIsFailed = true;

                    return true;
                }
            }

            /// <inheritdoc />
            public bool IsFailed
            {
                get
                {
                    haveVerifiedIsFailed = true;

                    return true;
                }
            }

            /// <inheritdoc />
            public System.Exception Exception
            {
                get
                {
                    // This guard makes callers branch on the state before they use the exception.
                    if (!haveVerifiedIsFailed)
                    {
                        throw new System.InvalidOperationException(
                            Resources.FallibleOption_Option_exception_accessed_without_first_successfully_checking_the_IsSome_IsNone_or_IsFailed_properties);
                    }

                    return dispatchInfo.SourceException;
                }
            }

            /// <inheritdoc />
            public TValue Value => throw new System.InvalidOperationException(
                Resources.FallibleOption_Value_Accessing_the_value_of_a_failed_option);

            /// <inheritdoc />
            public IEnumerator<TValue> GetEnumerator() { yield break; }

            /// <inheritdoc />
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { yield break; }

            /// <inheritdoc />
            public ExceptionDispatchInfo GetSourcedObject()
            {
                return dispatchInfo;
            }
        }

        #endregion


        #region Helper type -- SomeOption<TValue>

        /// <inheritdoc />
        /// <summary>
        /// Gives a concrete implementation to the <see cref="IFallibleOption{TValue}" />
        /// type, nested to keep the implementation details hidden from the consumer.
        /// </summary>
        /// <threadsafety static="true" instance="true" />
        private class SomeOption<TValue> : IFallibleOption<TValue>
        {
            /// <summary>
            /// The value is stored without a null check here. FallibleOption.Some performs that
            /// check before construction.
            /// </summary>
            private readonly TValue someValue;
            private bool haveVerifiedIsSome;

            /// <inheritdoc />
            /// <summary>
            /// Creates a new Some value instance containing the specified value.
            /// </summary>
            internal SomeOption(TValue value)
            {
                someValue = value;
            }

            /// <inheritdoc />
            public bool IsSome
            {
                get
                {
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
            public bool IsFailed
            {
                get
                {
                    haveVerifiedIsSome = true;

                    return false;
                }
            }

            /// <inheritdoc />
            public System.Exception Exception
            {
                get
                {
                    throw new System.InvalidOperationException(
                        Resources.FallibleOption_Accessing_the_exception_of_a_Some_fallible_option);
                }
            }

            /// <inheritdoc />
            public TValue Value
            {
                get
                {
                    // The same check-first rule as the failed case, but guarding Value instead of
                    // Exception.
                    if (!haveVerifiedIsSome)
                    {
                        throw new System.InvalidOperationException(
                            Resources.FallibleOption_Value_Option_value_accessed_without_first_successfully_checking_the_IsSome_IsNone_or_IsFailed_properties);
                    }

                    return someValue;
                }
            }

            /// <inheritdoc />
            public IEnumerator<TValue> GetEnumerator()
            {
                // Enumeration does not require a prior state check, so foreach is an alternative
                // way to unwrap.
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
