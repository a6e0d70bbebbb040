using System;
using System.Collections.Generic;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    internal static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }
    }
}
