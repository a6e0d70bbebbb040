using System;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix.Impl;

namespace Velroren.Production.Common.Radix
{
    /// <summary>
    /// Provides assertion methods for practicing defensive programming.
    /// </summary>
    /// <threadsafety static="true" instance="false" />
    public static class Preconditions
    {
        /// <summary>
        /// Asserts that the specified argument is not null. If not, raises
        /// <see cref="ArgumentNullException"/> to signal a programmer or
        /// other error.
        /// </summary>
        /// <param name="argument">
        /// The argument instance to be checked to see if it is null.
        /// </param>
        /// <param name="name">
        /// The name of the argument as a string.
        /// </param>
        /// <typeparam name="T">
        /// The type of the argument to be checked for null.
        /// </typeparam>
        /// <exception cref="ArgumentNullException">
        /// Raised if the argument instance to be checked is null.
        /// </exception>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [AssertionMethod]
        // ReSharper disable once UnusedParameter.Global
        public static void ArgumentNotNull<T>([AssertionCondition(AssertionConditionType.IS_NOT_NULL)] [NoEnumeration] T argument, [NotNull] string name) where T : class
        {
            // The class constraint rules out value types, so this comparison is always a reference
            // null check.
            if (argument == null) { throw new ArgumentNullException(name); }
        }

        /// <summary>
        /// Asserts that the specified argument is not null if the argument
        /// type is a reference type.
        /// </summary>
        /// <param name="argument">
        /// The argument instance to be checked to see if it is null.
        /// </param>
        /// <param name="name">
        /// The name of the argument as a string.
        /// </param>
        /// <typeparam name="T">
        /// The type of the argument to be checked for null.
        /// </typeparam>
        /// <exception cref="ArgumentNullException">
        /// Raised if the argument instance is a reference type and the
        /// argument instance to be checked is null.
        /// </exception>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [AssertionMethod]
        // ReSharper disable once UnusedParameter.Global
        public static void ArgumentNotNullWhenReferenceType<T>([AssertionCondition(AssertionConditionType.IS_NOT_NULL)] [NoEnumeration] T argument, [NotNull] string name)
        {
            // For a value type argument the null check is skipped, so this never throws for
            // structs, including default values.
            if (!typeof(T).IsValueType && argument == null) { throw new ArgumentNullException(name); }
        }

        /// <summary>
        /// Asserts that the specified argument boolean predicate is true. If not,
        /// raises <see cref="ArgumentException"/> to signal a programmer or
        /// other error.
        /// </summary>
        /// <param name="predicateResult">
        /// The boolean result of the predicate expression or value acting
        /// as the predicate that was evaluated.
        /// </param>
        /// <param name="name">
        /// The name of the argument as a string.
        /// </param>
        /// <exception cref="ArgumentException">
        /// Raised if the argument predicate evaluated as false.
        /// </exception>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [AssertionMethod]
        public static void ArgumentPredicate([AssertionCondition(AssertionConditionType.IS_TRUE)] bool predicateResult, [NotNull] string name)
        {
            // The predicate has already been evaluated by the caller, so only its boolean outcome
            // reaches this method.
            if (!predicateResult)
            {
                // The message comes from resources, and the argument name is passed as the
                // parameter name.
                throw new ArgumentException(Resources.ArgumentPredicate_Argument_predicate_failure, name);
            }
        }

        /// <summary>
        /// Asserts that the specified argument is of a specific type. If not,
        /// raises <see cref="ArgumentException"/> to signal a programmer or
        /// other error.
        /// </summary>
        /// <param name="argument">
        /// The argument instance to be checked.
        /// </param>
        /// <param name="name">
        /// The name of the argument as a string.
        /// </param>
        /// <typeparam name="T">
        /// The expected type of the argument.
        /// </typeparam>
        /// <exception cref="ArgumentException">
        /// Raised if the argument instance is not of the indicated type.
        /// </exception>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [AssertionMethod]
        public static void ArgumentIsOfType<T>([NoEnumeration] [CanBeNull] object argument, [NotNull] string name)
        {
            // A null argument never passes, because null is not of any type under 'is'.
            if (argument is T) { return; }

            // A null argument is reported as "(null)" in the message.
            string actual = argument?.GetType().FullName ?? "(null)";
            // The full name of the expected type is used in the message.
            string expected = typeof(T).FullName;
            // ReSharper disable once ThrowStatementInUnexpectedPlace
            throw new ArgumentException(
                string.Format(Resources.ArgumentIsOfType_Argument_is_of_type_0_when_type_1_is_required, actual,
                    expected), name);
        }

