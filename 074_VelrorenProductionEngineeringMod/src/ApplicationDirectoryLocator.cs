using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
	public static class ApplicationDirectoryLocator
	{
		/// <summary>
		/// Determine the parent directory to use for the file search paths.
		/// On Desktop this is App.config. On Web and Batch it is web.config.
		/// In all cases the parent directory is stored in app settings field BinDir.
		/// If that field does not exist, use the directory containing this assembly.
		/// </summary>
		internal static string GetApplicationDirectory()
		{
			// Only a missing BinDir key triggers the fallback; a BinDir key with an empty value is
			// returned as it is.
			var applicationDirectory = ConfigurationManager.AppSettings["BinDir"] ??
				Path.GetDirectoryName(typeof(ApplicationDirectoryLocator).Assembly.Location);

			return applicationDirectory;
		}

		/// <summary>
		/// Extracts paths from specific app.config configuration for the assembly search paths.
		/// </summary>
		/// <param name="assembly">Specifies an assembly to use to find a valid <see cref="Configuration"/>.</param>
		/// <returns>A list of paths containing the assembly search paths extracted from a current config file.</returns>
		public static List<string> ExtractAssemblySearchPathFromConfig(Assembly assembly)
		{
			var assemblySearchPaths = new List<string>();

			string assemblySearchPath;
			if (TryGetConfigurationValue(assembly, "assembly_search_path", out assemblySearchPath))
			{
				// Each ';'-separated entry is combined with this assembly's directory. A relative
				// entry resolves beside it, an absolute entry replaces the base, and an empty
				// entry (for example from a trailing ';') yields the directory itself.
				var paths = assemblySearchPath.Split(';');

				// The base is the executing assembly's directory, not the passed assembly's; the
				// passed assembly only chooses which config file is read.
				var executingAssemblyLocation = Assembly.GetExecutingAssembly().Location;
				var executableDirectory = Path.GetDirectoryName(executingAssemblyLocation);

				assemblySearchPaths.AddRange(
					paths.Select(x => Path.Combine(executableDirectory, x)));
			}

			return assemblySearchPaths;
		}

		/// <summary>
		/// Tries to retrieve a configuration value from the given assembly for the specified key.
		/// </summary>
		/// <param name="assembly">Contains the current assembly to extract a configuration for.</param>
		/// <param name="configurationKey">Specifies the key to look for the configuration value.</param>
		/// <param name="configurationValue">The retrieved configuration value; otherwise null.</param>
		/// <returns>True if the configuration value is retrieved; otherwise false.</returns>
		private static bool TryGetConfigurationValue(Assembly assembly, string configurationKey,out string configurationValue)
		{
			// Reads the config file that belongs to the given assembly's file, not the process
			// configuration used by GetApplicationDirectory.
			var configuration = ConfigurationManager.OpenExeConfiguration(assembly.Location);
			var configurationValues = configuration.AppSettings.Settings;

			// A present key with an empty value still counts as found and returns true.
			if (configurationValues == null || !configurationValues.AllKeys.Contains(configurationKey))
			{
				configurationValue = null;

				return false;
			}

			configurationValue = configurationValues[configurationKey].Value;

			return true;
		}

		/// <summary>
		/// Preloads all native assemblies that have been delay loaded from an app.config.
		/// </summary>
		/// <remarks>
		/// This is required to load all delay loaded native libraries,  that are only 
		/// loaded when a method from those libraries is called.
		/// </remarks>
		/// <param name="assembly">Specifies the current assembly to preload.</param>
		public static void PreloadDelayLoadedNativeAssemblies(Assembly assembly)
		{
			string librariesToPreload;

			if (TryGetConfigurationValue(assembly, "libraries_to_preload", out librariesToPreload))
			{
				// Names resolve against the current working directory, so the outcome depends on
				// where the process was started.
				var librariesSearchPath = Directory.GetCurrentDirectory();

				var libraries = librariesToPreload.Split(';');

				var libraryFullPaths = libraries.Select(
					library => Path.Combine(librariesSearchPath, library));

				// Listed names with no file in that directory are skipped without notice.
				var existingLibraries = libraryFullPaths.Where(File.Exists);

				foreach (var library in existingLibraries)
				{
					// Loading here maps the library into the process before any delay-loaded call
					// needs it.
					LoadLibrary(library);
				}
			}
		}

		/// <summary>
		/// Loads the specified native library into the process.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern IntPtr LoadLibrary(string dllToLoad);
	}
}
