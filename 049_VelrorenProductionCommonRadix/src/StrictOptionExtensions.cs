using System;
using JetBrains.Annotations;
namespace Velroren.Production.Common.Radix
{
  /// <summary>
  /// Helper class for <see cref="IStrictOption{T}"/>.
  /// </summary>
  public static class StrictOptionExtensions
  {
    /// <summary>
    /// Returns the result of one of two mapping functions depending on the state of the option.
    /// </summary>
    /// <typeparam name="TValue">Type of the option's value.</typeparam>
    /// <typeparam name="TResult">Type of the mapping functions return value(s).</typeparam>
    /// <param name="option">Option to evaluate.</param>
    /// <param name="some">Mapping function to be activated if the option is in the 
    /// <see cref="OptionState.Some"/> state.</param>
    /// <param name="none">Mapping function to be activated if the option is in the 
    /// <see cref="OptionState.None"/> state.</param>
    /// <returns>Result of the activated mapping function.</returns>
    public static TResult Match<TValue, TResult>(
      [NotNull] this IStrictOption<TValue> option,
      [NotNull] Func<TValue, TResult> some,
      [NotNull] Func<TResult> none)
    {
      // All three arguments are checked before any branch runs, so a null unused delegate still
      // throws even when that branch would not be taken.
      Preconditions.ArgumentNotNull(option, nameof(option));
      Preconditions.ArgumentNotNull(some, nameof(some));
      Preconditions.ArgumentNotNull(none, nameof(none));

      // Only the selected branch runs; the other delegate is never invoked. Value is read only
      // after IsSome is true, so a None option never has its value accessed.
      return option.IsSome ? some(option.Value) : none();
    }

    /// <summary>
    /// Returns the value of a <see cref="OptionState.Some"/> state <see cref="IStrictOption{T}"/> or 
    /// the provided constant value.
    /// </summary>
    /// <typeparam name="TValue">Type of the option's value.</typeparam>
    /// <param name="option">Option to evaluate.</param>
    /// <param name="elseValue">Constant value to use if the option is in the 
    /// <see cref="OptionState.None"/> state.</param>
    /// <returns>Resulting value.</returns>
    public static TValue UnwrapOr<TValue>(
      [NotNull] this IStrictOption<TValue> option,
      TValue elseValue)
    {
      // elseValue is not checked, so a null fallback may be returned for a None option.
      Preconditions.ArgumentNotNull(option, nameof(option));

      // elseValue is evaluated by the caller before this call, whether or not the option is Some;
      // use UnwrapOrElse when computing the fallback is costly or has side effects.
      return option.IsSome ? option.Value : elseValue;
    }

    /// <summary>
    /// Returns the value of a <see cref="OptionState.Some"/> state <see cref="IStrictOption{T}"/> or 
    /// the result of the provided computation if the option is in the <see cref="OptionState.None"/> state.
    /// </summary>
    /// <typeparam name="TValue">Type of the option's value.</typeparam>
    /// <param name="option">Option to evaluate.</param>
    /// <param name="elseFunction">Function to use if the option is in the 
    /// <see cref="OptionState.None"/> state.</param>
    /// <returns>Resulting value.</returns>
    public static TValue UnwrapOrElse<TValue>(
      [NotNull] this IStrictOption<TValue> option,
      [NotNull] Func<TValue> elseFunction)
    {
      Preconditions.ArgumentNotNull(option, nameof(option));
      Preconditions.ArgumentNotNull(elseFunction, nameof(elseFunction));

      // elseFunction runs only for a None option, and at most once per call.
      return option.IsSome ? option.Value : elseFunction();
    }
  }
}