        /// <summary>
        /// Asserts that the argument is greater than a comparand. If not, raises
        /// <see cref="ArgumentOutOfRangeException"/> to signal a programmer or
        /// other error.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the argument and comparand.
        /// </typeparam>
        /// <param name="argument">
        /// The instance of type <typeparamref name="T"/> which is to be
        /// compared to the comparand.
        /// </param>
        /// <param name="comparand">
        /// The instance of type <typeparamref name="T"/> to be compared
        /// to the argument.
        /// </param>
        /// <param name="name">
        /// The name of the argument as a string.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Raised if the argument is not greater than the comparand.
        /// </exception>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [AssertionMethod]
        // ReSharper disable once RedundantNameQualifier
        public static void ArgumentIsGreaterThan<T>([NotNull] T argument, [NotNull] T comparand, [NotNull] string name) where T : IComparable<T>
        {
            // The comparison is inverted, with the comparand compared to the argument, so greater
            // than means CompareTo >= 0 fails. For argument 5 and comparand 5 it throws; for 6 it
            // passes.
            if (comparand.CompareTo(argument) >= 0)
            {
                // The message includes the comparand's value, formatted from resources.
                throw new ArgumentOutOfRangeException(name,
                    string.Format(Resources.ArgumentIsGreaterThan_0_argument_should_be_greater_than_1, name,
                        comparand));
            }
        }

        /// <summary>
        /// Asserts that the argument is greater than or equal to a comparand.
        /// If not, raises <see cref="ArgumentOutOfRangeException"/> to signal
        /// a programmer or other error.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the argument and comparand.
        /// </typeparam>
        /// <param name="argument">
        /// The instance of type <typeparamref name="T"/> which is to be
        /// compared to the comparand.
        /// </param>
        /// <param name="comparand">
        /// The instance of type <typeparamref name="T"/> to be compared
        /// to the argument.
        /// </param>
        /// <param name="name">
        /// The name of the argument as a string.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Raised if the argument is less than the comparand.
        /// </exception>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [AssertionMethod]
        // ReSharper disable once RedundantNameQualifier
        public static void ArgumentIsGreaterOrEqualTo<T>([NotNull] T argument, [NotNull] T comparand, [NotNull] string name) where T : IComparable<T>
        {
            // Equality passes here: argument 5 with comparand 5 gives CompareTo 0, which does not
            // exceed 0.
            if (comparand.CompareTo(argument) > 0)
            {
                // The message includes the comparand's value, formatted from resources.
                throw new ArgumentOutOfRangeException(name,
                    string.Format(Resources.ArgumentIsGreaterOrEqualTo_0_argument_should_be_greater_than_or_equal_to_1,
                        name, comparand));
            }
        }

        /// <summary>
        /// Asserts that the argument is equal to a comparand. If not, raises
        /// <see cref="ArgumentOutOfRangeException"/> to signal a programmer or
        /// other error.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the argument and comparand.
        /// </typeparam>
        /// <param name="argument">
        /// The instance of type <typeparamref name="T"/> which is to be
        /// compared to the comparand.
        /// </param>
        /// <param name="comparand">
        /// The instance of type <typeparamref name="T"/> to be compared
        /// to the argument.
        /// </param>
        /// <param name="name">
        /// The name of the argument as a string.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Raised if the argument is not equal to the comparand.
        /// </exception>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [AssertionMethod]
        // ReSharper disable once RedundantNameQualifier
        public static void ArgumentIsEqualTo<T>([NotNull] T argument, [NotNull] T comparand, [NotNull] string name) where T : IEquatable<T>
        {
            // The comparand's Equals is called, so a null comparand reference throws
            // NullReferenceException instead of the range error.
            if (!comparand.Equals(argument))
            {
                // Inequality is reported as ArgumentOutOfRangeException rather than
                // ArgumentException.
                throw new ArgumentOutOfRangeException(name,
                    string.Format(Resources.ArgumentIsEqualTo_0_argument_should_be_equal_to_1, name, comparand));
            }
        }

