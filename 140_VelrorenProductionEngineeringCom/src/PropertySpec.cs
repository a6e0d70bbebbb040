using System;
using System.Reflection;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>One property of a property bag view model: its name and type, and where its value is read.</summary>
    public class PropertySpec
    {
        public PropertySpec(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }

        public Type Type { get; }

        /// <summary>The property that holds the value.</summary>
        public PropertyInfo Info { get; set; }

        /// <summary>The object whose property <see cref="Info"/> holds the value.</summary>
        public object AssociatedObject { get; set; }
    }
}
