using System.Collections.Generic;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using Velroren.Production.Core.ImplM;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The unit service over the application's unit settings, registered by the desktop (as its
    /// UnitSystemService) and by the web API host.
    /// </summary>
    public interface IFieldUnitService
    {
    }

    public class FieldUnitService : IFieldUnitService
    {
        /// <summary>The unit systems the application ships: they are not changed, renamed or removed.</summary>
        protected static readonly HashSet<string> BUILTINUNITSYSTEMS = new HashSet<string>
        {
            PipesimUnitsM.PipesimFieldString, PipesimUnitsM.PipesimMetricString, PipesimUnitsM.PipesimEngineInternalString,
            PipesimUnitsM.PipesimStrictSIString, PipesimUnitsM.PipesimSIString, PipesimUnitsM.PipesimEngineString,
        };

        /// <summary>Reference unit system names of older unit system files and the names that stand for them now (none are known here).</summary>
        protected static readonly Dictionary<string, string> LEGACYUNITSYSTEMS = new Dictionary<string, string>();

        protected readonly IUnitServiceSettings UnitServiceSettings;

        /// <summary>The settings' unit catalog, where custom unit systems are made and removed.</summary>
        protected readonly IExtensibleUnitCatalog _catalog;

        public FieldUnitService(IUnitServiceSettings unitServiceSettings)
        {
            UnitServiceSettings = unitServiceSettings;
            _catalog = unitServiceSettings?.CurrentCatalog as IExtensibleUnitCatalog;
        }

        /// <summary>Every unit system of the catalog.</summary>
        public IEnumerable<IUnitSystem> UnitSystems => _catalog.Systems;

        public bool IsBuiltInUnitSystem(IUnitSystem unitSystem) => unitSystem != null && BUILTINUNITSYSTEMS.Contains(unitSystem.Name);

        /// <summary>True for a custom unit system made from one of the built-in ones.</summary>
        public bool IsBasedOnBuiltInUnitSystem(IUnitSystem unitSystem) =>
            unitSystem is IExtensibleUnitSystem extensible && BUILTINUNITSYSTEMS.Contains(extensible.ReferenceUnitSystemName);
    }
}
