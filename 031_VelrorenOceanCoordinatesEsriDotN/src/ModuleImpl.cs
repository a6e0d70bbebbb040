using System;
using System.IO;
using System.Configuration;
using System.Web;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Coordinates.Internal;
using Velroren.Ocean.Core;
using Velroren.Ocean.Core.Configuration;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
	public class ModuleImpl : IModule, IDisposable
	{
		#region Fields (2) 

		private EngineImpl m_Engine = null;
		private string m_EsriHome = null;

		#endregion Fields 

		#region IModuleComponent Members (4) 

		/// <summary>
		/// Disintegrated
		/// implementors can provide their own implementation, as needed when this module is unloaded
		/// </summary>
		public void Disintegrate()
		{
		}

		/// <summary>
		/// Initialize - loaded from configuration file
		/// </summary>
		public void Initialize()
		{
			// Try to obtain from configuration file for this module
			string valueFromConfig = string.Empty;
			// Lookup order is module parameters, then appSettings, then an EsriCatalog folder
			// beside the application, then a relative default.
			if (string.IsNullOrEmpty(valueFromConfig))
			{
				try
				{
					// get module parameter from the configuration
					OceanConfigurationManager.GetModuleParameters<ModuleImpl>().TryGetValue("EsriCatalog", out valueFromConfig);
				}
				catch (ConfigurationErrorsException)
				{
					//suppress - configuration file may not exist  during initial loading through the powershell
				}
			}
			if (string.IsNullOrEmpty(valueFromConfig))
			{
				try
				{
					// get <appSettings> key from web.config/app.config
					valueFromConfig = System.Configuration.ConfigurationManager.AppSettings["oceanCoordinateServiceEsriCatalog"];
				}
				catch (ConfigurationErrorsException)
				{
					//suppress - configuration file may not exist  during initial loading through the powershell
				}
			}
			if (string.IsNullOrEmpty(valueFromConfig))
			{
				// get from the assembly directory
				string f1 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EsriCatalog");
				if (Directory.Exists(f1))
					valueFromConfig = f1;
			}
			if (string.IsNullOrEmpty(valueFromConfig))
			{
				// Provide a default
				valueFromConfig = ".\\EsriCatalog";
			}
			// Relative paths are resolved against the web application when running under ASP.NET,
			// else against the current directory; a failed resolve keeps the unresolved value.
			try
			{
				// resolve path if given as a relative path
				// first, try asp.net context
				if (HttpContext.Current != null)
				{
					valueFromConfig = HttpContext.Current.Server.MapPath(valueFromConfig);
				}
				else
				{
					valueFromConfig = Path.GetFullPath(valueFromConfig);
				}
			}
			catch (Exception)
			{
				//suppress - path does not exist
			}
			// Make sure the home directory exist and is valid
			string testFile = Path.Combine(valueFromConfig, "gdaldata", "ecw_cs.wkt");
			// The catalog is accepted only if this known file exists under it; otherwise startup
			// fails.
			if (!File.Exists(testFile))
			{
				throw new ModuleException("Invalid Esri home directory provided.");
			}
			// store the home directory
			m_EsriHome = valueFromConfig;
		}

		/// <summary>
		/// Integrate - builds the engine over the services the coordinate module registered in its
		/// Initialize, with the unit catalog of that coordinate system, and adds it to the engines
		/// of the coordinate service.
		/// </summary>
		public void Integrate()
		{
			m_Engine = new EngineImpl(CoreSystem.GetService<ICoordinateService>(), CoreSystem.GetService<ICatalogService>(), UnitCatalogImpl.CurrentCatalog, m_EsriHome);
			CoreSystem.GetService<IEngineService>().Add(m_Engine);
		}

		public void IntegratePresentation()
		{
		}

		#endregion
		#region IDisposable Members (1) 

		public void Dispose()
		{
		}

		#endregion IDisposable Members
	}
}
