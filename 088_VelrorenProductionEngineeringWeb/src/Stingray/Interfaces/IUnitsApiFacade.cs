/*
 * Facade over the production units service. GetUnitSystems needs the measurements that GetUnits
 * returns, and GetLookupTableEntries needs both of those results. The signatures therefore imply
 * calling them in that order.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using Model.Infrastructure.OceanServices;
    using Ocean.Units;
    using Stingray.Units;

    public interface IUnitsApiFacade
    {
        IUnitsMeasurements GetUnits(IProductionUnitsService unitsService, HashSet<IUnit> units);

        IReadOnlyDictionary<string, SystemInfo> GetUnitSystems(IProductionUnitsService unitsService, HashSet<IUnitSystem> unitSystems, IUnitsMeasurements unitsAndMeasurements);

        IEnumerable<LookupTableEntry> GetLookupTableEntries(IProductionUnitsService unitsService, HashSet<IUnitSystem> unitSystems, IUnitsMeasurements unitsAndMeasurements, IReadOnlyDictionary<string, SystemInfo> unitSystemsInfo);
    }
}
