// The rest of PipesimUnitsM. Conversions by unit symbol and the PIPESIM unit systems run over the
// unit service (Velroren.Ocean.Units). The engine's unit tables (NuPhaseUnits.dat and
// NuPhaseUnits_Customized.dat, plain text beside the application) give its measurements, made in
// the catalog under those of the reference catalog, their engine units and unit class numbers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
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

        private const string UnitClassTableFileName = "NuPhaseUnits.dat";
        private const string CustomizedTableFileName = "NuPhaseUnits_Customized.dat";

        private IUnitCatalog _catalog;
        private readonly Dictionary<int, string> _unitClassMeasurements = new Dictionary<int, string>();
        private readonly List<string> _customizedMeasurements = new List<string>();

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

            // Each row of the unit-class table: measurement, the measurement it is made under (blank
            // where the catalog has it), the engine unit (blank keeps the system's), class numbers.
            var known = new HashSet<string>(catalog.GetUnitMeasurements().Select(item => item.Name));
            IExtensibleUnitSystem[] engineSystems = new[] { _pipesimEngineString, _pipesimEngineInternalString }
                .Select(name => (IExtensibleUnitSystem)catalog.GetSystem(name)).ToArray();
            foreach (string[] row in ReadTable(UnitClassTableFileName))
            {
                IUnitMeasurement measurement = known.Contains(row[0])
                    ? catalog.GetUnitMeasurement(row[0])
                    : catalog.CreateCustomChildMeasurement(row[0], row[0], catalog.GetUnitMeasurement(row[1]));
                if (row[2].Length > 0)
                {
                    foreach (IExtensibleUnitSystem system in engineSystems)
                    {
                        system.ReplaceCustomMapping(measurement, catalog.GetUnit(row[2]));
                    }
                }

                foreach (string classNum in row.Skip(3))
                {
                    _unitClassMeasurements[int.Parse(classNum, CultureInfo.InvariantCulture)] = row[0];
                }
            }

            _customizedMeasurements.Clear();
            _customizedMeasurements.AddRange(ReadTable(CustomizedTableFileName).Select(row => row[0]));
            _catalog = catalog;
        }

        /// <summary>
        /// The rows of one of the engine's unit tables, which lie beside the application: comma
        /// separated fields, lines starting with '#' left out.
        /// </summary>
        private static IEnumerable<string[]> ReadTable(string fileName) =>
            File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName))
                .Where(line => line.Trim().Length > 0 && !line.StartsWith("#"))
                .Select(line => line.Split(','));

        /// <summary>
        /// The engine's units are mapped by SetupPipesimUnits; no other preference is kept.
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

        /// <summary>
        /// Converts from the engine system's unit of the class's measurement to its SI unit.
        /// </summary>
        public double ConvertEngineFieldUnitToSi(int classNum, double engineValue, params double[] parameters)
        {
            IUnitMeasurement measurement = Catalog.GetUnitMeasurement(GetUnitClassMeasurement(classNum));
            return Catalog.GetConverter(measurement, Catalog.GetSystem(_pipesimEngineString).GetUnit(measurement),
                Catalog.GetSystem(SiSystemName).GetUnit(measurement)).Convert(engineValue);
        }

        public IEnumerable<double> ConvertEngineFieldUnitToSi(int classNum, double[] engineValue, params double[] parameters) =>
            engineValue.Select(value => ConvertEngineFieldUnitToSi(classNum, value, parameters)).ToArray();

        public string GetUnitClassMeasurement(int classnum) =>
            _unitClassMeasurements.TryGetValue(classnum, out string measurement)
                ? measurement
                : throw new NotSupportedException("Unit class " + classnum);

        public IEnumerable<string> GetCustomizedMeasurements() => _customizedMeasurements.ToArray();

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