        /// <summary>
        /// Asserts that the argument is less than a comparand. If not, raises
        /// <see cref="ArgumentOutOfRangeException"/> to signal a programmer or
        /// other error.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the argument and comparand.
        /// </typeparam>
        /// <param name="argument">
        /// The instance of type <typeparamref name="T"/> which is to be
        /// compared to the comparand.
        /// </param>
        /// <param name="comparand">
        /// The instance of type <typeparamref name="T"/> to be compared
        /// to the argument.
        /// </param>
        /// <param name="name">
        /// The name of the argument as a string.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Raised if the argument is not less than the comparand.
        /// </exception>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [AssertionMethod]
        // ReSharper disable once RedundantNameQualifier
        public static void ArgumentIsLessThan<T>([NotNull] T argument, [NotNull] T comparand, [NotNull] string name) where T : IComparable<T>
        {
            // The method throws when the comparand is less than or equal to the argument. For
            // argument 3 and comparand 4 it passes; for 4 and 4 it throws.
            if (comparand.CompareTo(argument) <= 0)
            {
                // The message includes the comparand's value, formatted from resources.
                throw new ArgumentOutOfRangeException(name,
                    string.Format(Resources.ArgumentIsLessThan_0_argument_should_be_less_than_1, name, comparand));
            }
        }

        /// <summary>
        /// Asserts that the argument is less than or equal to a
        /// comparand. If not, raises <see cref="ArgumentOutOfRangeException"/>
        /// to signal a programmer or other error.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the argument and comparand.
        /// </typeparam>
        /// <param name="argument">
        /// The instance of type <typeparamref name="T"/> which is to be
        /// compared to the comparand.
        /// </param>
        /// <param name="comparand">
        /// The instance of type <typeparamref name="T"/> to be compared
        /// to the argument.
        /// </param>
        /// <param name="name">
        /// The name of the argument as a string.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Raised if the argument is greater than the comparand.
        /// </exception>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [AssertionMethod]
        // ReSharper disable once RedundantNameQualifier
        public static void ArgumentIsLessOrEqualTo<T>([NotNull] T argument, [NotNull] T comparand, [NotNull] string name) where T : IComparable<T>
        {
            // Equality passes here: only a comparand strictly below the argument throws.
            if (comparand.CompareTo(argument) < 0)
            {
                // The message includes the comparand's value, formatted from resources.
                throw new ArgumentOutOfRangeException(name,
                    string.Format(Resources.ArgumentIsLessOrEqualTo_0_argument_should_be_less_than_or_equal_to_1, name,
                        comparand));
            }
        }

        /// <summary>
        /// Asserts that the argument is not equal to a comparand. If it is, raises
        /// <see cref="ArgumentOutOfRangeException"/> to signal a programmer or
        /// other error.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the argument and comparand.
        /// </typeparam>
        /// <param name="argument">
        /// The instance of type <typeparamref name="T"/> which is to be
        /// compared to the comparand.
        /// </param>
        /// <param name="comparand">
        /// The instance of type <typeparamref name="T"/> to be compared
        /// to the argument.
        /// </param>
        /// <param name="name">
        /// The name of the argument as a string.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Raised if the argument is equal to the comparand.
        /// </exception>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [AssertionMethod]
        // ReSharper disable once RedundantNameQualifier
        public static void ArgumentIsNotEqualTo<T>([NotNull] T argument, [NotNull] T comparand, [NotNull] string name) where T : IEquatable<T>
        {
            // As in ArgumentIsEqualTo, the comparand's Equals is called, so it must be non-null.
            if (comparand.Equals(argument))
            {
                // A matching value is reported as ArgumentOutOfRangeException rather than
                // ArgumentException.
                throw new ArgumentOutOfRangeException(name,
                    string.Format(Resources.ArgumentIsNotEqualTo_0_argument_should_not_be_equal_to_1, name, comparand));
            }
        }
    }
}
