/*
 * Turns catalog units, unit systems and customized measurements into info objects. GetUnits builds
 * a UnitInfo for each unit and a MeasurementInfo for each catalog measurement, and wraps them in a
 * UnitsMeasurements. GetUnitSystems builds a SystemInfo for each unit system that is built in or
 * extends a built-in one. GetLookupTableEntries pairs each of those systems with every customized
 * measurement. Each call needs the output of the one before it, so UnitResponse.PopulateUnits
 * makes them in this order.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using System.IO.Compression;
using Velroren.Production.Common.Diagnostics;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.WebApi.Stingray.Units
{
    public class UnitsApiFacade : IUnitsApiFacade
    {
        public IUnitsMeasurements GetUnits(IProductionUnitsService unitsService, HashSet<IUnit> units)
        {
            // The same map is handed to every UnitInfo constructor and then to GetMeasurements,
            // which adds only ids not yet present, so any entry placed there earlier is kept.
            Dictionary<string, MeasurementInfo> idToMeasurementInfoMap = new Dictionary<string, MeasurementInfo>();
            // ToList runs the UnitInfo constructors now; left lazy, they would run only after
            // GetMeasurements had already read the map.
            var unitsList = units.Select(unit => new UnitInfo(unit, idToMeasurementInfoMap, unitsService)).ToList(); // project to list
            List<MeasurementInfo> measurementsList = GetMeasurements(idToMeasurementInfoMap, unitsService);
            return new UnitsMeasurements(unitsList, measurementsList);
        }

        public IReadOnlyDictionary<string, SystemInfo> GetUnitSystems(IProductionUnitsService unitsService, HashSet<IUnitSystem> unitSystems, IUnitsMeasurements unitsAndMeasurements)
        {
            Dictionary<string, SystemInfo> unitSystemsInfo = new Dictionary<string, SystemInfo>();
            // Non-extensible systems are filtered out even when their name is built in, because
            // IsBasedOnBuiltInUnitSystem returns false for them.
            IEnumerable<IUnitSystem> builtInUnitSystems = unitSystems.Where(IsBasedOnBuiltInUnitSystem);
            foreach (IUnitSystem unitSystem in builtInUnitSystems)
                unitSystemsInfo.Add(unitSystem.Name, new SystemInfo(unitSystem, unitsService, unitsAndMeasurements));

            return unitSystemsInfo;
        }

        public IEnumerable<LookupTableEntry> GetLookupTableEntries(IProductionUnitsService unitsService, HashSet<IUnitSystem> unitSystems, IUnitsMeasurements unitsAndMeasurements, IReadOnlyDictionary<string, SystemInfo> unitSystemsInfo)
        {
            List<LookupTableEntry> lookupTable = new List<LookupTableEntry>();
            IPipesimUnitCatalog productionCatalog = (IPipesimUnitCatalog)unitsService.ProductionCatalog;
            string[] customizedMeasurements = productionCatalog.GetCustomizedMeasurements().ToArray();
            // The same filter as in GetUnitSystems, so every system here has a key in
            // unitSystemsInfo.
            var builtInUnitSystems = unitSystems.Where(IsBasedOnBuiltInUnitSystem).ToList();
            foreach (IUnitSystem unitSystem in builtInUnitSystems)
            {
                // Throws KeyNotFoundException if unitSystemsInfo came from a different set of
                // systems.
                SystemInfo systemInfo = unitSystemsInfo[unitSystem.Name];
                foreach (string measurement in customizedMeasurements)
                {
                    IUnitMeasurement unitMeasurement = (IUnitMeasurement)productionCatalog.GetUnitMeasurement(measurement);
                    IUnit unit = unitSystem.GetUnit(unitMeasurement);
                    // Both lookups throw KeyNotFoundException when the measurement name or the
                    // unit symbol is missing from unitsAndMeasurements. Example: 3 systems and 4
                    // customized measurements give 12 entries.
                    MeasurementInfo measurementInfo = unitsAndMeasurements.MeasurementsByName[unitMeasurement.Name];
                    UnitInfo unitInfo = unitsAndMeasurements.UnitsBySymbol[unit.Symbol];
                    LookupTableEntry lookupTableEntry = new LookupTableEntry(systemInfo, unitInfo, measurementInfo);
                    lookupTable.Add(lookupTableEntry);
                }
            }

            return lookupTable;
        }

        private List<MeasurementInfo> GetMeasurements(Dictionary<string, MeasurementInfo> idToMeasurementInfoMap, IProductionUnitsService unitsService)
        {
            // A null catalog or a null measurement list gives an empty list instead of an
            // exception.
            if (unitsService.ProductionCatalog == null)
                return new List<MeasurementInfo>();
            IEnumerable<IUnitMeasurement> unitMeasurements = ((IPipesimUnitCatalog)unitsService.ProductionCatalog).GetUnitMeasurements();
            if (unitMeasurements == null)
                return new List<MeasurementInfo>();
            foreach (IUnitMeasurement unitMeasurement in unitMeasurements)
            {
                // Measurements are keyed by the id that MeasurementInfo.BuildId returns, so two
                // catalog entries with the same id produce one MeasurementInfo.
                string unitMeasurementId = MeasurementInfo.BuildId(unitMeasurement);
                if (!idToMeasurementInfoMap.ContainsKey(unitMeasurementId))
                {
                    MeasurementInfo unitInfo = new MeasurementInfo(unitMeasurement);
                    idToMeasurementInfoMap.Add(unitMeasurementId, unitInfo);
                }
            }
            return idToMeasurementInfoMap.Values.ToList();
        }

        /// <summary>
        /// True only for extensible systems whose own name is built in or whose
        /// ReferenceUnitSystemName is built in.
        /// </summary>
        private static bool IsBasedOnBuiltInUnitSystem(IUnitSystem unitSystem)
        {
            if (unitSystem is IExtensibleUnitSystem extensibleUnitSystem)
            {
                if (IsBuiltInUnitSystem(unitSystem) || Catalog.BuiltinUnitSystems.Contains(extensibleUnitSystem.ReferenceUnitSystemName))
                    return true;
            }
            return false;
        }

        private static bool IsBuiltInUnitSystem(IUnitSystem unitSystem)
        {
            return unitSystem != null && Catalog.BuiltinUnitSystems.Contains(unitSystem.Name);
        }
    }
}
