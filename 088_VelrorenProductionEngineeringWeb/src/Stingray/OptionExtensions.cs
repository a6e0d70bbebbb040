using Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    internal static class OptionExtensions
    {
        /// <summary>
        /// The value as a fallible option that holds it.
        /// </summary>
        public static IFallibleOption<T> Some<T>(this T value)
        {
            return FallibleOption.Some(value);
        }
    }
}
