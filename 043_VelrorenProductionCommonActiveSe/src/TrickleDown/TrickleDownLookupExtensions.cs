using System;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.TrickleDown
{
    /// <summary>A set of useful extensions for ITrickleDownLookup.</summary>
    public static class TrickleDownLookupExtensions
    {
        /// <summary>Gets a named instance. If not found, throws an exception (other code will typically not bother to check for <see langword="null" />).</summary>
        /// <param name="registry">The source of the trickle-down values.</param>
        /// <param name="type">Type of the requested value.</param>
        /// <param name="key">The key of the instance to retrieve, or <see langword="null"/> to refer to the default (unnamed) instance.</param>
        /// <returns>The instance.</returns>
        /// <exception cref="TrickleDownNotFoundException">The requested value is not available in the container.</exception>
        [Pure]
        [NotNull]
        [PublicAPI]
        public static object GetInstance([NotNull] this ITrickleDownLookup registry, [NotNull] Type type, [CanBeNull] string? key = null)
        {
            // TryGetInstance reports a miss by returning false, not by handing back null, so the
            // null-forgiving operator below relies on a success meaning a non-null value.
            if (!registry.TryGetInstance(out var instance, type, key))
            {
                throw new TrickleDownNotFoundException(type, key);
            }

            return instance!;
        }

        /// <summary>Gets an instance. If not found, throws an exception (other code will typically not bother to check for <see langword="null" />).</summary>
        /// <typeparam name="TValue">The type of the instance to retrieve.</typeparam>
        /// <param name="registry">The source of the trickle-down values.</param>
        /// <param name="key">The key of the instance to retrieve, or <see langword="null"/> to refer to the default (unnamed) instance.</param>
        /// <returns>The instance.</returns>
        /// <exception cref="TrickleDownNotFoundException">The requested value is not available in the container.</exception>
        [Pure]
        [NotNull]
        [PublicAPI]
        public static TValue GetInstance<TValue>([NotNull][ItemNotNull] this ITrickleDownLookup registry, [CanBeNull] string? key = null)
        {
            // The cast cannot fail for values added through RegisterInstance, because registration
            // checks IsInstanceOfType. It can fail for a lookup implementation that does not
            // enforce this.
            return (TValue)registry.GetInstance(typeof(TValue), key)!;
        }

        /// <summary>Gets a trickle-down lookup that has been sourced from another object or facility.</summary>
        /// <param name="source">The source for the lookup.</param>
        /// <returns>The sourced trickle-down lookup.</returns>
        [NotNull]
        public static ITrickleDownLookup GetTrickleDownLookup([NotNull] this ITrickleDownLookupSource source)
        {
            // This is only a convenience wrapper, so a null source throws NullReferenceException
            // rather than an argument exception.
            return source.GetSourcedObject();
        }
    }
}
