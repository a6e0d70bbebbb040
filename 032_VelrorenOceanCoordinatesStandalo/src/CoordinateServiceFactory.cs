using System;
using System.IO;
using Velroren.Ocean.Coordinates;
using Velroren.Ocean.Coordinates.EsriDotNetEngine;
using Velroren.Ocean.Coordinates.Standalone;
using Velroren.Ocean.Units;

namespace Velroren.Ocean.Coordinates.Standalone
{
	/// <summary>
	/// Provides a factory allowing you to create an instance of a <see cref="CoordinateServiceHandle"/>
	/// </summary>
	public static class CoordinateServiceFactory
	{
		/// <summary>
		/// Returns an instance of a <see cref="CoordinateServiceHandle"/>.
		/// </summary>
		/// <param name="unitCatalog">A non null instance of <see cref="IUnitCatalog"/>.</param>
		/// <param name="esriCatalog">The path to EsriDotNetEngine catalog files (several .xml files). <seealso cref="CoordinateServiceHandleSettings.EsriCatalog"/></param>
		/// <returns>An instance of a <see cref="CoordinateServiceHandle"/>.</returns>
		public static CoordinateServiceHandle CreateCoordinateServiceHandle(IUnitCatalog unitCatalog, string esriCatalog)
		{
			// The path is checked before the unit catalog, so a call where both are bad reports
			// the path first.
			if (esriCatalog == null)
			{
				throw new ArgumentNullException("esriCatalog");
			}
			if (!Directory.Exists(esriCatalog))
			{
				throw new DirectoryNotFoundException(esriCatalog);
			}
			if (unitCatalog == null)
			{
				throw new ArgumentNullException("unitCatalog");
			}
			// The handle has to exist first because the engine is built from its coordinate and
			// catalog services.
			var coordinateSystemHandle = new CoordinateServiceHandleImpl(unitCatalog);
			var engine = new EngineImpl(coordinateSystemHandle.CoordinateService, coordinateSystemHandle.CatalogService, unitCatalog, esriCatalog);
			// The engine is attached only after it is built, so it receives services from the same
			// handle it is added to.
			coordinateSystemHandle.AddEngine(engine);
			return coordinateSystemHandle;
		}

        /// <summary>
		/// Returns an instance of a <see cref="CoordinateServiceHandle"/>.
		/// </summary>
		/// <param name="unitCatalog">A non null instance of <see cref="IUnitCatalog"/>.</param>
		/// <param name="esriCatalog">The path to EsriDotNetEngine catalog files (several .xml files). <seealso cref="CoordinateServiceHandleSettings.EsriCatalog"/></param>
		/// <returns>An instance of a <see cref="CoordinateServiceHandle"/>.</returns>
		public static CoordinateServiceHandle CreateCoordinateServiceHandleEsriDotNet(IUnitCatalog unitCatalog, string esriCatalog)
		{
			// Same steps as the overload taking a catalog folder; both build the engine from that
			// folder.
			if (esriCatalog == null)
			{
				throw new ArgumentNullException("esriCatalog");
			}
			if (!Directory.Exists(esriCatalog))
			{
				throw new DirectoryNotFoundException(esriCatalog);
			}
			if (unitCatalog == null)
			{
				throw new ArgumentNullException("unitCatalog");
			}
			var coordinateSystemHandle = new CoordinateServiceHandleImpl(unitCatalog);
			var engine = new EngineImpl(coordinateSystemHandle.CoordinateService, coordinateSystemHandle.CatalogService, unitCatalog, esriCatalog);
			coordinateSystemHandle.AddEngine(engine);
			return coordinateSystemHandle;
		}

		/// <summary>
		/// Returns an instance of a <see cref="CoordinateServiceHandle"/>.
		/// </summary>
		/// <param name="unitCatalog">A non null instance of <see cref="IUnitCatalog"/>.</param>
		/// <param name="engine">A non null instance of <see cref="IEngine"/>.</param>
		/// <returns>An instance of a <see cref="CoordinateServiceHandle"/>.</returns>
		public static CoordinateServiceHandle CreateCoordinateServiceHandle(IUnitCatalog unitCatalog, IEngine engine)
		{
			if (unitCatalog == null)
			{
				throw new ArgumentNullException("unitCatalog");
			}
			if (engine == null)
			{
				throw new ArgumentNullException("engine");
			}
			// The supplied engine is attached as it is, so it does not receive this handle's
			// services through its constructor.
			var coordinateSystemHandle = new CoordinateServiceHandleImpl(unitCatalog);
			coordinateSystemHandle.AddEngine(engine);
			return coordinateSystemHandle;
		}

		/// <summary>
		/// Returns an instance of a <see cref="CoordinateServiceHandle"/>.
		/// </summary>
		/// <param name="settings">Creation parameters for the <see cref="CoordinateServiceHandle"/> instance. See <see cref="CoordinateServiceHandleSettings"/> for details</param>
		/// <returns>An instance of a <see cref="CoordinateServiceHandle"/>.</returns>
		public static CoordinateServiceHandle CreateCoordinateServiceHandle(CoordinateServiceHandleSettings settings)
		{
			// A null settings object is not checked and fails here with NullReferenceException
			// rather than ArgumentNullException.
			if (settings.UnitCatalog == null)
			{
				throw new ArgumentNullException("UnitCatalog");
			}
			// Configuration is applied inside the handle constructor, so it is in place before the
			// engine below reads the handle's services.
			var coordinateSystemHandle = settings.CatalogConfigurationSettings != null ? new CoordinateServiceHandleImpl(settings.UnitCatalog, settings.CatalogConfigurationSettings) : new CoordinateServiceHandleImpl(settings.UnitCatalog);
			// A supplied engine wins. Otherwise one is built from EsriCatalog, which the settings
			// constructors fill in whenever EsriEngine is null.
			var engine = settings.EsriEngine ?? new EngineImpl(coordinateSystemHandle.CoordinateService, coordinateSystemHandle.CatalogService, settings.UnitCatalog, settings.EsriCatalog);
			coordinateSystemHandle.AddEngine(engine);
			return coordinateSystemHandle;
		}
	}
}
