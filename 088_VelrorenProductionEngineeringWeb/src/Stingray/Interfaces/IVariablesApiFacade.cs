/*
 * Facade for variable lookups by id and for filling in variable info from units and measurements.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Velroren.Production.Common.Radix;
    using Model.Infrastructure.OceanServices;
    using Ocean.Units;
    using Stingray.Variables;

    public interface IVariablesApiFacade
    {
        IStrictOption<VariableInfo> GetVariableInfoFromId(string id);

        /// <summary>
        /// Returns a bool reporting success, not an option.
        /// </summary>
        bool PopulateVariablesInfo(IProductionUnitsService productionUnitsService, IUnitsApiFacade unitsApiFacade, HashSet<IUnit> units, IUnitsMeasurements unitMeasurements);

        Variables Variables { get; }

        /// <summary>
        /// Has a setter, so callers can store the population task and await it before reading
        /// Variables.
        /// </summary>
        Task PopulateVariablesTask { get; set; }
    }
}
