/*
 * Describes one unit system for the web API: a URL-encoded id from its name and the units it uses.
 * For each measurement the catalog reports as customized, the system's unit for that measurement
 * is collected once. Each unit is then swapped for the prebuilt UnitInfo with the same symbol from
 * the shared units table.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.WebApi.Metadata.Core;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray.Units
{
    public class SystemInfo
    {
        public SystemInfo( IUnitSystem unitSystem,
                           IProductionUnitsService unitsService,
                           IUnitsMeasurements unitsAndMeasurements)
        {
            Name = unitSystem.Name;
            // Must follow the Name assignment, because BuildId reads Name.
            BuildId();

            var idToMeasurementInfosMap = new Dictionary<string, MeasurementInfo>();
            // A set, so several measurements resolving to the same unit add it once.
            HashSet<IUnit> units = new HashSet<IUnit>();

            IPipesimUnitCatalog catalog = unitsService.ProductionCatalog;

            IEnumerable<string> customizedMeasurements = catalog.GetCustomizedMeasurements().ToArray();
            foreach (string customMeasurement in customizedMeasurements)
            {
                IUnitMeasurement measurement = catalog.GetUnitMeasurement(customMeasurement);

                // Unit this particular system assigns to the measurement.
                IUnit unit = unitSystem.GetUnit(measurement);
                units.Add(unit);
            }

            // Every collected unit's symbol must be present in UnitsBySymbol. Distinct units
            // sharing a symbol map to the same UnitInfo twice.
            UnitInfos = units.Select(x => unitsAndMeasurements.UnitsBySymbol[x.Symbol]).ToList();
        }

        private void BuildId()
        {
            var unitNameId = Name;

            // E.g. system "PIPESIM_SI" gets id "Units#USPIPESIM_SI".
            Id = string.Format("Units#US{0}", HttpUtility.UrlEncode(unitNameId));
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public IEnumerable<UnitInfo> UnitInfos { get; private set; }
    }
}
