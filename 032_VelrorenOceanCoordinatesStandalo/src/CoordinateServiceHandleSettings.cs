using System;
using System.IO;
using Velroren.Ocean.Units;

namespace Velroren.Ocean.Coordinates.Standalone
{
	/// <summary>
	/// Provides an object allowing you to set the parameters passed to <see cref="CoordinateServiceFactory.CreateCoordinateServiceHandle(CoordinateServiceHandleSettings)"/>
	/// </summary>
	public sealed class CoordinateServiceHandleSettings
	{
		/// <summary>
		/// Initialize a new instance of <see cref="CoordinateServiceHandleSettings"/> class with the specified EsriCatalog path.
		/// This also forces EsriDotNetEngine to be used.
		/// </summary>
		/// <param name="esriCatalog">The EsriCatalog directory path. This is the directory file-base catalog that contains the EsriDotNetEngine .xml files.</param>
		public CoordinateServiceHandleSettings(string esriCatalog)
		{
			// Validation happens here, when the settings are built, so the factory can rely on the
			// path already existing when the object was created.
			if (esriCatalog == null)
			{
				throw new ArgumentNullException("esriCatalog");
			}
			// The check runs only once, at construction; a folder deleted later is not detected by
			// these settings.
			if (!Directory.Exists(esriCatalog))
			{
				throw new DirectoryNotFoundException(esriCatalog);
			}
			// EsriEngine stays null on this path, which makes the factory build its own engine
			// from this folder.
			EsriCatalog = esriCatalog;
		}

		/// <summary>
		/// Initialize a new instance of <see cref="CoordinateServiceHandleSettings"/> class with the specified IEngine object. This also sets the EsriCatalog path to null.
		/// </summary>
		/// <param name="engine">The engine object to use for the coordinate service. See <see cref="IEngine"/></param>
		public CoordinateServiceHandleSettings(IEngine engine)
		{
			if (engine == null)
			{
				throw new ArgumentNullException("engine");
			}
			// EsriCatalog stays null on this path; the factory uses this engine and never reads
			// the folder.
			EsriEngine = engine;
		}

		/// <summary>
		/// Gets or sets the instance of <see cref="IUnitCatalog"/> to use. Setting it to null makes the coordinate service instantiation fail.
		/// </summary>
		public IUnitCatalog UnitCatalog
		{
			// Not checked here; the factory throws ArgumentNullException when it is null.
			get;
			set;
		}

		/// <summary>
		/// Gets the path to the EsriDotNetEngine catalog files.
		/// </summary>
		public string EsriCatalog
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the instance of <see cref="IEngine"/> to use.
		/// </summary>
		public IEngine EsriEngine
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets the catalog configuration settings to the specified setting.
		/// </summary>
		/// <remarks>The default value is null.</remarks>
		public CatalogConfigurationSettings CatalogConfigurationSettings
		{
			// When null, the factory uses the handle constructor without configuration instead of
			// passing null through.
			get;
			set;
		}
	}
}
