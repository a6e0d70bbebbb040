namespace Velroren.Ocean.Units.Impl
{
    using System.Collections.Generic;
    using Velroren.Ocean.Units.ReferenceCatalog;
    using Engine = Velroren.Units;

    partial class SpecTranslator
    {
        /// <summary>
        /// Builds an engine catalog from reference catalog content: its measurement tree, units and
        /// unit systems. A unit without a name resource is named by its symbol.
        /// </summary>
        internal static Engine.Catalog Translate(
            UnitCatalogContentProvider content, string name, string description, string referenceName)
        {
            Engine.Catalog catalog = new Engine.Catalog(name, description, referenceName);
            foreach (UnitMeasurementSpec measurement in content.GetMeasurements())
            {
                if (measurement.Parent == null)
                {
                    AddMeasurement(catalog, content, measurement, null);
                }
            }

            foreach (UnitSystemSpec systemSpec in content.GetAllSystems())
            {
                Engine.UnitSystem system = catalog.AddSystem(
                    systemSpec.Name, content.GetUnitSystemDescription(systemSpec.Name), null);
                foreach (KeyValuePair<string, string> mapping in systemSpec.Mapping)
                {
                    system.Mapping.Add(mapping.Key, catalog.FindUnit(mapping.Value));
                }
            }

            return catalog;
        }

        private static void AddMeasurement(Engine.Catalog catalog, UnitCatalogContentProvider content,
            UnitMeasurementSpec spec, Engine.Measurement parent)
        {
            Engine.Measurement measurement = catalog.AddMeasurement(
                spec.Name, content.GetUnitMeasurementDescription(spec.Name), parent, false);
            foreach (UnitSpec unit in spec.Units)
            {
                catalog.AddUnit(measurement, unit.Symbol, content.GetUnitName(unit.Symbol) ?? unit.Symbol,
                    content.GetUnitDescription(unit.Symbol), unit.Scale, unit.Offset, unit.Aliases, false);
            }

            foreach (UnitMeasurementSpec child in spec.Children)
            {
                AddMeasurement(catalog, content, child, measurement);
            }
        }
    }
}
