using System;
using System.Linq;
using System.Reflection;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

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

        public Type Type { get; set; }

        /// <summary>The property that holds the value.</summary>
        public PropertyInfo Info { get; set; }

        /// <summary>The object whose property <see cref="Info"/> holds the value.</summary>
        public object AssociatedObject { get; set; }

        /// <summary>The attributes of the property.</summary>
        public Attribute[] CustomAttributes { get; set; }

        /// <summary>The unit measurement the property's <see cref="UnitMeasurementAttribute"/> names, or null when it has none.</summary>
        public string UnitMeasurement =>
            CustomAttributes?.OfType<UnitMeasurementAttribute>().Select(attribute => attribute.UnitMeasurementName).FirstOrDefault();
    }
}
