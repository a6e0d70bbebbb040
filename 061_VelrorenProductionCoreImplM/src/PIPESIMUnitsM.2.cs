// The rest of PipesimUnitsM. Conversions by unit symbol and the PIPESIM unit systems run over the
// unit service (Velroren.Ocean.Units). The members that read the native engine's unit-class table
// (NuPhaseUnits.dat and NuPhaseUnits_Customized.dat, not in the repository) are a plain stand-in:
// no class number is known, so those conversions throw NotSupportedException and no measurement is
// customized.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using Velroren.Ocean.Units.Standalone;

namespace Velroren.Production.Core.ImplM
{
    /// <summary>
    /// Stand-in for the native units engine object the wrapper allocates; it holds no state.
    /// </summary>
    internal struct PipesimUnits
    {
    }

    public partial class PipesimUnitsM
    {
        private const string SiSystemName = "Canonical";

        private IUnitCatalog _catalog;

        private IUnitCatalog Catalog =>
            _catalog ?? (_catalog = UnitServiceFactory.CreateUnitServiceHandle().UnitService.GetCatalog("OSDD"));

        /// <summary>
        /// Adds the PIPESIM unit systems to the named extensible catalog, which must exist, and
        /// converts through that catalog from then on.
        /// </summary>
        public void SetupPipesimUnits(string catalogName)
        {
            IExtensibleUnitCatalog catalog = UnitServiceFactory.CreateUnitServiceHandle().ExtensibleUnitService.Catalogs
                .OfType<IExtensibleUnitCatalog>().First(item => item.Name == catalogName);

            // Each PIPESIM system starts as a copy of the reference catalog's system of the same
            // kind; the engine works in field units.
            var pipesimSystems = new Dictionary<string, string>
            {
                { _pipesimFieldUnitString, "ProductionEnglish" },
                { _pipesimMetricString, "ProductionMetric" },
                { _pipesimEngineInternalString, "ProductionEnglish" },
                { _pipesimStrictSIString, SiSystemName },
                { _pipesimSIString, "Metric" },
                { _pipesimEngineString, "ProductionEnglish" },
            };
            foreach (KeyValuePair<string, string> system in pipesimSystems)
            {
                if (!catalog.HasSystem(system.Key))
                {
                    catalog.CreateCustomUnitSystem(system.Key, system.Key, system.Value);
                }
            }

            _catalog = catalog;
        }

        /// <summary>
        /// The preferred units come from the engine's unit-class table, which is not here.
        /// </summary>
        public void InitializeDefaultPreferredUnits()
        {
        }

        private unsafe void ReleaseNativeUnits()
        {
            if (_pipesimUnits != null)
            {
                Marshal.FreeHGlobal((IntPtr)_pipesimUnits);
                _pipesimUnits = null;
            }
        }

        public double ConvertEngineFieldUnitToSi(int classNum, double engineValue, params double[] parameters) =>
            throw new NotSupportedException("Unit class " + classNum);

        public IEnumerable<double> ConvertEngineFieldUnitToSi(int classNum, double[] engineValue, params double[] parameters) =>
            engineValue.Select(value => ConvertEngineFieldUnitToSi(classNum, value, parameters)).ToArray();

        public string GetUnitClassMeasurement(int classnum) =>
            throw new NotSupportedException("Unit class " + classnum);

        public IEnumerable<string> GetCustomizedMeasurements() => new string[0];

        public double ConvertUnitToSi(string symbol, double userValue) => ToSystem(symbol, SiSystemName).Convert(userValue);

        public IEnumerable<double> ConvertUnitToSi(string symbol, double[] userValues) => ToSystem(symbol, SiSystemName).Convert(userValues);

        public double ConvertUnitToEngineField(string unitName, double userValue) => ToSystem(unitName, _pipesimEngineString).Convert(userValue);

        public IEnumerable<double> ConvertUnitToEngineField(string unitName, double[] userValue) => ToSystem(unitName, _pipesimEngineString).Convert(userValue);

        /// <summary>
        /// A gauge pressure unit's zero lies at the catalog's standard atmosphere; it is moved to the
        /// given atmospheric pressure (in SI). Other units convert as they are.
        /// </summary>
        public double ConvertGaugeUnitToSi(string symbol, double val, double param1)
        {
            IUnitConverter toSi = ToSystem(symbol, SiSystemName);
            double zero = Catalog.GetUnit(symbol).BaseMeasurement.Name == "Pressure" ? toSi.Convert(0d) : 0d;
            return zero > 0 ? toSi.Convert(val) - zero + param1 : toSi.Convert(val);
        }

        public double ConvertSiToGaugeUnit(string symbol, double valInSi, double param1)
        {
            IUnit unit = Catalog.GetUnit(symbol);
            IUnitConverter fromSi = Catalog.GetConverter(Catalog.GetSystem(SiSystemName).GetUnit(unit.BaseMeasurement), unit);
            double zero = unit.BaseMeasurement.Name == "Pressure" ? ToSystem(symbol, SiSystemName).Convert(0d) : 0d;
            return fromSi.Convert(zero > 0 ? valInSi - param1 + zero : valInSi);
        }

        /// <summary>
        /// The converter from the unit to the unit the system maps for the unit's measurement.
        /// </summary>
        private IUnitConverter ToSystem(string symbol, string systemName)
        {
            IUnit unit = Catalog.GetUnit(symbol);
            return Catalog.GetConverter(unit, Catalog.GetSystem(systemName).GetUnit(unit.BaseMeasurement));
        }
    }
}
