using System;
using System.Linq;
using System.Reflection;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// What the property view model factory knows of one property of a domain object: its name,
    /// type, reflected property, attributes, and the unit measurement its
    /// <see cref="UnitMeasurementAttribute"/> names (null when it has none).
    /// </summary>
    internal class PropertySpec
    {
        public PropertySpec(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }

        public Type Type { get; set; }

        public PropertyInfo Info { get; set; }

        public Attribute[] CustomAttributes { get; set; }

        public string UnitMeasurement =>
            CustomAttributes?.OfType<UnitMeasurementAttribute>().Select(attribute => attribute.UnitMeasurementName).FirstOrDefault();
    }
}
