using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.UI.Infrastructure;

namespace Velroren.Production.Engineering.Simulation
{
    /// <summary>Small helpers the simulation views and view models call on objects and collections.</summary>
    internal static class SimulationExtensions
    {
        /// <summary>True when the reference is null.</summary>
        public static bool IsNull(this object value) => value == null;

        /// <summary>True when the property holds a value: a number that is not NaN, or anything else that is not null.</summary>
        public static bool ValueIsSpecified(this PropertyViewModel property) =>
            property.StorageValue is double value ? !double.IsNaN(value) : property.StorageValue != null;

        /// <summary>Removes every item that matches; returns how many were removed.</summary>
        public static int RemoveAll<T>(this ICollection<T> collection, Func<T, bool> match)
        {
            var removed = collection.Where(match).ToList();
            foreach (var item in removed)
                collection.Remove(item);
            return removed.Count;
        }
    }
}
