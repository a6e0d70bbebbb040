/*
 * Builds a unit catalog and its services, registers them with a service registry, and turns
 * pressure conversions that carry an offset into gauge conversions. UnitSettings.SetupCustomUnits
 * looks up the extensible catalog by name, or creates it. It then sets up and registers a
 * PipesimUnitsM object, and registers a ProductionUnitsService and an OceanUnitServiceSettings
 * only when none is registered yet. ProductionUnitsService wraps the catalog in
 * PipesimUnitCatalog, which forwards almost every call unchanged but swaps certain pressure
 * converters for a GaugePressureConverter. OceanUnitServiceSettings starts from the service's
 * international system and raises SettingsChanged when the UI system changes or atmospheric
 * pressure is flagged as updated.
 */
using Velroren.Ocean.Basics;
using Velroren.Ocean.Coordinates;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Collections.Generic;
using System.Linq;
using logger = Velroren.Production.Engineering.Model.Infrastructure.Logger;
using system = Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.OceanServices
{
	/// <summary>
	/// The catalog and invariant system are taken once from the production units service at
	/// construction; afterwards only the current UI system can change.
	/// </summary>
	public class OceanUnitServiceSettings : IUnitServiceSettings
	{
		private IUnitCatalog catalog;
		private IUnitSystem currentUnitSystem;
		private IUnitSystem invariantUnitSystem;

		public event EventHandler<UnitSettingsEventArgs> SettingsChanged;
		public OceanUnitServiceSettings(IProductionUnitsService productionUnitService)
		{
			catalog = productionUnitService.ProductionCatalog;
			currentUnitSystem = productionUnitService.InternationalSystem;
			// The current and invariant systems start out as the same international system.
			invariantUnitSystem = productionUnitService.InternationalSystem;
		}

		/// <summary>
		/// The event args carry no values, so listeners must reread whatever depends on atmospheric
		/// pressure themselves.
		/// </summary>
		public void UpdateAtomsphericPressure()
		{
			OnSettingsChanged(new UnitSettingsEventArgs());
		}
		/// <summary>
		/// Stores the new system before notifying, so handlers reading CurrentUISystem see it; the
		/// event fires even if the same system is passed again.
		/// </summary>
		public void SetCurrentUISystem(IUnitSystem currentSystem)
		{
			currentUnitSystem = currentSystem;
			OnSettingsChanged(new UnitSettingsEventArgs());
		}

		private void OnSettingsChanged(UnitSettingsEventArgs e)
		{
			// Copying the delegate first means a handler that unsubscribes between the null check
			// and the call cannot cause a null dereference.
			var handler = SettingsChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#region ISettings Members
		public IUnitCatalog CurrentCatalog
		{
			get { return catalog; }
		}
		public IUnitSystem CurrentUISystem
		{
			get { return currentUnitSystem; }
		}
		public IUnitSystem InvariantSystem
		{
			get { return invariantUnitSystem; }
		}
		#endregion
	}

	/// <summary>
	/// Because of yield, each enumeration of CreateLoggers creates a fresh EnterpriseLogger.
	/// </summary>
	public class PipesimSystemFactory : ISystemFactory
	{
		public IEnumerable<Logger.ILogger> CreateLoggers()
		{
			yield return new EnterpriseLogger();
		}
		public IModelUnitConverter CreateUnitConverter() => new ModelUnitConverterImpl(null);
		public ICurrentUnitSystem CreateCurrentUnitSystem() => new CurrentUnitSystem();
	}

	/// <summary>
	/// Wraps an extensible catalog: every member forwards to it, except the two GetConverter
	/// overloads, which may replace the converter, and the custom measurement lookups, which go to
	/// the PipesimUnitsM object.
	/// </summary>
	public class PipesimUnitCatalog : IPipesimUnitCatalog
	{
		#region Fields
		private readonly IExtensibleUnitCatalog _catalog;
		private readonly IPipesimUnitsM _pipesimUnitsM;
		readonly IUnit _somePressureUnit;
		#endregion

		#region Constructor
		public PipesimUnitCatalog(IExtensibleUnitCatalog catalog, IPipesimUnitsM pipesimUnitsM)
		{
			_catalog = catalog;
			_pipesimUnitsM = pipesimUnitsM;

			// Pa is looked up once and used only to test whether a target unit is a pressure unit.
			_somePressureUnit = _catalog.GetUnit("Pa");
		}
		#endregion

		#region IUnitCatalog Members
		/// <summary>
		/// The wrapped catalog's converter is built first, and then possibly wrapped for gauge
		/// pressure.
		/// </summary>
		public IUnitConverter GetConverter(IUnit from, IUnit to)
		{
			var converter = _catalog.GetConverter(from, to);
			return TryGetGaugeConverter(from, to, converter, out var gaugePressureConverter) ? gaugePressureConverter : converter;
		}

		public IUnitConverter GetConverter(IUnitMeasurement measurement, IUnit from, IUnit to)
		{
			var converter = _catalog.GetConverter(measurement, from, to);
			return TryGetGaugeConverter(from, to, converter, out var gaugePressureConverter) ? gaugePressureConverter : converter;
		}

		public IUnitSystem GetSystem(string name) => _catalog.GetSystem(name);

		public bool HasSystem(string name) => _catalog.HasSystem(name);

		public IUnit GetUnit(string symbolOrNameOrAlias) => _catalog.GetUnit(symbolOrNameOrAlias);

		/// <summary>
		/// Unlike the other lookups, a failure here is logged and null is returned instead of
		/// thrown, so callers must check for null.
		/// </summary>
		public IUnitMeasurement GetUnitMeasurement(string name)
		{
			try
			{
				return _catalog.GetUnitMeasurement(name);
			}
			catch (Exception ex)
			{
				NuLogger.Error("Failed to get measurement", ex);
				return null;
			}
		}

		public IEnumerable<IUnitMeasurement> GetUnitMeasurements() => _catalog.GetUnitMeasurements();

		public IEnumerable<IUnitMeasurement> GetBaseUnitMeasurements() => _catalog.GetBaseUnitMeasurements();

		public IEnumerable<IUnit> GetUnits() => _catalog.GetUnits();

		public bool CanConvert(IUnit fromUnit, IUnit toUnit) => _catalog.CanConvert(fromUnit, toUnit);

		public string Name => _catalog.Name;
		public string Description => _catalog.Description;
		public IEnumerable<IUnitSystem> Systems => _catalog.Systems;
		#endregion

		#region ICustomPipesimUnitCatalog
		public IEnumerable<string> GetCustomizedMeasurements()
		{
			return _pipesimUnitsM.GetCustomizedMeasurements();
		}

		public string GetUnitClassMeasurement(int classnum)
		{
			return _pipesimUnitsM.GetUnitClassMeasurement(classnum);
		}
		#endregion

		#region IExtensibleUnitCatalog Members
		public IExtensibleUnitSystem CreateCustomUnitSystem(string name, string description, string referenceUnitSystemName) => _catalog.CreateCustomUnitSystem(name, description, referenceUnitSystemName);

		public IExtensibleBaseMeasurement CreateCustomBaseMeasurement(string name, string description) => _catalog.CreateCustomBaseMeasurement(name, description);

		public IExtensibleUnitMeasurement CreateCustomChildMeasurement(string name, string description, IUnitMeasurement parent) => _catalog.CreateCustomChildMeasurement(name, description, parent);

		public void RemoveCustomUnitSystem(IExtensibleUnitSystem system) => _catalog.RemoveCustomUnitSystem(system);

		public void RemoveCustomUnitMeasurement(IExtensibleUnitMeasurement measurement) => _catalog.RemoveCustomUnitMeasurement(measurement);

		public string ReferenceCatalogName => _catalog.ReferenceCatalogName;
		public IEnumerable<IExtensibleUnitSystem> CustomUnitSystems => _catalog.CustomUnitSystems;
		public IEnumerable<IExtensibleUnitMeasurement> CustomChildMeasurements => _catalog.CustomChildMeasurements;
		public IEnumerable<IExtensibleBaseMeasurement> CustomBaseMeasurements => _catalog.CustomBaseMeasurements;
		#endregion

		#region Helpers
		/// <summary>
		/// Reads the current workspace model on every call; with no model it falls back to
		/// 101325.0, one standard atmosphere in pascals.
		/// </summary>
		private static double GetAtmosphericPressure()
		{
			var model = DataHelper.GetCurrentWorkspaceModel();
			return model != null ? model.AtmosphericPressure : 101325.0;
		}

		/// <summary>
		/// Wraps only when the target converts with Pa and the converter maps 0.0 to something
		/// other than exactly 0.0, meaning it has an offset. For example, a Pa-to-kPa converter
		/// maps 0.0 to 0.0, so it is returned unwrapped.
		/// </summary>
		private bool TryGetGaugeConverter(IUnit from, IUnit to, IUnitConverter converter, out IUnitConverter gaugePressureConverter)
		{
			gaugePressureConverter = null;
			if (_somePressureUnit.CanConvert(to)
				&& !converter.Convert(0.0).Equals(0.0)) // if converting 0.0 gives something != 0.0 it's probably a converter we can convert to gauge
			{
				// Passes the method itself rather than its current result, so the wrapper can
				// fetch atmospheric pressure when it needs it.
				gaugePressureConverter = new GaugePressureConverter(_catalog, converter, from, to, GetAtmosphericPressure);
				return true;
			}
			return false;
		}
		#endregion
	}

	/// <summary>
	/// The catalog wrapper is created once per service; its members are implemented explicitly, so
	/// they can only be reached through IProductionUnitsService.
	/// </summary>
	class ProductionUnitsService : IProductionUnitsService
	{
		private readonly IPipesimUnitCatalog _catalog;
		private readonly IUnitSystem _engineSystem;
		private readonly IUnitSystem _internationalSystem;

		public ProductionUnitsService(IExtensibleUnitCatalog catalog, IUnitSystem engineSystem, IUnitSystem internationalSystem, IPipesimUnitsM pipesimUnitsM)
		{
			_catalog = new PipesimUnitCatalog(catalog, pipesimUnitsM);
			_engineSystem = engineSystem;
			_internationalSystem = internationalSystem;
		}
		#region IProductionUnitsService
		IUnitSystem IProductionUnitsService.EngineSystem => _engineSystem;

		IUnitSystem IProductionUnitsService.InternationalSystem => _internationalSystem;

		IPipesimUnitCatalog IProductionUnitsService.ProductionCatalog => _catalog;
		#endregion
	}

	/// <summary>
	/// Lazily created singleton; double-checked locking with a volatile field ensures that only one
	/// instance is created across threads.
	/// </summary>
	class UnitSettings
	{
		#region Fields
		private const string UNIT_CATALOG_NAME = "PIPESIM_UNITS";
		private static volatile UnitSettings _instance = null;
		private static readonly object syncRoot = new object();
		#endregion
		#region Constructors
		private UnitSettings()
		{ }
		#endregion

		#region Properties
		private static UnitSettings Instance
		{
			get
			{
				if (UnitSettings._instance == null)
				{
					lock (syncRoot)
					{
						if (UnitSettings._instance == null)
							UnitSettings._instance = new UnitSettings();
					}
				}
				return UnitSettings._instance;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Every call runs Setup again on the same instance; only the last two service
		/// registrations check for an existing entry.
		/// </summary>
		public static void SetupCustomUnits()
		{
			Instance.Setup();
		}

		private void Setup()
		{
			var unitService = NuSystem.GetService<IExtensibleUnitService>();
			// The name must match exactly. If a catalog with that name exists but is not
			// extensible, a new catalog is created.
			var existing = unitService.Catalogs.FirstOrDefault(x => x.Name == UNIT_CATALOG_NAME);

			if (!(existing is IExtensibleUnitCatalog unitCatalog))
			{
				unitCatalog = unitService.CreateExtensibleUnitCatalog(UNIT_CATALOG_NAME, "PIPESIM Units", "OSDD");
			}

			var pipesimUnitsM = new Velroren.Production.Core.ImplM.PipesimUnitsM();

			// Runs before the engine and canonical systems are read from the catalog below, and is
			// given the same catalog name.
			pipesimUnitsM.SetupPipesimUnits(UNIT_CATALOG_NAME);
			pipesimUnitsM.InitializeDefaultPreferredUnits();
			NuSystem.Services.AddService(typeof(IPipesimUnitsM), pipesimUnitsM);

			var engineeringSystem = unitCatalog.GetSystem(Velroren.Production.Core.ImplM.PipesimUnitsM.PipesimEngineString);
			var internationalSystem = unitCatalog.GetSystem("Canonical");

			// A service that is already registered is kept, and the settings below are built from
			// it rather than from a new one.
			var productionUnitsService = NuSystem.GetService<IProductionUnitsService>();
			if (productionUnitsService == null)
			{
				productionUnitsService = new ProductionUnitsService(unitCatalog, engineeringSystem, internationalSystem, pipesimUnitsM);
				NuSystem.Services.AddService(typeof(IProductionUnitsService), productionUnitsService);
			}

			// The settings are created from whichever production units service is now in effect.
			if (NuSystem.GetService<IUnitServiceSettings>() == null)
				NuSystem.Services.AddService(typeof(IUnitServiceSettings), new OceanUnitServiceSettings(productionUnitsService));
		}
		#endregion
	}

	/// <summary>
	/// The point arrays are passed by ref, so an implementation may replace the array as well as
	/// change its contents.
	/// </summary>
	public interface ICoordinateConversionService
	{
		bool IsWgs84Compatible(string wkt);
		void ConvertFromProjectedToGeographic(ref double[,] points);
		void ConvertFromGeographicToProjected(ref double[,] points);
		void ConvertFromProjectedToSIUnit(double x, double y, out double convertedX, out double convertedY);
		void ConvertFromSIUnitToProjected(double x, double y, out double convertedX, out double convertedY);
		double ConvertProjectedXToLongitudeSIUnit(double projectValue);
		double ConvertProjectedYToLatitudeSIUnit(double projectValue);
		double ConvertLongitudeSIUnitToProjectedX(double siValue);
		double ConvertLatitudeSIUnitToProjectedY(double siValue);
	}

	/// <summary>
	/// Converts a value between SI and engine units in either direction.
	/// </summary>
	interface IMeasurementUnitConverter
	{
		double ToEngine(double valueSI);
		double ToSI(double valueEngine);
	}

	/// <summary>
	/// Adds measurement lookups on top of the catalog; PipesimUnitCatalog answers them through
	/// PipesimUnitsM.
	/// </summary>
	public interface IPipesimUnitCatalog : IExtensibleUnitCatalog
	{
		IEnumerable<string> GetCustomizedMeasurements();
		string GetUnitClassMeasurement(int classnum);
	}

	public interface IProductionUnitsService
	{
		/// <summary>
		/// Setup fills this from the catalog's PipesimEngineString system, and the international
		/// system from its "Canonical" system.
		/// </summary>
		IUnitSystem EngineSystem { get; }
		IUnitSystem InternationalSystem { get; }
		IPipesimUnitCatalog ProductionCatalog { get; }
	}
}
