using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Velroren.Production.Common.Radix
{
  /// <summary>
  /// Helper class for the <see cref="IFallibleOption{T}"/> monad.
  /// </summary>
  public static class Try
  {
    /// <summary>
    /// Returns a <see cref="OptionState.Some"/> state <see cref="IFallibleOption{T}"/> containing the unit value 
    /// if the action is successful and a <see cref="OptionState.Failed"/> state 
    /// <see cref="IFallibleOption{T}"/> containing an exception if failed.
    /// </summary>
    /// <param name="action">Action to attempt.</param>
    /// <returns>Resulting fallible option.</returns>
    [NotNull]
    public static IFallibleOption<UnitType> To(
      [NotNull] Action action)
    {
      // This check runs outside the try block, so a null action throws instead of producing a
      // Failed option.
      Preconditions.ArgumentNotNull(action, nameof(action));

      try
      {
        action();
        // UnitType.Unit stands in for the missing return value, so success of a void action still
        // yields Some.
        return FallibleOption.Some(UnitType.Unit);
      }
      catch (Exception e)
      {
        // Every exception type is caught and stored, so the caller sees Failed rather than a
        // throw.
        return FallibleOption.Failed<UnitType>(e);
      }
    }

    /// <summary>
    /// Returns a <see cref="OptionState.Some"/> state <see cref="IFallibleOption{T}"/> containing the result 
    /// of the function if successful and a <see cref="OptionState.Failed"/> state 
    /// <see cref="IFallibleOption{T}"/> containing an exception if failed.
    /// </summary>
    /// <typeparam name="TResult">Return type of the function.</typeparam>
    /// <param name="function">Function to attempt.</param>
    /// <returns>Resulting fallible option.</returns>
    [NotNull]
    public static IFallibleOption<TResult> To<TResult>(
      [NotNull] Func<TResult> function)
    {
      Preconditions.ArgumentNotNull(function, nameof(function));

      try
      {
        TResult result = function();
        // A null reference result becomes Failed with a NullReferenceException, so a Some never
        // holds null. Value types skip the comparison: an int result of 0 equals default(int) but
        // is still Some. A Nullable<T> counts as a value type here, so a null int? comes back as
        // Some.
        return typeof(TResult).IsValueType || !EqualityComparer<TResult>.Default.Equals(result, default(TResult))
          ? FallibleOption.Some(result)
          : FallibleOption.Failed<TResult>(new NullReferenceException());
      }
      catch (Exception e)
      {
        return FallibleOption.Failed<TResult>(e);
      }
    }

    /// <summary>
    /// Returns a <see cref="OptionState.Some"/> state <see cref="IFallibleOption{T}"/> containing the result of the unary function if 
    /// successful and a <see cref="OptionState.Failed"/> state <see cref="IFallibleOption{T}"/> containing 
    /// an exception if failed.
    /// </summary>
    /// <typeparam name="TArgument">Argument type of the function.</typeparam>
    /// <typeparam name="TResult">Return type of the function.</typeparam>
    /// <param name="function">Function to attempt.</param>
    /// <param name="argument">Argument to be passed to the function.</param>
    /// <returns>Resulting fallible option.</returns>
    [NotNull]
    public static IFallibleOption<TResult> To<TArgument, TResult>(
      [NotNull] Func<TArgument, TResult> function,
      TArgument argument)
    {
      // The argument itself is not checked and may be null; only the function must be non-null.
      Preconditions.ArgumentNotNull(function, nameof(function));

      try
      {
        TResult result = function(argument);
        // Same rule as the parameterless overload: value-type results, including 0 and null
        // Nullable<T>, are always Some; only a reference-type null becomes Failed.
        return typeof(TResult).IsValueType || !EqualityComparer<TResult>.Default.Equals(result, default(TResult))
          ? FallibleOption.Some(result)
          : FallibleOption.Failed<TResult>(new NullReferenceException());
      }
      catch (Exception e)
      {
        return FallibleOption.Failed<TResult>(e);
      }
    }
  }
}
