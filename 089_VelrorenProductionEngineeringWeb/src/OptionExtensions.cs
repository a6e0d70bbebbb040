using System.Collections.Generic;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApiClient
{
    /// <summary>
    /// The extension forms of <see cref="StrictOption.Some{TValue}"/> and
    /// <see cref="StrictOption.Apply{TValue}"/> that this client calls, and the dictionary TryAdd
    /// that .NET Framework lacks.
    /// </summary>
    internal static class OptionExtensions
    {
        public static IStrictOption<T> Some<T>(this T value)
        {
            return StrictOption.Some(value);
        }

        public static IStrictOption<T> Apply<T>(this T value) where T : class
        {
            return StrictOption.Apply(value);
        }

        public static bool TryAdd<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key))
            {
                return false;
            }

            dictionary.Add(key, value);
            return true;
        }
    }
}
