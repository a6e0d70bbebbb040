using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    /// <summary>
    /// ForEach over the lists that the message records hold, and its awaited form.
    /// </summary>
    internal static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }

        /// <summary>
        /// Awaits the action for each item in turn.
        /// </summary>
        public static async Task ForEachAsync<T>(this IEnumerable<T> items, Func<T, Task> action)
        {
            foreach (var item in items)
                await action(item).ConfigureAwait(false);
        }
    }
}
