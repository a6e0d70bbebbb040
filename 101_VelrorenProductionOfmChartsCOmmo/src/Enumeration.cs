// Written for this build: the base of the chart parts' "enumeration classes" (102's and 105's
// GeoShape), which no part holds. Each public static field of a derived class is one value.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Velroren.Production.Ofm.Charts
{
    public abstract class Enumeration
    {
        protected Enumeration(int value, string displayName, string name)
        {
            Value = value;
            DisplayName = displayName;
            Name = name;
        }

        public int Value { get; }

        public string DisplayName { get; }

        public string Name { get; }

        /// <summary>
        /// The values that T and its base classes declare as public static fields.
        /// </summary>
        public static IEnumerable<T> GetAll<T>() where T : Enumeration
        {
            return typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Select(f => f.GetValue(null)).OfType<T>();
        }

        /// <summary>
        /// The value with this display name (case ignored), or an ArgumentException.
        /// </summary>
        public static T FromDisplayName<T>(string displayName) where T : Enumeration
        {
            return GetAll<T>().FirstOrDefault(e => string.Equals(e.DisplayName, displayName, StringComparison.OrdinalIgnoreCase))
                   ?? throw new ArgumentException($"'{displayName}' is not a {typeof(T).Name}.");
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
