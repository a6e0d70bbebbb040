using System;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    internal static class ValueExtensions
    {
        /// <summary>
        /// The value as a fallible option that holds it.
        /// </summary>
        public static IFallibleOption<T> Some<T>(this T value)
        {
            return FallibleOption.Some(value);
        }

        /// <summary>
        /// Runs the action on the value and hands the value on.
        /// </summary>
        public static T Apply<T>(this T value, Action<T> action)
        {
            action(value);
            return value;
        }
    }
}
